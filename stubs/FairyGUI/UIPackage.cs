// Stand-in for FairyGUI's packages (UIPackage, PackageItem, UIObjectFactory), FairyGUI.Utils.XML and
// DragDropManager. A package is a plain XML view: Assets/Resources/<path>.xml (format in README.md, Layout).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Xml;
using UnityEngine;

namespace FairyGUI.Utils
{
    public class XML
    {
    }
}

namespace FairyGUI
{
    public class PackageItem
    {
        public UIPackage owner;
        public string name, type, url;
        public XmlElement xml;
    }

    public static class UIObjectFactory
    {
        internal static readonly Dictionary<string, Type> extensions = new Dictionary<string, Type>();
        // A null type (class not found by the caller) leaves the item's own class in use.
        public static void SetPackageItemExtension(string url, Type type)
        {
            if (url == null) throw new ArgumentException("FairyGUI: invalid url for extension " + type);
            if (type == null) extensions.Remove(url); else extensions[url] = type;
        }
    }

    public class UIPackage
    {
        static readonly Dictionary<string, UIPackage> byName = new Dictionary<string, UIPackage>();
        static readonly Dictionary<string, UIPackage> byPath = new Dictionary<string, UIPackage>();
        readonly Dictionary<string, PackageItem> items = new Dictionary<string, PackageItem>();
        public string name { get; private set; }

        public static UIPackage AddPackage(string assetPath)
        {
            if (byPath.TryGetValue(assetPath, out var p)) return p;
            string file = Path.Combine(Application.dataPath, "Resources", assetPath + ".xml");
            if (!File.Exists(file)) throw new Exception("FairyGUI: Cannot load ui package in '" + assetPath + "' (" + file + ")");
            var doc = new XmlDocument();
            doc.Load(file);
            var root = doc.DocumentElement;
            p = new UIPackage { name = root.HasAttribute("name") ? root.GetAttribute("name") : Path.GetFileName(assetPath) };
            foreach (XmlNode n in root.ChildNodes)
            {
                if (!(n is XmlElement e)) continue;
                var it = new PackageItem { owner = p, name = e.GetAttribute("name"), xml = e };
                it.type = e.HasAttribute("type") ? e.GetAttribute("type") : e.Name;
                it.url = "ui://" + p.name + "/" + it.name;
                p.items[it.name] = it;
            }
            byPath[assetPath] = p;
            byName[p.name] = p;
            return p;
        }

        public static UIPackage GetByName(string name) => name != null && byName.TryGetValue(name, out var p) ? p : null;
        /// <summary>
        /// Builds the URL from names and never checks the item; FairyGUI's GetItemURL uses the
        /// package and item ids and gives null for an unknown item.
        /// </summary>
        public static string GetItemURL(string pkgName, string resName) => GetByName(pkgName) == null ? null : "ui://" + pkgName + "/" + resName;
        public PackageItem GetItem(string resName) => items.TryGetValue(resName, out var it) ? it : null;

        public static PackageItem GetItemByURL(string url)
        {
            if (url == null || !url.StartsWith("ui://")) return null;
            var parts = url.Substring(5).Split('/');
            return parts.Length == 2 ? GetByName(parts[0])?.GetItem(parts[1]) : null;
        }
        // Assets (sounds, pictures) are not part of the views: none is found.
        public static object GetItemAssetByURL(string url) => null;
        public static GObject CreateObject(string pkgName, string resName)
        {
            var it = GetByName(pkgName)?.GetItem(resName);
            return it == null ? null : CreateFromItem(it);
        }
        public static GObject CreateObjectFromURL(string url)
        {
            var it = GetItemByURL(url);
            return it == null ? null : CreateFromItem(it);
        }

        /// <summary>
        /// Only button and progressbar items get their own class in this stub; any other item
        /// becomes a plain GComponent, whereas FairyGUI chooses the class from the item's object
        /// type, such as label, combo box or slider.
        /// </summary>
        static Type DefaultType(string type) => type switch
        {
            "button" => typeof(GButton), "progressbar" => typeof(GProgressBar), _ => typeof(GComponent)
        };

        // The extension class's constructor runs first, then the children are built, then ConstructFromXML.
        internal static GObject CreateFromItem(PackageItem item)
        {
            if (!UIObjectFactory.extensions.TryGetValue(item.url, out var t)) t = DefaultType(item.type);
            GObject o;
            try { o = (GObject)Activator.CreateInstance(t); }
            catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
            o.packageItem = item;
            o.name = item.name;
            Apply(o, item.xml, item.owner, null);
            if (o is GComponent c) c.ConstructFromResource();
            return o;
        }

        internal static void BuildChildren(GComponent comp, UIPackage pkg, XmlElement xml)
        {
            var els = new List<XmlElement>();
            foreach (XmlNode n in xml.ChildNodes) if (n is XmlElement e) els.Add(e);
            foreach (var e in els)
            {
                if (e.Name != "controller") continue;
                var c = new Controller { name = e.GetAttribute("name") };
                string pages = e.GetAttribute("pages");
                // Pages are named by their index in this stub, from a count; FairyGUI controllers
                // keep a separate id and name for each page.
                if (int.TryParse(pages, out int count)) for (int i = 0; i < count; i++) c.pages.Add(i.ToString());
                comp.AddController(c);
                if (e.HasAttribute("selected")) c.SetSelectedIndex(int.Parse(e.GetAttribute("selected")));
            }
            foreach (var e in els) if (e.Name != "controller") comp.AddChild(CreateChild(comp, pkg, e));
            foreach (var e in els)
                if (e.HasAttribute("group")) comp.GetChild(e.GetAttribute("name")).group = comp.GetChild(e.GetAttribute("group")) as GGroup;
            comp.AfterChildren();
        }

        static GObject CreateChild(GComponent parent, UIPackage pkg, XmlElement e)
        {
            GObject o;
            string src = e.GetAttribute("src");
            if (src != "")
            {
                var p = e.HasAttribute("pkg") ? GetByName(e.GetAttribute("pkg")) : pkg;
                var it = p?.GetItem(src) ?? throw new Exception("FairyGUI: no item '" + src + "' in package " + (e.HasAttribute("pkg") ? e.GetAttribute("pkg") : pkg.name) + " (child " + e.GetAttribute("name") + ")");
                o = CreateFromItem(it);
            }
            else
            {
                o = e.Name switch
                {
                    "text" => new GTextField(), "input" => new GTextInput(), "button" => new GButton(),
                    "loader" => new GLoader(), "image" => new GImage(), "graph" => new GGraph(), "group" => new GGroup(),
                    "list" => new GList(), "slider" => new GSlider(), "progressbar" => new GProgressBar(),
                    "component" => new GComponent(),
                    _ => throw new Exception("FairyGUI: unknown element <" + e.Name + "> in " + pkg.name)
                };
                if (o is GComponent c && e.HasChildNodes) BuildChildren(c, pkg, e);
            }
            if (o is GButton b && e.HasAttribute("controller"))
            {
                b.relatedController = parent.GetController(e.GetAttribute("controller")) ?? throw new Exception("FairyGUI: no controller " + e.GetAttribute("controller") + " in " + parent.name);
                b.relatedPageIndex = int.Parse(e.GetAttribute("page"));
                b.relatedController.buttons.Add(b);
                b.SyncWithController();
            }
            Apply(o, e, pkg, o.name);
            return o;
        }

        static float F(string s) => float.Parse(s, CultureInfo.InvariantCulture);
        static void Apply(GObject o, XmlElement e, UIPackage pkg, string keepName)
        {
            foreach (XmlAttribute a in e.Attributes)
            {
                string v = a.Value;
                switch (a.Name)
                {
                    case "name": if (keepName != null) o.name = v; break;
                    case "x": o.x = F(v); break;
                    case "y": o.y = F(v); break;
                    case "width": o.width = F(v); break;
                    case "height": o.height = F(v); break;
                    case "touchable": o.touchable = v == "true"; break;
                    case "text": case "title": o.text = v; break;
                    case "mode": if (o is GButton mb) mb.mode = Enum.Parse<ButtonMode>(v, true); break;
                    case "min": if (o is GProgressBar p1) p1.min = F(v); break;
                    case "max": if (o is GProgressBar p2) p2.max = F(v); break;
                    case "value": if (o is GProgressBar p3) p3.value = F(v); break;
                    case "item":
                        if (o is GList l) l.defaultItem = "ui://" + (e.HasAttribute("pkg") && !e.HasAttribute("src") ? e.GetAttribute("pkg") : pkg.name) + "/" + v;
                        break;
                }
            }
        }
    }

    public class DragDropManager
    {
        static DragDropManager _inst;
        public static DragDropManager inst => _inst ??= new DragDropManager();
        public bool dragging { get; private set; }
        public object sourceData { get; private set; }
        public void StartDrag(GObject source, string icon, object sourceData)
        {
            // Only records the data in this stub; FairyGUI's StartDrag also shows a loader with
            // the icon that follows the touch until the drop.
            this.sourceData = sourceData; dragging = true;
        }
        public void Cancel() { dragging = false; sourceData = null; }
        // Stand-in only: ends the drag over target; the nearest of target and its parents that listens
        // to onDrop gets it with context.data = the drag's data. False when no drag or no listener.
        public bool DropOn(GObject target)
        {
            if (!dragging) return false;
            var data = sourceData;
            Cancel();
            for (var o = target; o != null; o = o.parent)
                if (o.hasEventListeners("onDrop")) { o.onDrop.Call(data); return true; }
            return false;
        }
    }
}
