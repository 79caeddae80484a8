// Replacement for FairyGUI's GButton, GLabel, GProgressBar and GList: titles and icons go to their children, values are kept, lists build their items from the pool.
using System;
using System.Collections.Generic;
using FairyGUI.Utils;

namespace FairyGUI
{
    /// <summary>
    /// Labels and buttons look up their title and icon children by name once their package view is
    /// built, and pass later text and icon changes down to them. A button's selected flag switches
    /// its "button" controller between the up and down pages, and the progress bar rewrites its
    /// title as a rounded percent of the range. Lists keep removed children in a pool and reuse one
    /// whose resource URL matches before creating a new item.
    /// </summary>
    public class GLabel : GComponent
    {
        protected GObject _titleObject;
        protected GObject _iconObject;

        public override string text
        {
            get { return base.text; }
            set { base.text = value; if (_titleObject != null) _titleObject.text = value; }
        }

        public override string icon
        {
            get { return base.icon; }
            set { base.icon = value; if (_iconObject != null) _iconObject.icon = value; }
        }

        internal override void SetupExtension()
        {
            _titleObject = GetChild("title");
            _iconObject = GetChild("icon");
            if (_titleObject != null && _titleObject.text != "")
                base.text = _titleObject.text;
        }
    }

    public class GButton : GLabel
    {
        bool _selected;
        Controller _buttonController;

        /// <summary>Selecting shows the "down" page of the button's "button" controller, as the real buttons do.</summary>
        public bool selected
        {
            get { return _selected; }
            set
            {
                _selected = value;
                if (_buttonController != null && _buttonController.HasPage(value ? "down" : "up"))
                    _buttonController.selectedPage = value ? "down" : "up";
            }
        }

        internal override void SetupExtension()
        {
            base.SetupExtension();
            _buttonController = GetController("button");
        }
    }

    public class GProgressBar : GComponent
    {
        double _value, _max = 100, _min;
        GObject _titleObject;

        public double value { get { return _value; } set { _value = value; Update(); } }
        public double max { get { return _max; } set { _max = value; Update(); } }
        public double min { get { return _min; } set { _min = value; Update(); } }

        public GTweener TweenValue(double endValue, float duration)
        {
            return GTween.To(_value, endValue, duration).SetTarget(this).OnUpdate(t => value = t.value.d);
        }

        internal override void SetupExtension()
        {
            _titleObject = GetChild("title");
        }

        internal override void Setup(XML xml)
        {
            base.Setup(xml);
            if (xml.HasAttribute("max"))
                _max = xml.GetAttributeFloat("max");
            if (xml.HasAttribute("value"))
                value = xml.GetAttributeFloat("value");
        }

        void Update()
        {
            if (_titleObject != null && _max > _min)
                _titleObject.text = Math.Round((_value - _min) / (_max - _min) * 100) + "%";
        }
    }

    /// <summary>Scrolling only moves a position that is kept.</summary>
    public class ScrollPane
    {
        public float percY;

        public void ScrollBottom(bool ani = false) { percY = 1; }
    }

    public class GList : GComponent
    {
        public readonly ScrollPane scrollPane = new ScrollPane();
        public string defaultItem;
        int _selectedIndex = -1;
        readonly List<GObject> _pool = new List<GObject>();

        EventListener _onClickItem;
        public EventListener onClickItem { get { return _onClickItem ?? (_onClickItem = new EventListener(this, "onClickItem")); } }

        public int selectedIndex
        {
            get { return _selectedIndex; }
            set { _selectedIndex = value < numChildren ? value : -1; }
        }

        GObject GetFromPool(string url)
        {
            if (string.IsNullOrEmpty(url))
                url = defaultItem;
            foreach (GObject o in _pool)
                if (o.resourceURL == url)
                {
                    _pool.Remove(o);
                    return o;
                }
            return UIPackage.CreateObjectFromURL(url);
        }

        public GObject AddItemFromPool() { return AddItemFromPool(null); }

        public GObject AddItemFromPool(string url)
        {
            return AddChild(GetFromPool(url));
        }

        void RemoveChildToPoolAt(int index)
        {
            _pool.Add(RemoveChildAt(index));
        }

        public void RemoveChildrenToPool()
        {
            while (numChildren > 0)
                RemoveChildToPoolAt(0);
            _selectedIndex = -1;
        }


        internal override void Setup(XML xml)
        {
            base.Setup(xml);
            defaultItem = xml.GetAttribute("defaultItem", defaultItem);
        }

        internal void ItemClicked(GObject item)
        {
            _selectedIndex = GetChildIndex(item);
            onClickItem.Call(item);
        }
    }
}
