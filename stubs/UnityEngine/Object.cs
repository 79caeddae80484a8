// Replacement for UnityEngine's Object, GameObject, Component and Behaviour: a live scene of objects with
// their components; Destroy/Instantiate/Find work for real, destroyed objects compare equal to null as in Unity.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        static int nextId;
        int id = ++nextId;
        internal bool destroyed;
        string objName = "";
        public virtual string name { get => objName; set => objName = value; }
        public int GetInstanceID() => id;

        static bool Dead(Object o) => (object)o == null || o.destroyed;
        public static implicit operator bool(Object o) => !Dead(o);
        public static bool operator ==(Object a, Object b) => Dead(a) ? Dead(b) : (object)a == b;
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => o is Object u ? this == u : o == null && destroyed;
        public override int GetHashCode() => id;
        public override string ToString() => name + " (" + GetType().FullName + ")";

        /// <summary>Destroys at the end of the frame (or once t seconds have passed).</summary>
        public static void Destroy(Object obj, float t = 0)
        {
            if (!Dead(obj))
                PlayerLoop.ScheduleDestroy(obj, t);
        }
        public static void DestroyImmediate(Object obj)
        {
            if (!Dead(obj))
                obj.DestroyNow();
        }
        internal virtual void DestroyNow() { destroyed = true; }

        /// <summary>
        /// Does nothing in this stub, while Unity keeps the target alive when a new scene loads.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) { }

        public static Object FindObjectOfType(Type type)
        {
            foreach (GameObject go in PlayerLoop.Live())
                if (go.activeInHierarchy)
                {
                    if (type.IsInstanceOfType(go)) return go;
                    foreach (Component c in go.components)
                        if (type.IsInstanceOfType(c)) return c;
                }
            return null;
        }

        public static T Instantiate<T>(T original) where T : Object => (T)Clone(original, null);
        public static T Instantiate<T>(T original, Transform parent) where T : Object => (T)Clone(original, parent);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            T clone = (T)Clone(original, null);
            Transform t = clone is GameObject g ? g.transform : (clone as Component)?.transform;
            if (t != null) { t.position = position; t.rotation = rotation; }
            return clone;
        }

        /// <summary>A GameObject (or a component's object) is copied with its children; another asset is copied plainly.</summary>
        static Object Clone(Object original, Transform parent)
        {
            if (Dead(original))
                throw new ArgumentException("The Object you want to instantiate is null.");
            var map = new Dictionary<object, object>();
            if (original is Component comp)
            {
                GameObject.Copy(comp.gameObject, parent, map);
                return (Object)map[comp];
            }
            if (original is GameObject go)
                return GameObject.Copy(go, parent, map);
            Object o = original.CloneShallow();
            o.name = original.name + "(Clone)";
            return o;
        }

        internal Object CloneShallow() { Object o = (Object)MemberwiseClone(); o.id = ++nextId; return o; }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool live;
        bool active = true;
        Transform tr;

        public GameObject(string name) : this(name, true) { }
        /// <summary>A live object is part of the scene; a prefab placeholder (Resources) is not, until instantiated.</summary>
        internal GameObject(string name, bool live)
        {
            this.name = name;
            tr = new Transform();
            tr.gameObject = this;
            components.Add(tr);
            this.live = live;
            if (live) PlayerLoop.Register(this);
        }

        public Transform transform => tr;
        public GameObject gameObject => this;
        /// <summary>
        /// Any string can be set as a tag here, while Unity accepts only tags defined in the
        /// project and throws for one that is not.
        /// </summary>
        public string tag { get; set; } = "Untagged";
        public int layer { get; set; }
        public bool activeSelf => active;
        public bool activeInHierarchy => active && live && !destroyed && (tr.parent == null || tr.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (active == value) return;
            bool was = activeInHierarchy;
            active = value;
            if (was != activeInHierarchy) HierarchyChanged(!was);
        }

        /// <summary>Awake/OnEnable (or OnDisable) for this object and its children when their activeInHierarchy turns.</summary>
        internal void HierarchyChanged(bool nowActive)
        {
            if (nowActive)
            {
                foreach (Component c in components.ToArray())
                    if (c is Behaviour b) b.Activate();
            }
            else
            {
                foreach (Component c in components.ToArray())
                    if (c is Behaviour b && b.awoken && b.enabled) b.Call("OnDisable");
                PlayerLoop.StopCoroutines(this);
            }
            foreach (Transform child in tr.children.ToArray())
                if (child.gameObject.active) child.gameObject.HierarchyChanged(nowActive);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            components.Add(c);
            if (c is Behaviour b && activeInHierarchy) b.Activate();
            return c;
        }

        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
        public Component GetComponent(Type type)
        {
            foreach (Component c in components)
                if (type.IsInstanceOfType(c)) return c;
            return null;
        }
        /// <summary>The first such component on this object or its active children, depth first.</summary>
        public T GetComponentInChildren<T>()
        {
            T[] all = GetComponentsInChildren<T>();
            return all.Length > 0 ? all[0] : default;
        }
        public T[] GetComponentsInChildren<T>()
        {
            var list = new List<T>();
            Collect(this, list);
            return list.ToArray();
        }
        static void Collect<T>(GameObject go, List<T> list)
        {
            if (!go.activeInHierarchy) return;
            foreach (Component c in go.components)
                if (c is T t) list.Add(t);
            foreach (Transform child in go.tr.children)
                Collect(child.gameObject, list);
        }
        public T GetComponentInParent<T>()
        {
            for (Transform t = tr; t != null; t = t.parent)
            {
                T c = t.gameObject.GetComponent<T>();
                if (c != null && !c.Equals(null)) return c;
            }
            return default;
        }

        /// <summary>The active live object of that name; a path "a/b" goes down from a root object.</summary>
        public static GameObject Find(string name)
        {
            string[] parts = name.TrimStart('/').Split('/');
            foreach (GameObject go in PlayerLoop.Live())
            {
                if (go.name != parts[0] || (parts.Length > 1 && go.tr.parent != null)) continue;
                Transform t = parts.Length > 1 ? go.tr.Find(string.Join("/", parts, 1, parts.Length - 1)) : go.tr;
                if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
            }
            return null;
        }

        internal override void DestroyNow()
        {
            if (destroyed) return;
            foreach (Transform child in tr.children.ToArray())
                child.gameObject.DestroyNow();
            foreach (Component c in components.ToArray())
                if (!(c is Transform)) c.DestroyNow();
            PlayerLoop.StopCoroutines(this);
            destroyed = tr.destroyed = true;
            tr.SetParent(null, false);
            PlayerLoop.Unregister(this);
        }

        /// <summary>Copies the object with its children and components; references inside the copied tree point at the copies.</summary>
        internal static GameObject Copy(GameObject src, Transform parent, Dictionary<object, object> map)
        {
            GameObject root = CopyTree(src, map);
            foreach (var pair in map)
                if (pair.Value is Component c && !(c is Transform))
                    for (Type t = c.GetType(); t != typeof(Component) && t != null; t = t.BaseType)
                        foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        {
                            object v = f.GetValue(c);
                            if (v != null && map.TryGetValue(v, out object copy)) f.SetValue(c, copy);
                        }
            root.name = src.name + "(Clone)";
            if (parent != null) root.tr.SetParent(parent, false);
            root.live = false;
            root.Enliven();
            return root;
        }

        static GameObject CopyTree(GameObject src, Dictionary<object, object> map)
        {
            GameObject go = new GameObject(src.name, false) { tag = src.tag, layer = src.layer, active = src.active };
            map[src] = go;
            map[src.tr] = go.tr;
            go.tr.localPosition = src.tr.localPosition;
            go.tr.localRotation = src.tr.localRotation;
            go.tr.localScale = src.tr.localScale;
            foreach (Component c in src.components)
            {
                if (c is Transform) continue;
                Component copy = (Component)c.CloneShallow();
                copy.gameObject = go;
                if (copy is Behaviour b) b.ResetState();
                go.components.Add(copy);
                map[c] = copy;
            }
            foreach (Transform child in src.tr.children)
                CopyTree(child.gameObject, map).tr.SetParent(go.tr, false);
            return go;
        }

        /// <summary>Puts a copied tree into the scene: registers it, then Awake/OnEnable where active.</summary>
        void Enliven()
        {
            var all = new List<GameObject>();
            void Walk(GameObject g) { all.Add(g); foreach (Transform c in g.tr.children) Walk(c.gameObject); }
            Walk(this);
            foreach (GameObject g in all)
            {
                g.live = true;
                PlayerLoop.Register(g);
            }
            foreach (GameObject g in all)
                if (g.activeInHierarchy)
                    foreach (Component c in g.components.ToArray())
                        if (c is Behaviour b) b.Activate();
        }
    }

    public class Component : Object
    {
        internal GameObject go;
        public GameObject gameObject { get => go; internal set => go = value; }
        public Transform transform => go?.transform;
        public override string name { get => go?.name; set { if (go != null) go.name = value; } }
        public string tag { get => go.tag; set => go.tag = value; }
        public T GetComponent<T>() => go.GetComponent<T>();
        public T GetComponentInChildren<T>() => go.GetComponentInChildren<T>();
        public T[] GetComponentsInChildren<T>() => go.GetComponentsInChildren<T>();

        internal override void DestroyNow()
        {
            if (destroyed) return;
            // Destroying a Transform here destroys its whole GameObject, while Unity refuses to
            // destroy a Transform component and reports an error instead.
            if (this is Transform)
            {
                go.DestroyNow();
                return;
            }
            if (this is Behaviour b && b.awoken)
            {
                if (b.enabled && go.activeInHierarchy && !go.destroyed) b.Call("OnDisable");
                b.Call("OnDestroy");
            }
            if (this is MonoBehaviour m) PlayerLoop.StopCoroutines(m);
            destroyed = true;
            go.components.Remove(this);
        }
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;
        internal bool awoken, started;

        public bool enabled
        {
            get => isEnabled;
            set
            {
                if (isEnabled == value) return;
                isEnabled = value;
                if (awoken && go != null && go.activeInHierarchy) Call(value ? "OnEnable" : "OnDisable");
            }
        }

        internal void ResetState() { awoken = false; started = false; }

        internal void Activate()
        {
            if (destroyed) return;
            if (!awoken)
            {
                awoken = true;
                Call("Awake");
            }
            if (isEnabled && !destroyed && go.activeInHierarchy) Call("OnEnable");
        }

        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>The message method of that name without parameters, public or private, declared on a MonoBehaviour class or one of its bases.</summary>
        static MethodInfo Find(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out MethodInfo m)) return m;
            for (Type t = type; m == null && typeof(MonoBehaviour).IsAssignableFrom(t) && t != typeof(MonoBehaviour); t = t.BaseType)
                m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
            methods[(type, name)] = m;
            return m;
        }

        /// <summary>Sends a message by name as Unity does (a Start that returns IEnumerator runs as a coroutine); an exception is reported and the loop goes on.</summary>
        internal void Call(string message)
        {
            MethodInfo m = Find(GetType(), message);
            if (m == null) return;
            try
            {
                if (m.Invoke(this, null) is System.Collections.IEnumerator e && this is MonoBehaviour mb) mb.StartCoroutine(e);
            }
            catch (TargetInvocationException e)
            {
                PlayerLoop.Report(e.InnerException);
            }
        }
    }
}
