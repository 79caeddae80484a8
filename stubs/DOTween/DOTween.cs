// Replacement for DOTween (DG.Tweening): tweens change their values over UnityEngine.Time, driven each frame by a hidden GameObject, and call their callbacks.
using System;
using System.Collections.Generic;
using DG.Tweening.Core;
using UnityEngine;

namespace DG.Tweening.Core
{
    /// <summary>
    /// Each shortcut builds a Tweener holding two closures, one that reads the start value and one
    /// that writes the value for an eased progress, and registers it in a static list. The first
    /// registration creates a persistent driver object whose Update steps every live tween by the
    /// frame's delta time. The start value is read only once the delay has run out. Tweens whose
    /// UnityEngine target has been destroyed are dropped without completing, and a tween that
    /// throws is logged and removed.
    /// </summary>
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);
}

namespace DG.Tweening
{
    public delegate void TweenCallback();

    /// <summary>
    /// Only these five easings exist here, whereas DOTween offers many more curves. Unset and any
    /// value not listed fall to the OutQuad curve t*(2-t), which is also DOTween's default ease.
    /// </summary>
    public enum Ease { Unset, Linear, InQuad, OutQuad, InOutQuad }

    public abstract class Tween
    {
        internal object target;
        internal float duration, delay, elapsed;
        internal Ease ease = Ease.OutQuad;
        internal TweenCallback onUpdate, onComplete;
        internal bool started, killed;
        internal Action begin;
        internal Action<float> apply;

        /// <summary>Stops the tween; with <paramref name="complete"/> it first jumps to its end and calls OnComplete.</summary>
        public void Kill(bool complete = false)
        {
            if (killed)
                return;
            if (complete)
            {
                Step(float.PositiveInfinity);
                return;
            }
            killed = true;
        }

        /// <summary>Advances by dt seconds; false once the tween is over.</summary>
        internal bool Step(float dt)
        {
            if (killed)
                return false;
            if (target is UnityEngine.Object o && o == null)
            {
                killed = true;
                return false;
            }
            elapsed += dt;
            if (elapsed < delay)
                return true;
            if (!started)
            {
                started = true;
                begin();
            }
            float p = duration <= 0 ? 1 : Math.Min(1, (elapsed - delay) / duration);
            apply(Evaluate(ease, p));
            if (onUpdate != null)
                onUpdate();
            if (p < 1)
                return true;
            killed = true;
            if (onComplete != null)
                onComplete();
            return false;
        }

        internal static float Evaluate(Ease ease, float t)
        {
            switch (ease)
            {
                case Ease.Linear: return t;
                case Ease.InQuad: return t * t;
                case Ease.InOutQuad: return t < 0.5f ? 2 * t * t : 1 - (2 - 2 * t) * (2 - 2 * t) / 2;
                default: return t * (2 - t);
            }
        }
    }

    public class Tweener : Tween
    {
        internal Tweener(object target, float duration, Action begin, Action<float> apply)
        {
            this.target = target;
            this.duration = duration;
            this.begin = begin;
            this.apply = apply;
        }
    }

    public static class DOTween
    {
        static readonly List<Tween> tweens = new List<Tween>();
        static DOTweenComponent driver;

        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            float from = 0;
            return Add(new Tweener(null, duration, () => from = getter(), t => setter(from + (endValue - from) * t)));
        }

        public static Tweener To(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration)
        {
            Vector3 from = Vector3.zero;
            return Add(new Tweener(null, duration, () => from = getter(), t => setter(from + (endValue - from) * t)));
        }

        /// <summary>Kills the tweens of that target; returns how many.</summary>
        public static int Kill(object target, bool complete = false)
        {
            int n = 0;
            foreach (Tween t in tweens.ToArray())
                if (!t.killed && Equals(t.target, target))
                {
                    t.Kill(complete);
                    n++;
                }
            return n;
        }

        internal static T Add<T>(T tween) where T : Tween
        {
            if (driver == null)
            {
                var go = new GameObject("[DOTween]");
                UnityEngine.Object.DontDestroyOnLoad(go);
                driver = go.AddComponent<DOTweenComponent>();
            }
            tweens.Add(tween);
            return tween;
        }

        internal static void Update(float dt)
        {
            foreach (Tween t in tweens.ToArray())
            {
                bool alive;
                try
                {
                    alive = t.Step(dt);
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    alive = false;
                }
                if (!alive)
                {
                    t.killed = true;
                    tweens.Remove(t);
                }
            }
        }

        /// <summary>The driver went with the scene (PlayerLoop.Reset): its tweens go too.</summary>
        internal static void Clear()
        {
            tweens.Clear();
            driver = null;
        }
    }

    internal class DOTweenComponent : MonoBehaviour
    {
        void Update()
        {
            DOTween.Update(Time.deltaTime);
        }

        void OnDestroy()
        {
            DOTween.Clear();
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            t.ease = ease;
            return t;
        }

        public static T SetDelay<T>(this T t, float delay) where T : Tween
        {
            t.delay = delay;
            return t;
        }

        public static T OnUpdate<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onUpdate = action;
            return t;
        }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration)
        {
            return Vector(target, () => target.position, v => target.position = v, endValue, duration);
        }

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return Vector(target, () => target.localScale, v => target.localScale = v, endValue, duration);
        }

        public static Tweener DOScale(this Transform target, float endValue, float duration)
        {
            return DOScale(target, new Vector3(endValue, endValue, endValue), duration);
        }

        public static Tweener DORotateQuaternion(this Transform target, Quaternion endValue, float duration)
        {
            Quaternion from = Quaternion.identity;
            return DOTween.Add(new Tweener(target, duration, () => from = target.rotation, t => target.rotation = Quaternion.Slerp(from, endValue, t)));
        }

        /// <summary>Moves the position by random offsets that fade out over the duration, then puts it back.</summary>
        public static Tweener DOShakePosition(this Transform target, float duration, float strength = 3)
        {
            Vector3 from = Vector3.zero;
            var tween = new Tweener(target, duration, () => from = target.localPosition, t =>
            {
                float s = strength * (1 - t);
                target.localPosition = t >= 1 ? from : from + new Vector3(UnityEngine.Random.Range(-s, s), UnityEngine.Random.Range(-s, s), UnityEngine.Random.Range(-s, s));
            });
            tween.ease = Ease.Linear;
            return DOTween.Add(tween);
        }

        public static Tweener DOFade(this AudioSource target, float endValue, float duration)
        {
            float from = 0;
            return DOTween.Add(new Tweener(target, duration, () => from = target.volume, t => target.volume = from + (endValue - from) * t));
        }

        public static Tweener DOPitch(this AudioSource target, float endValue, float duration)
        {
            float from = 0;
            return DOTween.Add(new Tweener(target, duration, () => from = target.pitch, t => target.pitch = from + (endValue - from) * t));
        }

        static Tweener Vector(object target, Func<Vector3> get, Action<Vector3> set, Vector3 end, float duration)
        {
            Vector3 from = Vector3.zero;
            return DOTween.Add(new Tweener(target, duration, () => from = get(), t => set(from + (end - from) * t)));
        }
    }
}
