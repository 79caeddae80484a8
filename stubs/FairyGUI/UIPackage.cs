// Replacement for FairyGUI's UIPackage and UIObjectFactory: loads plain XML package views from Resources/UI and builds their components.
//
// Package view format (one file a package, Resources/UI/<X>.xml, X being what AddPackage("UI/X") names):
//   <package id="6c5b95ss" name="封面">                      name = the one CreateObject/GetItemURL use
//     <component id="omls0" name="CoverUI" [extension="Button|Label|ProgressBar"] [width=".." height=".."]>
//       children in index order, one element each, every one with a name (fields m_x bind name="x"):
//         <image/> <graph/> <text text=".."/> <richtext/> <textinput/> <loader url=".."/> <group/>
//         <button/> <label/> <progressbar value=".." max=".."/> <list defaultItem="ui://pkgid+itemid"/>
//         <component/> ; button, label, progressbar and component take src="ui://pkgid+itemid"
//         for a nested item of this or another loaded package (built as that item's registered class)
//       optional child attributes: x y width height visible alpha touchable grayed text icon
//       then <controller name="button" pages="up,down"/> and <transition name="t0"/> elements, in index order.
//     </component>
//   </package>
// An item's URL is "ui://" + package id + item id. Inside a Button/Label item, children named "title"
// and "icon" show its text and icon; a ProgressBar's "title" shows the percent.
using System;
using System.Collections.Generic;
using System.IO;
using FairyGUI.Utils;

namespace FairyGUI
{
    public class UIPackage
    {
        static readonly Dictionary<string, UIPackage> _byId = new Dictionary<string, UIPackage>();
        static readonly Dictionary<string, UIPackage> _byName = new Dictionary<string, UIPackage>();
        static readonly Dictionary<string, UIPackage> _byPath = new Dictionary<string, UIPackage>();

        public string id { get; private set; }
        public string name { get; private set; }
        public string assetPath { get; private set; }
        readonly Dictionary<string, XML> _itemsById = new Dictionary<string, XML>();
        readonly Dictionary<string, XML> _itemsByName = new Dictionary<string, XML>();

        /// <summary>Loads Resources/&lt;assetPath&gt;.xml beside the program; loading a package twice returns the loaded one.</summary>
        public static UIPackage AddPackage(string assetPath)
        {
            UIPackage pkg;
            if (_byPath.TryGetValue(assetPath, out pkg))
                return pkg;
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", assetPath + ".xml");
            if (!File.Exists(file))
                throw new Exception("FairyGUI: package not found: " + file);
            XML root = XML.Create(File.ReadAllText(file));
            pkg = new UIPackage { id = root.GetAttribute("id"), name = root.GetAttribute("name"), assetPath = assetPath };
            foreach (XML item in root.Elements("component"))
            {
                pkg._itemsById[item.GetAttribute("id")] = item;
                pkg._itemsByName[item.GetAttribute("name")] = item;
            }
            _byId[pkg.id] = pkg;
            _byName[pkg.name] = pkg;
            _byPath[assetPath] = pkg;
            return pkg;
        }

        static UIPackage GetByName(string name)
        {
            UIPackage pkg;
            return name != null && _byName.TryGetValue(name, out pkg) ? pkg : null;
        }

        /// <summary>The item's URL, or null when the package is not loaded or has no such item (pictures are left out of the views).</summary>
        public static string GetItemURL(string pkgName, string resName)
        {
            UIPackage pkg = GetByName(pkgName);
            XML item;
            if (pkg == null || resName == null || !pkg._itemsByName.TryGetValue(resName, out item))
                return null;
            return "ui://" + pkg.id + item.GetAttribute("id");
        }

        public static GObject CreateObject(string pkgName, string resName)
        {
            UIPackage pkg = GetByName(pkgName);
            return pkg == null ? null : pkg.CreateObject(resName);
        }

        /// <summary>By "ui://" + package id + item id, or "ui://package name/item name".</summary>
        public static GObject CreateObjectFromURL(string url)
        {
            if (url == null || !url.StartsWith("ui://"))
                return null;
            string rest = url.Substring(5);
            int slash = rest.IndexOf('/');
            if (slash >= 0)
                return CreateObject(rest.Substring(0, slash), rest.Substring(slash + 1));
            foreach (UIPackage pkg in _byId.Values)
            {
                XML item;
                if (rest.StartsWith(pkg.id) && pkg._itemsById.TryGetValue(rest.Substring(pkg.id.Length), out item))
                    return pkg.Build(item);
            }
            return null;
        }

        public GObject CreateObject(string resName)
        {
            XML item;
            return _itemsByName.TryGetValue(resName, out item) ? Build(item) : null;
        }

        /// <summary>Makes the item's object (its registered class, else the plain type of its extension), builds its inside and calls ConstructFromXML.</summary>
        GObject Build(XML item)
        {
            string url = "ui://" + id + item.GetAttribute("id");
            string ext = item.GetAttribute("extension", "");
            GObject obj = UIObjectFactory.NewObject(url);
            if (obj == null)
                obj = ext == "Button" ? new GButton() : ext == "Label" ? new GLabel() : ext == "ProgressBar" ? new GProgressBar() : new GComponent();
            obj.name = item.GetAttribute("name");
            obj.resourceURL = url;
            obj.SetSize(item.GetAttributeFloat("width"), item.GetAttributeFloat("height"));
            GComponent com = obj as GComponent;
            if (com != null)
            {
                com.Build(this, item);
                com.ConstructFromXML(item);
            }
            return obj;
        }

        /// <summary>One child of a component, by its element's tag.</summary>
        internal GObject CreateChild(XML e)
        {
            string src = e.GetAttribute("src");
            if (src != null)
            {
                GObject nested = CreateObjectFromURL(src);
                if (nested == null)
                    throw new Exception("FairyGUI: item not found (is its package loaded?): " + src);
                return nested;
            }
            switch (e.name)
            {
                case "image": return new GImage();
                case "graph": return new GGraph();
                case "text": return new GTextField();
                case "richtext": return new GRichTextField();
                case "textinput": return new GTextInput();
                case "loader": return new GLoader();
                case "group": return new GGroup();
                case "list": return new GList();
                case "button": return new GButton();
                case "label": return new GLabel();
                case "progressbar": return new GProgressBar();
                case "component": return new GComponent();
                default: throw new Exception("FairyGUI: unknown element <" + e.name + "> in package " + name);
            }
        }
    }

    public static class UIObjectFactory
    {
        static readonly Dictionary<string, Type> _extensions = new Dictionary<string, Type>();

        public static void SetPackageItemExtension(string url, Type type)
        {
            _extensions[url] = type;
        }

        internal static GObject NewObject(string url)
        {
            Type type;
            return _extensions.TryGetValue(url, out type) ? (GObject)Activator.CreateInstance(type) : null;
        }
    }
}
