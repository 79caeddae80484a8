// Replacement for the Bezier3D spline package (Bezier3DSpline, Bezier3DCurve): points, tangents, orientations and lengths computed for real.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>One cubic Bézier curve a-b-c-d, its length measured over a cache of evenly spaced samples.</summary>
public class Bezier3DCurve
{
    public readonly Vector3 a, b, c, d;
    public readonly int steps;
    float[] cumulative;

    public float length { get { return cumulative[cumulative.Length - 1]; } }

    public Bezier3DCurve(Vector3 a, Vector3 b, Vector3 c, Vector3 d, int steps)
    {
        this.a = a;
        this.b = b;
        this.c = c;
        this.d = d;
        this.steps = steps;
        Cache(steps);
    }

    internal void Cache(int density)
    {
        density = Math.Max(density, 1);
        cumulative = new float[density + 1];
        Vector3 last = a;
        for (int i = 1; i <= density; i++)
        {
            Vector3 p = GetPoint((float)i / density);
            cumulative[i] = cumulative[i - 1] + Vector3.Distance(last, p);
            last = p;
        }
    }

    public Vector3 GetPoint(float t)
    {
        float u = 1 - t;
        return a * (u * u * u) + b * (3 * u * u * t) + c * (3 * u * t * t) + d * (t * t * t);
    }

    public Vector3 GetForward(float t)
    {
        float u = 1 - t;
        Vector3 v = (b - a) * (3 * u * u) + (c - b) * (6 * u * t) + (d - c) * (3 * t * t);
        return v.sqrMagnitude > 1e-12f ? v.normalized : (d - a).normalized;
    }

    /// <summary>The curve parameter at a distance along the curve.</summary>
    public float Dist2Time(float dist)
    {
        int n = cumulative.Length - 1;
        if (dist <= 0 || length <= 0)
            return 0;
        if (dist >= length)
            return 1;
        int i = Array.BinarySearch(cumulative, dist);
        if (i >= 0)
            return (float)i / n;
        i = ~i;
        float f = (dist - cumulative[i - 1]) / (cumulative[i] - cumulative[i - 1]);
        return (i - 1 + f) / n;
    }

    internal Bezier3DCurve Reversed()
    {
        return new Bezier3DCurve(d, c, b, a, cumulative.Length - 1);
    }
}

/// <summary>A chain of curves in the object's local space; distances are along the chain, results in world space.</summary>
public class Bezier3DSpline : MonoBehaviour
{
    /// <summary>A knot's orientation, or none (then the path's direction is used).</summary>
    public struct NullableQuaternion
    {
        public Quaternion rotation;
        public bool hasValue;

        public static implicit operator NullableQuaternion(Quaternion q)
        {
            return new NullableQuaternion { rotation = q, hasValue = true };
        }

        public static implicit operator NullableQuaternion(Quaternion? q)
        {
            return new NullableQuaternion { rotation = q ?? Quaternion.identity, hasValue = q.HasValue };
        }
    }

    /// <summary>One a knot (curves + 1 on an open spline, one a curve on a closed one).</summary>
    public List<NullableQuaternion> orientations = new List<NullableQuaternion>();
    public List<float> AutoKnot = new List<float>();
    /// <summary>The sum of the curves' lengths; a caller may set its own (stored) value.</summary>
    public float TotalLength = 1;

    readonly List<Bezier3DCurve> curves = new List<Bezier3DCurve> { Straight(Vector3.zero, Vector3.forward) };
    bool closed;
    int cacheDensity = 60;

    public float totalLength { get { return TotalLength; } }
    /// <summary>Closing adds the curve from the last knot back to the first; opening removes it.</summary>
    public void SetClosed(bool value)
    {
        if (value == closed)
            return;
        closed = value;
        if (closed)
            curves.Add(Straight(curves[curves.Count - 1].d, curves[0].a));
        else if (curves.Count > 1)
            curves.RemoveAt(curves.Count - 1);
        Measure();
    }

    public void SetCacheDensity(int density)
    {
        cacheDensity = density;
        Measure();
    }

    public void AddCurve(Bezier3DCurve curve)
    {
        curves.Add(curve);
        Measure();
    }

    public void SetCurve(int index, Bezier3DCurve curve)
    {
        curves[index] = curve;
        Measure();
    }

    /// <summary>Reverses the direction of travel: curves, orientations and auto knots.</summary>
    public void Flip()
    {
        curves.Reverse();
        for (int i = 0; i < curves.Count; i++)
            curves[i] = curves[i].Reversed();
        orientations.Reverse();
        AutoKnot.Reverse();
        Measure();
    }

    public Vector3 GetPoint(float dist)
    {
        float t;
        Bezier3DCurve curve = CurveAt(dist, out t);
        return transform.TransformPoint(curve.GetPoint(t));
    }

    /// <summary>Interpolates between the nearest knots that have an orientation; with none, faces along the path.</summary>
    public Quaternion GetOrientation(float dist)
    {
        float t;
        int index = CurveIndexAt(dist, out t);
        int knots = curves.Count + 1;
        int prev = -1, next = -1;
        for (int k = index; k >= 0 && prev < 0; k--)
            if (Oriented(k)) prev = k;
        for (int k = index + 1; k < knots && next < 0; k++)
            if (Oriented(k)) next = k;
        Quaternion local;
        if (prev >= 0 && next >= 0)
        {
            float from = KnotDist(prev), to = KnotDist(next);
            local = Quaternion.Slerp(Orientation(prev), Orientation(next), to > from ? (Mathf.Clamp(dist, 0, SumLength()) - from) / (to - from) : 0);
        }
        else if (prev >= 0 || next >= 0)
            local = Orientation(prev >= 0 ? prev : next);
        else
            local = Quaternion.LookRotation(curves[index].GetForward(t), Vector3.up);
        return transform.rotation * local;
    }

    // Knot k of a closed spline's end is knot 0 again.
    bool Oriented(int k)
    {
        if (closed && k == curves.Count)
            k = 0;
        return k < orientations.Count && orientations[k].hasValue;
    }

    Quaternion Orientation(int k)
    {
        return orientations[closed && k == curves.Count ? 0 : k].rotation;
    }

    float KnotDist(int k)
    {
        float sum = 0;
        for (int i = 0; i < k; i++)
            sum += curves[i].length;
        return sum;
    }

    float SumLength()
    {
        return KnotDist(curves.Count);
    }

    Bezier3DCurve CurveAt(float dist, out float t)
    {
        return curves[CurveIndexAt(dist, out t)];
    }

    int CurveIndexAt(float dist, out float t)
    {
        for (int i = 0; i < curves.Count; i++)
        {
            if (dist <= curves[i].length || i == curves.Count - 1)
            {
                t = curves[i].Dist2Time(dist);
                return i;
            }
            dist -= curves[i].length;
        }
        t = 0;
        return 0;
    }

    void Measure()
    {
        foreach (Bezier3DCurve curve in curves)
            curve.Cache(Math.Max(curve.steps, cacheDensity));
        TotalLength = SumLength();
    }

    static Bezier3DCurve Straight(Vector3 from, Vector3 to)
    {
        return new Bezier3DCurve(from, Vector3.Lerp(from, to, 1 / 3f), Vector3.Lerp(from, to, 2 / 3f), to, 1);
    }
}
