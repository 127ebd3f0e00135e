/*
 * Unity startup script that caps the frame rate at 60 and quits on Escape. It wires a
 * JoystickModule over the panel's UI so the angle shows in text field n9 while dragging and clears
 * on release.
 */
using UnityEngine;
using FairyGUI;

public class JoystickMain : MonoBehaviour
{
    private GComponent _mainView;
    private GTextField _text;
    private JoystickModule _joystick;

    public JoystickMain()
    {

    }

    private void Start()
    {
        Application.targetFrameRate = 60;

        Stage.inst.onKeyDown.Add(OnKeyDown);

        _mainView = GetComponent<UIPanel>().ui;
        _text = _mainView.GetChild("n9").asTextField; //just for debug
        _joystick = new JoystickModule(_mainView);
        _joystick.onMove.Add(__joystickMove);
        _joystick.onEnd.Add(__joystickEnd);
    }

    void __joystickMove(EventContext context)
    {
        // The cast requires the move event's data to be a boxed float.
        float degree = (float)context.data;
        _text.text = "" + degree;
    }

    void __joystickEnd()
    {
        _text.text = "";
    }

    void OnKeyDown(EventContext context)
    {
        if (context.inputEvent.keyCode == KeyCode.Escape)
            Application.Quit();
    }
}
