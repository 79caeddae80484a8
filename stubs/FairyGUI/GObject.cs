// Stand-in for FairyGUI's GObject and GComponent: the object tree, names, bounds and events; keeps what is set and draws nothing.
using System.Collections.Generic;
using FairyGUI.Utils;
using UnityEngine;

namespace FairyGUI
{
    /// <summary>
    /// Build walks a view's XML elements in order, collecting controllers and transitions and
    /// turning every other element into a child through the package. Each child gets Setup before
    /// it is added, and list children build their own items the same way. SetupExtension runs only
    /// after all children exist, so title, icon and controller lookups can find them. Dispose stops
    /// transitions and disposes the children before the object itself leaves its parent, loses its
    /// tweens and destroys its GameObject. Clicks reach a list through OnClicked on its item.
    /// </summary>
    public class GObject
    {
        public string name = "";
        public string id = "";
        public object data;
        public GGroup group;
        public GComponent parent { get; internal set; }
        public string resourceURL { get; internal set; }
        public bool isDisposed { get; private set; }
        DisplayObject _displayObject;
        public DisplayObject displayObject { get { return _displayObject ?? (_displayObject = new DisplayObject { name = name }); } }

        /// <summary>
        /// Setting position, size, scale, rotation, alpha or visibility only stores the value here,
        /// whereas FairyGUI also applies it to the display object and updates relations.
        /// </summary>
        float _x, _y, _z, _width, _height, _alpha = 1, _rotation;
        Vector2 _scale = Vector2.one;
        bool _visible = true, _grayed, _touchable = true;
        int _sortingOrder;
        string _text = "", _icon;

        EventListener _onClick;
        public EventListener onClick { get { return _onClick ?? (_onClick = new EventListener(this, "onClick")); } }

        public float x { get { return _x; } set { _x = value; } }
        public float y { get { return _y; } set { _y = value; } }
        public float z { get { return _z; } set { _z = value; } }
        public Vector2 xy { get { return new Vector2(_x, _y); } set { SetXY(value.x, value.y); } }
        public Vector3 position { get { return new Vector3(_x, _y, _z); } set { _x = value.x; _y = value.y; _z = value.z; } }
        public float width { get { return _width; } set { _width = value; } }
        public float height { get { return _height; } set { _height = value; } }
        public Vector2 size { get { return new Vector2(_width, _height); } set { SetSize(value.x, value.y); } }
        public Vector2 scale { get { return _scale; } set { _scale = value; } }
        public float rotation { get { return _rotation; } set { _rotation = value; } }
        public float alpha { get { return _alpha; } set { _alpha = value; } }
        public bool visible { get { return _visible; } set { _visible = value; } }
        public bool grayed { get { return _grayed; } set { _grayed = value; } }
        public bool touchable { get { return _touchable; } set { _touchable = value; } }
        public bool enabled { get { return !_grayed && _touchable; } set { grayed = !value; touchable = value; } }
        public int sortingOrder { get { return _sortingOrder; } set { _sortingOrder = value; } }
        public virtual string text { get { return _text; } set { _text = value ?? ""; } }
        public virtual string icon { get { return _icon; } set { _icon = value; } }

        public GList asList { get { return this as GList; } }
        public GGraph asGraph { get { return this as GGraph; } }

        public void SetXY(float xv, float yv) { _x = xv; _y = yv; }
        public void SetPosition(float xv, float yv, float zv) { _x = xv; _y = yv; _z = zv; }
        public void SetSize(float wv, float hv) { _width = wv; _height = hv; }

        /// <summary>Local and global points: the object's offsets summed up to the root (no scaling).</summary>
        public Vector2 LocalToGlobal(Vector2 pt)
        {
            for (GObject p = this; p != null && p != GRoot.inst; p = p.parent)
                pt += new Vector2(p.x, p.y);
            return pt;
        }

        public Vector2 GlobalToLocal(Vector2 pt)
        {
            return pt - LocalToGlobal(Vector2.zero);
        }

        public void RemoveFromParent()
        {
            if (parent != null)
                parent.RemoveChild(this);
        }

        public GTweener TweenMove(Vector2 endValue, float duration)
        {
            return GTween.To(xy, endValue, duration).SetTarget(this).OnUpdate(t => xy = t.value.vec2);
        }

        public GTweener TweenScale(Vector2 endValue, float duration)
        {
            return GTween.To(_scale, endValue, duration).SetTarget(this).OnUpdate(t => scale = t.value.vec2);
        }

        public virtual void Dispose()
        {
            if (isDisposed)
                return;
            isDisposed = true;
            RemoveFromParent();
            GTween.Kill(this);
            if (_displayObject != null)
                _displayObject.Destroy();
        }

        /// <summary>Reads the common attributes of the child's element in a package view.</summary>
        internal virtual void Setup(XML xml)
        {
            name = xml.GetAttribute("name", name);
            id = xml.GetAttribute("id", id);
            _x = xml.GetAttributeFloat("x");
            _y = xml.GetAttributeFloat("y");
            _width = xml.GetAttributeFloat("width", _width);
            _height = xml.GetAttributeFloat("height", _height);
            _visible = xml.GetAttributeBool("visible", true);
            _alpha = xml.GetAttributeFloat("alpha", 1);
            _touchable = xml.GetAttributeBool("touchable", true);
            _grayed = xml.GetAttributeBool("grayed", false);
            if (xml.HasAttribute("text"))
                text = xml.GetAttribute("text");
            if (xml.HasAttribute("icon"))
                icon = xml.GetAttribute("icon");
        }

        /// <summary>After onClick's callbacks: a click on a list's item selects it and fires the list's onClickItem.</summary>
        internal void OnClicked()
        {
            GList list = parent as GList;
            if (list != null)
                list.ItemClicked(this);
        }
    }

    public class GComponent : GObject
    {
        readonly List<GObject> _children = new List<GObject>();
        readonly List<Controller> _controllers = new List<Controller>();
        readonly List<Transition> _transitions = new List<Transition>();

        public int numChildren { get { return _children.Count; } }
        public List<Transition> Transitions { get { return _transitions; } }

        /// <summary>Puts the child on top (last index), taking it from its former parent.</summary>
        public GObject AddChild(GObject child)
        {
            child.RemoveFromParent();
            _children.Add(child);
            child.parent = this;
            return child;
        }

        public GObject RemoveChild(GObject child, bool dispose = false)
        {
            int i = _children.IndexOf(child);
            if (i >= 0)
                RemoveChildAt(i, dispose);
            return child;
        }

        public GObject RemoveChildAt(int index, bool dispose = false)
        {
            GObject child = _children[index];
            _children.RemoveAt(index);
            child.parent = null;
            if (dispose)
                child.Dispose();
            return child;
        }

        public void RemoveChildren()
        {
            RemoveChildren(0, -1, false);
        }

        public void RemoveChildren(int beginIndex, int endIndex, bool dispose)
        {
            if (endIndex < 0 || endIndex >= _children.Count)
                endIndex = _children.Count - 1;
            for (int i = beginIndex; i <= endIndex; i++)
                RemoveChildAt(beginIndex, dispose);
        }

        public GObject GetChildAt(int index) { return _children[index]; }

        public GObject GetChild(string name)
        {
            foreach (GObject c in _children)
                if (c.name == name)
                    return c;
            return null;
        }

        public int GetChildIndex(GObject child) { return _children.IndexOf(child); }

        public Controller GetController(string name)
        {
            foreach (Controller c in _controllers)
                if (c.name == name)
                    return c;
            return null;
        }

        public Controller GetControllerAt(int index) { return _controllers[index]; }

        public Transition GetTransitionAt(int index) { return _transitions[index]; }

        /// <summary>Called by UIPackage after the children, controllers and transitions are made; the generated UI_* classes bind their fields here.</summary>
        public virtual void ConstructFromXML(XML xml)
        {
        }

        /// <summary>Builds the inside of a package item: its children in index order, then its controllers and transitions.</summary>
        internal void Build(UIPackage pkg, XML xml)
        {
            foreach (XML e in xml.Elements())
            {
                if (e.name == "controller")
                    _controllers.Add(new Controller(e.GetAttribute("name", ""), e.GetAttribute("pages", "")));
                else if (e.name == "transition")
                    _transitions.Add(new Transition(this, e.GetAttribute("name", "")));
                else
                {
                    GObject child = pkg.CreateChild(e);
                    child.Setup(e);
                    if (child is GList)
                        ((GList)child).Build(pkg, e); // items the view already holds
                    AddChild(child);
                }
            }
            SetupExtension();
        }

        /// <summary>Buttons, labels and bars find their title, icon and bar children here.</summary>
        internal virtual void SetupExtension()
        {
        }

        public override void Dispose()
        {
            if (isDisposed)
                return;
            foreach (Transition t in _transitions)
                t.Stop(false, false);
            foreach (GObject c in _children.ToArray())
                c.Dispose();
            base.Dispose();
        }
    }
}
