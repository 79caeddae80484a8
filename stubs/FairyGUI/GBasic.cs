// Stand-in for FairyGUI's plain display objects (GImage, GGraph, GLoader, GGroup, text fields, GoWrapper, NTexture): they keep what is set on them; art is blank.
using System.Collections.Generic;
using System.Text.RegularExpressions;
using FairyGUI.Utils;
using UnityEngine;

namespace FairyGUI
{
    /// <summary>
    /// The classes only store the fields and properties set on them, and nothing is drawn. The
    /// GObject-based ones take their tree and events from GObject, while TextField alone derives a
    /// value, splitting its text into the lines list.
    /// </summary>
    public enum FillType { None, Scale, ScaleMatchHeight, ScaleMatchWidth, ScaleFree, ScaleNoBorder }
    public enum AlignType { Left, Center, Right }
    public enum AutoSizeType { None, Both, Height, Shrink, Ellipsis }

    public class GImage : GObject
    {
        public Color color = Color.white;
    }

    public class GGroup : GObject
    {
    }

    /// <summary>The engine object behind a G* object: made on first use, destroyed when its owner is disposed.</summary>
    public class DisplayObject
    {
        public string name = "";
        GameObject _gameObject;

        public GameObject gameObject
        {
            get { return _gameObject ?? (_gameObject = new GameObject(name)); }
        }

        internal void Destroy()
        {
            if (_gameObject != null)
                Object.Destroy(_gameObject);
        }
    }

    public class GoWrapper : DisplayObject
    {
        public GoWrapper() { }
        public GoWrapper(GameObject go) { wrapTarget = go; }

        public GameObject wrapTarget { get; set; }
    }

    public class GGraph : GObject
    {
        public Color color = Color.white;
        public DisplayObject nativeObject { get; private set; }

        public void SetNativeObject(DisplayObject obj) { nativeObject = obj; }
    }

    public class NTexture
    {
        public Texture nativeTexture;
        public NTexture(Texture texture) { nativeTexture = texture; }
        public int width { get { return nativeTexture == null ? 0 : nativeTexture.width; } }
        public int height { get { return nativeTexture == null ? 0 : nativeTexture.height; } }
    }

    public class GLoader : GObject
    {
        public FillType fill;
        public AlignType align;
        public bool autoSize;
        public Color color = Color.white;
        public NTexture texture;

        /// <summary>
        /// Setting url only stores the string in icon and loads nothing, so texture keeps whatever
        /// was assigned to it, unlike FairyGUI, where setting url loads the content.
        /// </summary>
        public string url { get { return icon; } set { icon = value; } }

        internal override void Setup(XML xml)
        {
            base.Setup(xml);
            if (xml.HasAttribute("url"))
                url = xml.GetAttribute("url");
        }
    }

    public class TextFormat
    {
        public string font;
        public int size = 12;
        public Color color = Color.black;
    }

    /// <summary>The text display object. It lays text out in lines of equal-width characters (one font size wide) within maxWidth.</summary>
    public class TextField : DisplayObject
    {
        public class LineInfo
        {
            public int charCount;
        }

        public TextFormat textFormat = new TextFormat();
        public AutoSizeType autoSize;
        public int maxWidth;
        string _text = "";
        bool _html;

        public string text { get { return _text; } set { _text = value ?? ""; _html = false; } }
        public string htmlText { get { return _text; } set { _text = value ?? ""; _html = true; } }

        public List<LineInfo> lines
        {
            get
            {
                string plain = _html ? XMLUtils.DecodeString(Regex.Replace(_text, "<[^>]*>", "")) : _text;
                int perLine = maxWidth > 0 ? System.Math.Max(1, maxWidth / System.Math.Max(1, textFormat.size)) : int.MaxValue;
                List<LineInfo> result = new List<LineInfo>();
                foreach (string part in plain.Split('\n'))
                {
                    int n = part.Length;
                    do
                    {
                        result.Add(new LineInfo { charCount = System.Math.Min(n, perLine) });
                        n -= perLine;
                    } while (n > 0);
                }
                return result;
            }
        }
    }

    public class GTextField : GObject
    {
        public TextFormat textFormat = new TextFormat();
        public AutoSizeType autoSize;
        public int maxWidth;
        public Color color { get { return textFormat.color; } set { textFormat.color = value; } }
        public Dictionary<string, string> templateVars;

        /// <summary>Keeps a template variable (text "{count=0}" would show it).</summary>
        public GTextField SetVar(string varName, string value)
        {
            if (templateVars == null)
                templateVars = new Dictionary<string, string>();
            templateVars[varName] = value;
            return this;
        }
    }

    public class GRichTextField : GTextField
    {
        public string htmlText { get { return text; } set { text = value; } }
    }

    public class InputTextField : TextField
    {
    }

    public class GTextInput : GTextField
    {
        public readonly InputTextField inputTextField = new InputTextField();

        public override string text { get { return inputTextField.text; } set { inputTextField.text = value; } }

        EventListener _onChanged, _onFocusIn;
        public EventListener onChanged { get { return _onChanged ?? (_onChanged = new EventListener(this, "onChanged")); } }
        public EventListener onFocusIn { get { return _onFocusIn ?? (_onFocusIn = new EventListener(this, "onFocusIn")); } }

        /// <summary>
        /// The body is empty here, so no input gets keyboard focus, unlike FairyGUI, where this
        /// call focuses the input field.
        /// </summary>
        public void RequestFocus() { }
    }
}
