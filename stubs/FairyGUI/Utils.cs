// Replacement for FairyGUI.Utils (XML, XMLList, XMLUtils, UBBParser): a small XML reader over System.Xml.Linq and a UBB-to-HTML converter.
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace FairyGUI.Utils
{
    public class XML
    {
        internal readonly XElement element;

        public XML(XElement element) { this.element = element; }

        public static XML Create(string content) { return new XML(XElement.Parse(content)); }

        public string name { get { return element.Name.LocalName; } }
        public string text { get { return element.Value; } }

        public bool HasAttribute(string attrName) { return element.Attribute(attrName) != null; }

        public string GetAttribute(string attrName, string defValue = null)
        {
            XAttribute a = element.Attribute(attrName);
            return a == null ? defValue : a.Value;
        }

        public float GetAttributeFloat(string attrName, float defValue = 0)
        {
            float v;
            return float.TryParse(GetAttribute(attrName), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out v) ? v : defValue;
        }

        public bool GetAttributeBool(string attrName, bool defValue = false)
        {
            string s = GetAttribute(attrName);
            return s == null ? defValue : s == "true";
        }

        /// <summary>The child elements, all or those of one tag name, in document order.</summary>
        public XMLList Elements(string selector = null)
        {
            XMLList list = new XMLList();
            foreach (XElement e in element.Elements())
                if (selector == null || e.Name.LocalName == selector)
                    list.Add(new XML(e));
            return list;
        }

        public override string ToString() { return element.ToString(); }
    }

    public class XMLList : IEnumerable<XML>
    {
        readonly List<XML> _list = new List<XML>();

        internal void Add(XML xml) { _list.Add(xml); }
        public int Count { get { return _list.Count; } }
        public XML this[int index] { get { return _list[index]; } }
        public IEnumerator<XML> GetEnumerator() { return _list.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return _list.GetEnumerator(); }
    }

    public static class XMLUtils
    {
        public static string EncodeString(string str)
        {
            if (string.IsNullOrEmpty(str))
                return "";
            return str.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("'", "&apos;").Replace("\"", "&quot;");
        }

        public static string DecodeString(string str)
        {
            if (string.IsNullOrEmpty(str))
                return "";
            return str.Replace("&lt;", "<").Replace("&gt;", ">").Replace("&apos;", "'").Replace("&quot;", "\"").Replace("&amp;", "&");
        }
    }

    /// <summary>Turns UBB tags ([b], [color=#f00], [url=..], [img]..[/img] ...) into the HTML that text fields take.</summary>
    public class UBBParser
    {
        public static UBBParser inst = new UBBParser();

        static readonly Regex Tag = new Regex(@"(?<!\\)\[(/?)(\w+)(?:=([^\]]*))?\]");

        public string Parse(string text)
        {
            StringBuilder sb = new StringBuilder();
            int pos = 0;
            bool inImg = false;
            foreach (Match m in Tag.Matches(text))
            {
                sb.Append(text, pos, m.Index - pos);
                pos = m.Index + m.Length;
                bool close = m.Groups[1].Value == "/";
                string tag = m.Groups[2].Value.ToLower();
                string value = m.Groups[3].Value;
                switch (tag)
                {
                    case "b": case "i": case "u": case "sub": case "sup":
                        sb.Append(close ? "</" + tag + ">" : "<" + tag + ">");
                        break;
                    // A size value is copied into the tag as written here, while FairyGUI's
                    // UBBParser turns "normal", "small", "large" and "+n"/"-n" into sizes taken
                    // from its own size fields.
                    case "color": case "size": case "font":
                        sb.Append(close ? "</font>" : "<font " + (tag == "font" ? "face" : tag) + "=\"" + value + "\">");
                        break;
                    // A [url] with no "=value" gives an empty href in this stub, while FairyGUI
                    // uses the text up to [/url] as the link.
                    case "url":
                        sb.Append(close ? "</a>" : "<a href=\"" + value + "\" target=\"_blank\">");
                        break;
                    case "align":
                        sb.Append(close ? "</p>" : "<p align=\"" + value + "\">");
                        break;
                    case "img":
                        if (!close) { inImg = true; sb.Append("<img src=\""); }
                        else if (inImg) { inImg = false; sb.Append("\"/>"); }
                        break;
                    default:
                        sb.Append(m.Value);
                        break;
                }
            }
            sb.Append(text, pos, text.Length - pos);
            return sb.ToString().Replace("\\[", "[");
        }
    }
}
