/*
 * Virtual joystick where a touch in goTouchArena captures that touch id. Stage-wide move events
 * then rotate the thumb toward the finger and move btnTouch with the drag, kept within radius of
 * imgTouch's centre. Each move reports the angle through onMove and writes it and isRunning true
 * into joyStickData. Releasing the same touch tweens the button back, fires onEnd and clears
 * isRunning. Only one touch is tracked at a time.
 */
using FairyGUI;
using DG.Tweening;
using UnityEngine;

public class Joystick : CModule
{
    public GTextField txtInfo;
    public GObject goTouchArena;
    public GButton btnTouch;
    public GImage imgTouch;

    private GObject thumb;
    private EventDispatcher dispatcher;
    private Vector2 centerPoint ;
    private Vector2 lastPoint;
    /// <summary>
    /// Id of the finger driving the stick; -1 means idle, and onTouchDown ignores new touches while
    /// it is not -1.
    /// </summary>
    private int touchId;
    private Tween tween;

    public Joystick()
    {
       
    }

    public EventListener onMove
    {
        get;
        private set;
    }

    public EventListener onEnd
    {
        get;
        private set;
    }

    public int radius
    {
        get;
        set;
    }

    public override void ConstructFromXML(FairyGUI.Utils.XML xml)
    {
        base.ConstructFromXML(xml);

        touchId = -1;
        radius = 150;

        btnTouch.changeStateOnClick = false;
        thumb = btnTouch.GetChild("thumb");

        onMove = new EventListener(this, "onMove");
        onEnd = new EventListener(this, "onEnd");

        dispatcher = new EventDispatcher();

        if(App.ins.isRelease)
        {
            txtInfo.visible = false;
        }

        goTouchArena.onTouchBegin.Add(onTouchDown);
    }

    void onTouchDown(EventContext context)
    {
        if (touchId == -1)
        {
            InputEvent inputEvent = (InputEvent)context.data;
            touchId = inputEvent.touchId;

            if (tween != null)
            {
                // Kill(false) stops the return tween without completing it, so its OnComplete does
                // not run.
                tween.Kill(false);
                tween = null;
            }

            //center point of the drag area
            centerPoint = new Vector2(imgTouch.x + imgTouch.width / 2, imgTouch.y + imgTouch.height / 2);
            centerPoint = LocalToGlobal(centerPoint);//从本地坐标转换到全局坐标
            btnTouch.selected = true;

            // Handles the press point at once so the button jumps to the finger before any move
            // event.
            OnTouchMove(context);

            //Listen on the stage so when we are out of button's area, it's still working.
            Stage.inst.onTouchMove.Add(OnTouchMove);
            Stage.inst.onTouchEnd.Add(OnTouchUp);
        }
    }

    private void OnTouchMove(EventContext context)
    {
        InputEvent inputEvent = (InputEvent)context.data;
        if (touchId != -1 && inputEvent.touchId == touchId)
        {
            float deltaX = inputEvent.x - centerPoint.x;
            float deltaY = inputEvent.y - centerPoint.y;

            //角度计算
            float radian = Mathf.Atan2(deltaY, deltaX);
            // With y growing downward, adding 90 makes up 0, right 90, down 180 and left 270, so
            // values run from just above -90 to 270.
            float degree = radian * 180 / Mathf.PI;//从弧度转换成角度
            degree += 90 ;
            thumb.rotation = degree;

            float edgeX = radius * Mathf.Cos(radian);
            float edgeY = radius * Mathf.Sin(radian);

            // Beyond radius the offset is replaced by the point on the circle in the same
            // direction; with radius 150, a drag of (300, 0) places the button 150 right of
            // centre.
            if (Vector2.Distance(new Vector2(deltaX, deltaY), new Vector2(0, 0)) > radius)
            {
                deltaX = edgeX;
                deltaY = edgeY;
            }

            //button的位置随着摇杆的位置变化而变化
            Vector2 pt = new Vector2(deltaX + centerPoint.x, deltaY + centerPoint.y);
            pt = GlobalToLocal(pt);//从全局坐标转换到本地坐标
            btnTouch.x = pt.x - btnTouch.width / 2;
            btnTouch.y = pt.y - btnTouch.height / 2;

            onMove.Call(degree);

            App.ins.dataMgr.joyStickData.degree = degree;
            App.ins.dataMgr.joyStickData.isRunning = true;

            txtInfo.text = degree.ToString();
        }
    }

    private void OnTouchUp(EventContext context)
    {
        InputEvent inputEvent = (InputEvent)context.data;
        if (touchId != -1 && inputEvent.touchId == touchId)
        {
            touchId = -1;
            // Flips the thumb to point the opposite way while the button slides back.
            thumb.rotation = thumb.rotation + 180;//180度

            imgTouch.visible = false;
            //tween back
            tween = btnTouch.TweenMove(new Vector2(imgTouch.x + imgTouch.width / 2 - btnTouch.width / 2, imgTouch.y + imgTouch.height / 2 - btnTouch.height / 2), 0.3f).OnComplete(() =>
            {
                tween = null;
                btnTouch.selected = false;//切换状态
                thumb.rotation = 0;
                imgTouch.visible = true;
            });

            Stage.inst.onTouchMove.Remove(OnTouchMove);
            Stage.inst.onTouchEnd.Remove(OnTouchUp);

            onEnd.Call();
            App.ins.dataMgr.joyStickData.isRunning = false;
        }
    }
}
