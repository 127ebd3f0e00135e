// Stand-in for FairyGUI's widgets: GTextField, GTextInput, GButton, GLoader, GImage, GGraph,
// GGroup, GList (with GObjectPool), GSlider, GProgressBar and MovieClip.
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

namespace FairyGUI
{
    /// <summary>
    /// FairyGUI also has a Check mode, which this stub's enum lacks.
    /// </summary>
    public enum ButtonMode { Common, Radio }
    public enum FillType { Scale }
    public enum AlignType { Center }
    public enum VertAlignType { Middle }
    public delegate void ListItemRenderer(int index, GObject item);

    public class GTextField : GObject
    {
        string _text = "";
        public override string text { get => _text; set => _text = value ?? ""; }
    }

    public class GTextInput : GTextField
    {
        public EventListener onChanged => L("onChanged");
    }

    public class GImage : GObject { }

    public class GGraph : GObject
    {
        public Color color = Color.white;
        /// <summary>
        /// Does nothing in this stub; FairyGUI's SetNativeObject puts the display object inside the
        /// graph so it is shown.
        /// </summary>
        public void SetNativeObject(DisplayObject obj) { }
    }

    public class GGroup : GObject { }

    public class GLoader : GObject
    {
        /// <summary>
        /// A plain field in this stub; setting url on FairyGUI's GLoader loads the picture or clip
        /// it names.
        /// </summary>
        public string url;
        public FillType fill;
        public AlignType align;
        public VertAlignType verticalAlign;
        MovieClip _mc;
        public MovieClip movieClip => _mc ??= new MovieClip();
        public override string icon { get => url; set => url = value; }
    }

    // A placeholder clip has no frames: each loop lasts loopTime seconds of game time;
    // after `times` loops (0 = endless) it stops and fires onPlayEnd.
    public class MovieClip : DisplayObject
    {
        public static float loopTime = 1f;
        bool _playing = true;
        int times;
        Tweener run;
        public EventListener onPlayEnd => L("onPlayEnd");
        public bool playing { set { _playing = value; Restart(); } }
        /// <summary>
        /// start, end and endAt are ignored in this stub; FairyGUI plays frames from start to end
        /// and stops on endAt.
        /// </summary>
        public void SetPlaySettings(int start, int end, int times, int endAt) { this.times = times; Restart(); }
        void Restart()
        {
            run?.Kill();
            run = null;
            if (!_playing || times <= 0) return;
            run = Tweener.Create(loopTime * times, t => { }).OnComplete(() => { run = null; _playing = false; onPlayEnd.Call(); });
        }
    }

    public class GButton : GComponent
    {
        string _title = "", _icon;
        bool _selected;
        public ButtonMode mode;
        public bool changeStateOnClick = true;
        public Controller relatedController { get; internal set; }
        public int relatedPageIndex;
        public string title { get => _title; set { _title = value ?? ""; var t = GetChild("title"); if (t != null) t.text = _title; } }
        public override string text { get => title; set => title = value; }
        public override string icon { get => _icon; set { _icon = value; var i = GetChild("icon"); if (i != null) i.icon = value; } }
        internal override void AfterChildren() { var t = GetChild("title"); if (t != null && _title == "") _title = t.text ?? ""; else title = _title; if (_icon != null) icon = _icon; }
        public bool selected
        {
            get => _selected;
            set
            {
                // Any mode stores the value here and can move the controller, unlike FairyGUI,
                // where a Common-mode button ignores this setter.
                if (_selected == value) return;
                _selected = value;
                if (relatedController == null) return;
                if (value) relatedController.selectedIndex = relatedPageIndex;
            }
        }
        internal void SyncWithController() { _selected = relatedController.selectedIndex == relatedPageIndex; }
        internal void ToggleByClick()
        {
            if (!changeStateOnClick || mode == ButtonMode.Common) return;
            if (!selected) selected = true;
        }
    }

    public class GProgressBar : GComponent
    {
        public double min, max = 100;
        public double value;
    }

    public class GSlider : GProgressBar
    {
        public EventListener onChanged => L("onChanged");
    }

    public class GObjectPool
    {
        readonly Dictionary<string, Queue<GObject>> pool = new Dictionary<string, Queue<GObject>>();
        public GObject GetObject(string url)
        {
            if (pool.TryGetValue(url, out var q) && q.Count > 0) return q.Dequeue();
            return UIPackage.CreateObjectFromURL(url);
        }
        public void ReturnObject(GObject obj)
        {
            var url = obj.resourceURL;
            if (url == null) { obj.Dispose(); return; }
            if (!pool.TryGetValue(url, out var q)) pool[url] = q = new Queue<GObject>();
            q.Enqueue(obj);
        }
        public void Clear()
        {
            foreach (var q in pool.Values) foreach (var o in q) o.Dispose();
            pool.Clear();
        }
    }

    // Every item is a child (a virtual list is built in full as well).
    public class GList : GComponent
    {
        public string defaultItem;
        public ListItemRenderer itemRenderer;
        public readonly GObjectPool itemPool = new GObjectPool();
        int _selectedIndex = -1;
        public EventListener onClickItem => L("onClickItem");
        public void SetVirtual() { }
        public GObject AddItemFromPool(string url = null) => AddChild(GetFromPool(url));
        public GObject GetFromPool(string url)
        {
            url ??= defaultItem ?? throw new InvalidOperationException("GList '" + name + "' has no defaultItem");
            var o = itemPool.GetObject(url) ?? throw new InvalidOperationException("GList '" + name + "': no item " + url);
            o.visible = true;
            return o;
        }
        public void RemoveChildToPool(GObject child) { RemoveChild(child); itemPool.ReturnObject(child); }
        public void RemoveChildrenToPool(int begin = 0, int end = -1)
        {
            if (end < 0 || end >= numChildren) end = numChildren - 1;
            for (int i = begin; i <= end; i++) RemoveChildToPool(GetChildAt(begin));
        }
        public int numItems
        {
            get => numChildren;
            set
            {
                if (value > numChildren) for (int i = numChildren; i < value; i++) AddItemFromPool();
                else RemoveChildrenToPool(value);
                if (_selectedIndex >= value) _selectedIndex = -1;
                if (itemRenderer != null) for (int i = 0; i < value; i++) itemRenderer(i, GetChildAt(i));
            }
        }
        public int selectedIndex
        {
            set
            {
                _selectedIndex = value;
                for (int i = 0; i < numChildren; i++) if (GetChildAt(i) is GButton b) b.selected = i == value;
            }
        }
        internal void ClickItem(GObject item)
        {
            selectedIndex = GetChildIndex(item);
            onClickItem.Invoke(new EventContext { data = item });
        }
    }
}
