/*
 * Holds the joystick's running flag and its direction angle in public fields.
 */
using UnityEngine;

public class JoyStickData : BaseData
{
    public bool isRunning;
    public float degree;
    public JoyStickData()
    {
    }
}
