// Replacement for Unity's physics queries (Physics.Raycast, RaycastAll, OverlapSphere): each active collider of the scene is a unit box scaled and turned by its transform, the layer mask honoured; nothing else of physics is simulated.
// Rigidbody, Collider, FixedJoint, Collision and LayerMask are plain stand-ins that keep what is set on them; a Rigidbody moves at its velocity each physics step (PlayerLoop).
using System.Collections.Generic;

namespace UnityEngine
{
    public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

    public class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }
        public bool isKinematic { get; set; }
        public float mass { get; set; } = 1;
        /// <summary>
        /// AddForce and AddExplosionForce have empty bodies here, so they never change velocity,
        /// unlike Unity, where they push the body according to the force mode and mass.
        /// </summary>
        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force) { }
        public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier = 0, ForceMode mode = ForceMode.Force) { }
    }

    public class Collider : Component
    {
        public bool isTrigger { get; set; }
        public Rigidbody attachedRigidbody => gameObject.GetComponentInParent<Rigidbody>();
    }

    public class FixedJoint : Component { }

    public struct ContactPoint
    {
        public Vector3 point;
    }

    public class Collision
    {
        public GameObject gameObject => collider?.gameObject;
        public Collider collider { get; set; }
        public Rigidbody rigidbody => collider?.attachedRigidbody;
        public Vector3 relativeVelocity { get; set; }
        public ContactPoint[] contacts { get; set; } = new ContactPoint[0];
        public int contactCount => contacts.Length;
    }

    public struct RaycastHit
    {
        public Vector3 point { get; set; }
        public float distance { get; set; }
        public Collider collider { get; set; }
        public Rigidbody rigidbody => collider?.attachedRigidbody;
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
    }

    public static class Physics
    {
        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance, int layerMask) =>
            RaycastAll(new Ray(origin, direction), maxDistance, layerMask).Length > 0;

        /// <summary>Every collider in the mask that the ray enters within maxDistance (not one it starts inside), unordered.</summary>
        public static RaycastHit[] RaycastAll(Ray ray, float maxDistance, int layerMask)
        {
            var hits = new List<RaycastHit>();
            foreach (Collider c in Colliders(layerMask))
            {
                Transform t = c.transform;
                Quaternion back = Quaternion.Inverse(t.rotation);
                Vector3 lo = back * (ray.origin - t.position), ld = back * ray.direction, lh = Half(t);
                float[] o = { lo.x, lo.y, lo.z }, d = { ld.x, ld.y, ld.z }, half = { lh.x, lh.y, lh.z };
                float near = 0, far = maxDistance;
                for (int i = 0; i < 3 && near <= far; i++)
                {
                    if (Mathf.Abs(d[i]) < 1e-6f)
                    {
                        if (Mathf.Abs(o[i]) > half[i]) far = -1;
                        continue;
                    }
                    float t1 = (-half[i] - o[i]) / d[i], t2 = (half[i] - o[i]) / d[i];
                    near = Mathf.Max(near, Mathf.Min(t1, t2));
                    far = Mathf.Min(far, Mathf.Max(t1, t2));
                }
                bool inside = Mathf.Abs(lo.x) < lh.x && Mathf.Abs(lo.y) < lh.y && Mathf.Abs(lo.z) < lh.z;
                if (near <= far && !inside)
                    hits.Add(new RaycastHit { collider = c, distance = near, point = ray.origin + ray.direction * near });
            }
            return hits.ToArray();
        }

        /// <summary>Every collider whose box comes within radius of the position.</summary>
        public static Collider[] OverlapSphere(Vector3 position, float radius)
        {
            var found = new List<Collider>();
            foreach (Collider c in Colliders(~0))
            {
                Vector3 p = Quaternion.Inverse(c.transform.rotation) * (position - c.transform.position), half = Half(c.transform);
                Vector3 outside = new Vector3(Mathf.Max(Mathf.Abs(p.x) - half.x, 0), Mathf.Max(Mathf.Abs(p.y) - half.y, 0), Mathf.Max(Mathf.Abs(p.z) - half.z, 0));
                if (outside.magnitude <= radius) found.Add(c);
            }
            return found.ToArray();
        }

        static Vector3 Half(Transform t)
        {
            Vector3 s = t.lossyScale;
            return new Vector3(Mathf.Abs(s.x), Mathf.Abs(s.y), Mathf.Abs(s.z)) * 0.5f;
        }

        static IEnumerable<Collider> Colliders(int layerMask)
        {
            foreach (GameObject go in PlayerLoop.Live())
                if (go.activeInHierarchy && (layerMask & 1 << go.layer) != 0)
                    foreach (Component c in go.components.ToArray())
                        if (c is Collider collider) yield return collider;
        }
    }

    public struct LayerMask
    {
        static readonly string[] builtIn = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "" };
        static readonly List<string> names = new List<string>(builtIn);

        internal static void Reset()
        {
            names.Clear();
            names.AddRange(builtIn);
        }

        /// <summary>Unity's built-in layers keep their numbers; any other name gets the next free user layer (8 on) when first asked.</summary>
        public static int NameToLayer(string layerName)
        {
            // Unity gives -1 for any name that is not set up in the project's layers. Here an
            // unknown name gets a new layer, so GetMask skips a name only once all 32 layers are
            // taken.
            int i = names.IndexOf(layerName);
            if (i >= 0 && layerName != "") return i;
            if (names.Count >= 32) return -1;
            names.Add(layerName);
            return names.Count - 1;
        }
        public static int GetMask(params string[] layerNames)
        {
            int m = 0;
            foreach (string n in layerNames)
            {
                int l = NameToLayer(n);
                if (l >= 0) m |= 1 << l;
            }
            return m;
        }
    }
}
