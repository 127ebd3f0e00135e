// Stand-in for FairyGUI's object tree: GObject, GComponent, GRoot and Controller.
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

namespace FairyGUI
{
    public class GObject : EventDispatcher
    {
        public string name = "";
        public float x, y, width, height, rotation;
        public bool visible = true, touchable = true, grayed, draggable;
        public float alpha = 1;
        public GGroup group;
        public GComponent parent { get; internal set; }
        public PackageItem packageItem { get; internal set; }
        public string resourceURL => packageItem?.url;
        public bool isDisposed { get; private set; }
        DisplayObject _display;
        public DisplayObject displayObject => _display ??= CreateDisplayObject();
        protected virtual DisplayObject CreateDisplayObject() => new DisplayObject { goName = name };

        public EventListener onClick => L("onClick");
        public EventListener onTouchBegin => L("onTouchBegin");
        public EventListener onDragStart => L("onDragStart");
        public EventListener onDrop => L("onDrop");

        /// <summary>
        /// Write-only in this stub; FairyGUI's enabled can also be read, as not grayed and
        /// touchable.
        /// </summary>
        public bool enabled { set { grayed = !value; touchable = value; } }
        public virtual string text { get => null; set { } }
        public virtual string icon { get => null; set { } }

        public GRoot root { get { GObject o = this; while (o.parent != null) o = o.parent; return o as GRoot; } }
        public bool onStage => root != null && root == GRoot.inst;
        // Shown: attached under GRoot with itself, its groups and all parents visible.
        public bool shown { get { for (GObject o = this; o != null; o = o.parent) if (!o.visible || (o.group != null && !o.group.shown)) return false; return onStage; } }
        public bool touchableInTree { get { for (GObject o = this; o != null; o = o.parent) if (!o.touchable) return false; return true; } }

        /// <summary>
        /// Only adds x and y up the parents in this stub; FairyGUI's LocalToGlobal also applies
        /// scale, rotation and pivot and gives stage coordinates.
        /// </summary>
        public Vector2 LocalToGlobal(Vector2 pt) { for (GObject o = this; o != null && !(o is GRoot); o = o.parent) { pt.x += o.x; pt.y += o.y; } return pt; }
        public Vector2 GlobalToLocal(Vector2 pt) { var o = LocalToGlobal(Vector2.zero); return new Vector2(pt.x - o.x, pt.y - o.y); }

        public GTextField asTextField => this as GTextField;
        public GImage asImage => this as GImage;
        public GGraph asGraph => this as GGraph;

        public Tweener TweenFade(float end, float duration) { float s = alpha; return Tweener.Create(duration, t => alpha = s + (end - s) * t).SetTarget(this); }
        public Tweener TweenMove(Vector2 end, float duration) { float sx = x, sy = y; return Tweener.Create(duration, t => { x = sx + (end.x - sx) * t; y = sy + (end.y - sy) * t; }).SetTarget(this); }
        public Tweener TweenMoveY(float end, float duration) { float s = y; return Tweener.Create(duration, t => y = s + (end - s) * t).SetTarget(this); }

        public virtual void Dispose()
        {
            if (isDisposed) return;
            isDisposed = true;
            parent?.RemoveChild(this);
            DOTween.Kill(this);
            if (_display != null && _display.hasGameObject) UnityEngine.Object.Destroy(_display.gameObject);
        }

        // Stand-in only: a user's click on this object. A radio button toggles (and sets its
        // controller page); onClick bubbles up the parents; reaching a list item also fires the list's onClickItem.
        public void SimulateClick()
        {
            if (this is GButton b) b.ToggleByClick();
            var ctx = new EventContext();
            for (GObject o = this; o != null; o = o.parent)
            {
                o.L("onClick").Invoke(ctx);
                if (o.parent is GList list) list.ClickItem(o);
            }
        }
    }

    public class GComponent : GObject
    {
        internal readonly List<GObject> children = new List<GObject>();
        internal readonly List<Controller> controllers = new List<Controller>();
        public bool fairyBatching;
        public int numChildren => children.Count;

        public GObject AddChild(GObject child) => AddChildAt(child, child.parent == this ? children.Count - 1 : children.Count);
        public virtual GObject AddChildAt(GObject child, int index)
        {
            if (child.parent == this) { children.Remove(child); children.Insert(Math.Min(index, children.Count), child); return child; }
            child.parent?.RemoveChild(child);
            children.Insert(index, child);
            child.parent = this;
            return child;
        }
        public GObject RemoveChild(GObject child, bool dispose = false)
        {
            int i = children.IndexOf(child);
            return i < 0 ? child : RemoveChildAt(i, dispose);
        }
        public GObject RemoveChildAt(int index, bool dispose = false)
        {
            var c = children[index];
            children.RemoveAt(index);
            c.parent = null;
            if (dispose) c.Dispose();
            return c;
        }
        public void RemoveChildren(int begin, int end, bool dispose)
        {
            if (end < 0 || end >= children.Count) end = children.Count - 1;
            for (int i = begin; i <= end; i++) RemoveChildAt(begin, dispose);
        }
        public GObject GetChild(string name) => children.Find(c => c.name == name);
        public GObject GetChildAt(int index) => children[index];
        public int GetChildIndex(GObject child) => children.IndexOf(child);
        public Controller GetController(string name) => controllers.Find(c => c.name == name);
        public IList<Controller> Controllers => controllers;
        internal void AddController(Controller c) { controllers.Add(c); }

        // Builds the children from the package item's view, then ConstructFromXML with the item's node.
        public virtual void ConstructFromResource()
        {
            if (packageItem == null) return;
            UIPackage.BuildChildren(this, packageItem.owner, packageItem.xml);
            ConstructFromXML(new Utils.XML());
        }
        public virtual void ConstructFromXML(Utils.XML xml) { }
        internal virtual void AfterChildren() { }

        public override void Dispose()
        {
            if (isDisposed) return;
            for (int i = children.Count - 1; i >= 0; i--) children[i].Dispose();
            base.Dispose();
        }
    }

    public class GRoot : GComponent
    {
        static GRoot _inst;
        public static GRoot inst => _inst ??= new GRoot();
        /// <summary>
        /// A fixed 1280 by 760 in this stub; FairyGUI's GRoot takes the screen size divided by the
        /// content scale factor.
        /// </summary>
        GRoot() { name = "GRoot"; width = 1280; height = 760; }
        public void SetContentScaleFactor(int designResolutionX, int designResolutionY, UIContentScaler.ScreenMatchMode mode)
        {
            // Sets the root to exactly the design size and ignores mode; FairyGUI derives a scale
            // factor from the screen, so the root's other side can differ from the design size.
            width = designResolutionX; height = designResolutionY;
        }
    }

    public class Controller : EventDispatcher
    {
        public string name;
        internal readonly List<string> pages = new List<string>();
        internal readonly List<GButton> buttons = new List<GButton>();
        int _index;
        public EventListener onChanged => L("onChanged");
        public int pageCount => pages.Count;
        public int selectedIndex
        {
            get => _index;
            set { if (_index != value) { SetSelectedIndex(value); onChanged.Call(); } }
        }
        public void SetSelectedIndex(int value)
        {
            if (value < -1 || value >= pages.Count) throw new IndexOutOfRangeException("Controller " + name + ": index " + value);
            _index = value;
            foreach (var b in buttons) b.SyncWithController();
        }
        /// <summary>
        /// Read-only in this stub; FairyGUI's selectedPage can also be set by page name.
        /// </summary>
        public string selectedPage
        {
            get => _index >= 0 && _index < pages.Count ? pages[_index] : null;
        }
    }
}
