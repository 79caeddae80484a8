/*
 * Gives the signed angle in degrees from world up to the d1-to-d2 direction; the Vector3 overload
 * ignores z and uses the opposite sign.
 */
using UnityEngine;

public class AngleUtil
{
    public static float AngleV2Up(Vector2 d1, Vector2 d2)
    {
        Vector2 d = d2 - d1;
        float angle = Vector2.Angle(Vector2.up, d);
        return d.x > 0 ? angle : -angle;
    }
    public static float AngleV2Up(Vector3 d1, Vector3 d2)
    {
        Vector2 d = d2 - d1;
        float angle = Vector2.Angle(Vector2.up, d);
        return d.x > 0 ? -angle : angle;
    }
}
