// Replacement for UnityEngine's MonoBehaviour, coroutines and their yield instructions: run by PlayerLoop frame by frame.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine == null) throw new NullReferenceException("routine is null");
            var co = new Coroutine(this, routine);
            PlayerLoop.coroutines.Add(co);
            co.Advance();
            return co;
        }
        public void StopCoroutine(Coroutine routine)
        {
            if (routine != null) routine.done = true;
        }
        public void StopCoroutine(IEnumerator routine)
        {
            foreach (Coroutine co in PlayerLoop.coroutines)
                if (co.owner == this && co.root == routine) co.done = true;
        }
        public void StopAllCoroutines() => PlayerLoop.StopCoroutines(this);
    }

    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        internal readonly IEnumerator root;
        internal bool done;
        readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        object wait;
        float until;
        int frame;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            root = routine;
            stack.Push(routine);
        }

        /// <summary>Whether what the coroutine yielded is over, checked in the update phase (or at the end of the frame).</summary>
        internal bool Ready(bool endOfFrame)
        {
            if (done) return false;
            switch (wait)
            {
                case WaitForEndOfFrame _: return endOfFrame;
                case WaitForSeconds _: return !endOfFrame && Time.frameCount > frame && Time.time >= until;
                case Coroutine c: return !endOfFrame && c.done;
                case CustomYieldInstruction c: return !endOfFrame && !c.keepWaiting;
                case AsyncOperation a: return !endOfFrame && a.isDone;
                default: return !endOfFrame && Time.frameCount > frame;
            }
        }

        /// <summary>Runs the coroutine to its next yield; a nested IEnumerator runs at once and the outer one waits for it.</summary>
        internal void Advance()
        {
            while (!done)
            {
                IEnumerator top = stack.Peek();
                bool more;
                try
                {
                    more = top.MoveNext();
                }
                catch (Exception e)
                {
                    done = true;
                    PlayerLoop.Report(e);
                    return;
                }
                if (done) return;
                if (!more)
                {
                    stack.Pop();
                    if (stack.Count == 0)
                    {
                        done = true;
                        // Those that wait for this one go on at once, as in Unity.
                        foreach (Coroutine co in PlayerLoop.coroutines.ToArray())
                            if (co.wait == this && !co.done) co.Advance();
                    }
                    continue;
                }
                object y = top.Current;
                if (y is IEnumerator nested && !(y is CustomYieldInstruction))
                {
                    stack.Push(nested);
                    continue;
                }
                wait = y;
                frame = Time.frameCount;
                if (y is WaitForSeconds w) until = Time.time + w.seconds;
                if (y is CustomYieldInstruction c && !c.keepWaiting) continue;
                return;
            }
        }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current => null;
        public bool MoveNext() => keepWaiting;
        public void Reset() { }
    }

    public class AsyncOperation : YieldInstruction
    {
        bool done = true;
        /// <summary>Loading takes no time: the operation is done as soon as activation is allowed (progress holds at 0.9 until then, as in Unity).</summary>
        public bool isDone { get => done && allowSceneActivation; internal set => done = value; }
        public float progress => isDone ? 1 : 0.9f;
        public bool allowSceneActivation { get; set; } = true;
    }
}
