/*
 * Creates onMove and onEnd listeners and, at construction, records the centre of the given
 * joystick's imgTouch in its local coordinates; radius stays 0 until set.
 */
using UnityEngine;
using FairyGUI;

public class JoystickControl : EventDispatcher
{
    private Vector2 centerPoint;

    public JoystickControl(Joystick mainView)
    {
        onMove = new EventListener(this, "onMove");
        onEnd = new EventListener(this, "onEnd");
        centerPoint = new Vector2(mainView.imgTouch.x + mainView.imgTouch.width / 2, mainView.imgTouch.y + mainView.imgTouch.height / 2);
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
}
