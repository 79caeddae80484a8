// Replacement for Unity's player loop and Time: the host and the tests run the game frame by frame through PlayerLoop.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        /// <summary>The fixed length of one frame, in seconds.</summary>
        public const float FrameStep = 1f / 60f;

        /// <summary>Exceptions that the game's code threw inside the loop (Unity logs them and goes on).</summary>
        public static readonly List<Exception> Exceptions = new List<Exception>();

        static readonly List<GameObject> live = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<(Object obj, float at)> destroys = new List<(Object, float)>();

        internal static void Register(GameObject go) => live.Add(go);
        internal static void Unregister(GameObject go) => live.Remove(go);
        internal static GameObject[] Live() => live.ToArray();
        internal static GameObject[] Roots() => live.FindAll(g => g.transform.parent == null).ToArray();

        internal static void ScheduleDestroy(Object obj, float t) => destroys.Add((obj, Time.time + t));

        internal static void StopCoroutines(MonoBehaviour owner)
        {
            foreach (Coroutine co in coroutines)
                if (co.owner == (object)owner) co.done = true;
        }
        internal static void StopCoroutines(GameObject go)
        {
            foreach (Coroutine co in coroutines)
                if (co.owner.gameObject == (object)go) co.done = true;
        }

        internal static void Report(Exception e)
        {
            Exceptions.Add(e);
            Debug.LogException(e);
        }

        static IEnumerable<Behaviour> Running()
        {
            foreach (GameObject go in Live())
                if (go.activeInHierarchy)
                    foreach (Component c in go.components.ToArray())
                        if (c is Behaviour b && b.enabled && b.awoken && !b.destroyed && go.activeInHierarchy)
                            yield return b;
        }

        /// <summary>One frame: Starts, FixedUpdate and the bodies' moves, Update, coroutines, LateUpdate, end-of-frame coroutines, destroys; then Time advances.</summary>
        public static void RunFrame()
        {
            foreach (Behaviour b in Running())
                if (!b.started)
                {
                    b.started = true;
                    b.Call("Start");
                }
            while (Time.fixedTime + Time.fixedDeltaTime <= Time.time + 1e-5f)
            {
                Time.fixedTime += Time.fixedDeltaTime;
                foreach (Behaviour b in Running())
                    if (b.started) b.Call("FixedUpdate");
                // The physics step moves each body at its velocity (no gravity, no collisions).
                foreach (GameObject go in Live())
                    if (go.activeInHierarchy && go.GetComponent<Rigidbody>() is Rigidbody body && !body.isKinematic)
                        go.transform.position += body.velocity * Time.fixedDeltaTime;
            }
            foreach (Behaviour b in Running())
                if (b.started) b.Call("Update");
            RunCoroutines(false);
            foreach (Behaviour b in Running())
                if (b.started) b.Call("LateUpdate");
            RunCoroutines(true);
            foreach (var d in destroys.ToArray())
                if (d.at <= Time.time)
                {
                    destroys.Remove(d);
                    Object.DestroyImmediate(d.obj);
                }
            Time.Advance();
        }

        public static void RunFrames(int n)
        {
            for (int i = 0; i < n; i++)
                RunFrame();
        }

        static void RunCoroutines(bool endOfFrame)
        {
            foreach (Coroutine co in coroutines.ToArray())
                if (co.Ready(endOfFrame))
                    co.Advance();
            coroutines.RemoveAll(c => c.done);
        }

        /// <summary>Destroys every object and forgets coroutines and timed destroys; Time, Random, the layers, loaded assets and PlayerPrefs' values start over (read again from the file).</summary>
        public static void Reset()
        {
            foreach (GameObject go in Live())
                if (go.transform.parent == null) Object.DestroyImmediate(go);
            live.Clear();
            coroutines.Clear();
            destroys.Clear();
            Exceptions.Clear();
            Time.Reset();
            Random.Reset();
            PlayerPrefs.Forget();
            Resources.Forget();
            LayerMask.Reset();
            Debug.unityLogger.logEnabled = true;
        }
    }

    /// <summary>Time advances by PlayerLoop.FrameStep at the end of each frame, so runs repeat exactly.</summary>
    public static class Time
    {
        public static float time { get; private set; }
        public static float deltaTime => PlayerLoop.FrameStep;
        public static int frameCount { get; private set; }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float fixedTime { get; internal set; }

        internal static void Advance()
        {
            frameCount++;
            time = frameCount * PlayerLoop.FrameStep;
        }

        internal static void Reset()
        {
            time = fixedTime = 0;
            frameCount = 0;
            fixedDeltaTime = 0.02f;
        }
    }
}
