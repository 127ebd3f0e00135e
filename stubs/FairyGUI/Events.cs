// Stand-in for FairyGUI's event system (EventDispatcher, EventListener, EventContext, InputEvent),
// display objects (DisplayObject, Container, Stage, GoWrapper), UIContentScaler, UIConfig and UIPanel.
using System.Collections.Generic;
using UnityEngine;

namespace FairyGUI
{
    public delegate void EventCallback0();
    public delegate void EventCallback1(EventContext context);

    public class InputEvent
    {
        public float x, y;
        public int touchId;
    }

    public class EventContext
    {
        public EventDispatcher sender { get; internal set; }
        public object data;
        internal bool prevented;
        public void PreventDefault() { prevented = true; }
    }

    public class EventListener
    {
        EventCallback1 cb1;
        EventCallback0 cb0;
        public EventDispatcher owner { get; }
        /// <summary>
        /// The type is not kept in this stub; FairyGUI's EventListener exposes it as its type.
        /// </summary>
        public EventListener(EventDispatcher owner, string type) { this.owner = owner; }
        public bool isEmpty => cb1 == null && cb0 == null;
        public void Add(EventCallback1 c) { cb1 -= c; cb1 += c; }
        public void Add(EventCallback0 c) { cb0 -= c; cb0 += c; }
        public void Remove(EventCallback1 c) { cb1 -= c; }
        public void Remove(EventCallback0 c) { cb0 -= c; }
        public void Clear() { cb1 = null; cb0 = null; }
        public bool Call() => Call(null);
        public bool Call(object data) => Invoke(new EventContext { data = data });
        internal bool Invoke(EventContext ctx)
        {
            ctx.sender = owner;
            cb1?.Invoke(ctx);
            cb0?.Invoke();
            return ctx.prevented;
        }
    }

    public class EventDispatcher
    {
        Dictionary<string, EventListener> listeners;
        protected EventListener L(string type)
        {
            listeners ??= new Dictionary<string, EventListener>();
            if (!listeners.TryGetValue(type, out var l)) listeners[type] = l = new EventListener(this, type);
            return l;
        }
        public bool hasEventListeners(string type) => listeners != null && listeners.TryGetValue(type, out var l) && !l.isEmpty;
    }

    public class DisplayObject : EventDispatcher
    {
        GameObject go;
        internal string goName = "DisplayObject";
        public DisplayObject() { }
        public DisplayObject(GameObject gameObject) { go = gameObject; }
        public GameObject gameObject => go ??= new GameObject(goName);
        internal bool hasGameObject => go != null;
    }

    public class Container : DisplayObject
    {
        public RenderMode renderMode;
        public Container(GameObject gameObject) : base(gameObject) { }
    }

    public class GoWrapper : DisplayObject
    {
        /// <summary>
        /// The given object is ignored in this stub, while FairyGUI's GoWrapper wraps it so it is
        /// drawn inside the UI.
        /// </summary>
        public GoWrapper(GameObject go) { }
    }

    public class Stage : Container
    {
        static Stage _inst;
        public static Stage inst => _inst ??= new Stage();
        Stage() : base(new GameObject("Stage")) { gameObject.AddComponent<UIContentScaler>(); }
        public EventListener onTouchMove => L("onTouchMove");
        public EventListener onTouchEnd => L("onTouchEnd");
    }

    public class UIContentScaler : MonoBehaviour
    {
        public enum ScreenMatchMode { MatchWidth }
        public ScreenMatchMode screenMatchMode;
    }

    public static class UIConfig
    {
        public static string defaultFont = "";
        public static AudioClip buttonSound;
    }

    // A UI made from a package item and held by a GameObject (used for world-space bars):
    // the ui's game object, named after the component, becomes a child of the panel's object.
    public class UIPanel : MonoBehaviour
    {
        public string packageName, componentName;
        Container _container;
        public Container container => _container ??= new Container(gameObject);
        public GComponent ui { get; private set; }
        /// <summary>
        /// Does nothing in this stub; FairyGUI's UIPanel applies the sorting order to the panel.
        /// </summary>
        public void SetSortingOrder(int value, bool apply) { }
        public void CreateUI()
        {
            if (ui != null) return;
            ui = (GComponent)UIPackage.CreateObject(packageName, componentName);
            var go = ui.displayObject.gameObject;
            go.name = componentName;
            go.transform.SetParent(transform);
        }
    }
}
