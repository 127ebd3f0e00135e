/*
 * Holds the accumulated game time. It starts at 1 and grows by SysDef.TIMER_GAP on every call to
 * enterTime.
 */
using UnityEngine;

public class SystemData : BaseData
{
    public float gameTime = 1;
    public SystemData()
    {
    }

    public void enterTime()
    {
        // TimerData's fast handler calls this once per tick.
        gameTime += SysDef.TIMER_GAP;
    }
}
