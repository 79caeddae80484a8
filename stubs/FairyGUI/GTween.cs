// Replacement for FairyGUI's GTween/GTweener: tweens numbers and vectors over the engine's Time, calling OnUpdate each frame and OnComplete at the end.
using System.Collections.Generic;
using UnityEngine;

namespace FairyGUI
{
    public delegate void GTweenCallback();
    public delegate void GTweenCallback1(GTweener tweener);

    public enum EaseType { Linear, QuadIn, QuadOut, QuadInOut, CubicIn, CubicOut, CubicInOut, SineIn, SineOut, SineInOut, BackOut, ElasticOut, BounceOut }

    public class TweenValue
    {
        public float x, y, z, w;
        public double d;

        public Vector2 vec2 { get { return new Vector2(x, y); } set { x = value.x; y = value.y; } }
    }

    public class GTweener
    {
        internal TweenValue start = new TweenValue(), end = new TweenValue();
        public TweenValue value = new TweenValue();
        public TweenValue deltaValue = new TweenValue();
        public object target { get; private set; }
        public float delay { get; private set; }
        public float duration { get; private set; }
        public bool completed { get; private set; }
        internal bool killed;
        float _elapsed;
        EaseType _ease = EaseType.QuadOut;
        GTweenCallback _onComplete0, _onUpdate0;
        GTweenCallback1 _onComplete1, _onUpdate1;

        internal GTweener(float duration) { this.duration = duration; }

        public GTweener SetDelay(float value) { delay = value; return this; }
        public GTweener SetEase(EaseType value) { _ease = value; return this; }
        public GTweener SetTarget(object value) { target = value; return this; }
        public GTweener OnUpdate(GTweenCallback callback, bool unused = false) { _onUpdate0 = callback; return this; }
        public GTweener OnUpdate(GTweenCallback1 callback) { _onUpdate1 = callback; return this; }
        public GTweener OnComplete(GTweenCallback callback, bool unused = false) { _onComplete0 = callback; return this; }
        public GTweener OnComplete(GTweenCallback1 callback) { _onComplete1 = callback; return this; }

        /// <summary>Stops the tween; with complete it first jumps to the end value and calls OnComplete.</summary>
        public void Kill(bool complete = false)
        {
            if (killed)
                return;
            if (complete && !completed)
            {
                _elapsed = delay + duration;
                Tick(0);
            }
            killed = true;
        }

        /// <summary>Advances by dt seconds; false once the tween is over.</summary>
        internal bool Tick(float dt)
        {
            if (killed || completed)
                return false;
            _elapsed += dt;
            if (_elapsed < delay)
                return true;
            float t = duration <= 0 ? 1 : Mathf.Clamp01((_elapsed - delay) / duration);
            completed = t >= 1;
            float k = Ease(t);
            deltaValue.x = value.x; deltaValue.y = value.y; deltaValue.z = value.z; deltaValue.w = value.w; deltaValue.d = value.d;
            value.x = start.x + (end.x - start.x) * k;
            value.y = start.y + (end.y - start.y) * k;
            value.z = start.z + (end.z - start.z) * k;
            value.w = start.w + (end.w - start.w) * k;
            value.d = completed ? end.d : start.d + (end.d - start.d) * k;
            deltaValue.x = value.x - deltaValue.x; deltaValue.y = value.y - deltaValue.y; deltaValue.z = value.z - deltaValue.z; deltaValue.w = value.w - deltaValue.w; deltaValue.d = value.d - deltaValue.d;
            if (_onUpdate0 != null) _onUpdate0();
            if (_onUpdate1 != null) _onUpdate1(this);
            if (completed)
            {
                if (_onComplete0 != null) _onComplete0();
                if (_onComplete1 != null) _onComplete1(this);
            }
            return !completed;
        }

        float Ease(float t)
        {
            switch (_ease)
            {
                case EaseType.Linear: return t;
                case EaseType.QuadIn: return t * t;
                case EaseType.QuadOut: return t * (2 - t);
                case EaseType.QuadInOut: return t < 0.5f ? 2 * t * t : 1 - 2 * (1 - t) * (1 - t);
                case EaseType.CubicIn: return t * t * t;
                case EaseType.CubicOut: return 1 - (1 - t) * (1 - t) * (1 - t);
                case EaseType.SineIn: return 1 - Mathf.Cos(t * Mathf.PI / 2);
                case EaseType.SineOut: return Mathf.Sin(t * Mathf.PI / 2);
                // CubicInOut, SineInOut, BackOut, ElasticOut and BounceOut all land here, so this
                // stub eases them as QuadOut, unlike FairyGUI, which gives each of them its own
                // curve.
                default: return t * (2 - t);
            }
        }
    }

    public static class GTween
    {
        static readonly List<GTweener> _tweens = new List<GTweener>();

        static GTweener Add(GTweener t)
        {
            Updater.Ensure();
            _tweens.Add(t);
            return t;
        }

        public static GTweener To(float startValue, float endValue, float duration)
        {
            GTweener t = new GTweener(duration);
            t.start.x = t.value.x = startValue;
            t.end.x = endValue;
            t.start.d = t.value.d = startValue;
            t.end.d = endValue;
            return Add(t);
        }

        public static GTweener To(double startValue, double endValue, float duration)
        {
            GTweener t = To((float)startValue, (float)endValue, duration);
            t.start.d = t.value.d = startValue;
            t.end.d = endValue;
            return t;
        }

        public static GTweener To(Vector2 startValue, Vector2 endValue, float duration)
        {
            GTweener t = new GTweener(duration);
            t.start.vec2 = startValue;
            t.value.vec2 = startValue;
            t.end.vec2 = endValue;
            return Add(t);
        }

        public static void Kill(object target, bool complete = false)
        {
            foreach (GTweener t in _tweens.ToArray())
                if (t.target == target)
                    t.Kill(complete);
        }

        internal static void Clear() { _tweens.Clear(); }

        internal static void Tick()
        {
            foreach (GTweener t in _tweens.ToArray())
                if (!t.Tick(Time.deltaTime))
                    _tweens.Remove(t);
        }
    }
}
