/*
 * Hit reaction: tints the body red and subtracts the report's damage from hp, flooring it at 0 and
 * hiding the title bar at zero. It refreshes the hit UI, spawns a Boom effect for artillery
 * attackers or a Hit effect otherwise, and restores white after 0.1 through a one-shot timer.
 * start does not call plugEndcall.
 */
using UnityEngine;
using UnityEngine.AI;

public class BeHitPlug : BasePlug
{
    public BeHitPlug(CAvatarMgr avatarMgr) : base(avatarMgr)
    {
    }

    public override void initPlug()
    {
        base.initPlug();
        key = PlugType.HIT;
    }

    public override void start(object args = null)
    {
        base.start(null);

        changeBodyColor(Color.red);
        updateUIShow((ReportVo) args);
    }

    private void colorChangeComplete(TimerVO value)
    {
        changeBodyColor(Color.white);
    }


    private void updateUIShow(ReportVo reportVo)
    {
        // Example: hp 30 hit for 50 gives -20, which is clamped to 0.
        selfAvatarMgr.cAvatarData.hp -= reportVo.hit;
        if (selfAvatarMgr.cAvatarData.hp <= 0)
        {
            selfAvatarMgr.cAvatarData.hp = 0;
            selfAvatarMgr.c2dUI.hideTitleBar();
        }

        selfAvatarMgr.c2dUI.updateHitUI();
        if (reportVo.attMgr.cAvatarData.armyType == ArmyType.ARTILLERY)
        {
            App.ins.utlMgr.skillUtl.getSKill("Boom", selfTransform, new Vector3(0, 1, 0), 1f);
        }
        else
        {
            App.ins.utlMgr.skillUtl.getSKill("Hit", selfTransform, new Vector3(0, 1, 0), 1f);
        }

        App.ins.utlMgr.timerUtl.regist(0.1f, 1, colorChangeComplete, false);
    }

    public override void clear()
    {
        // This runs before base.clear because base.clear nulls bodyRender, after which
        // changeBodyColor does nothing. Unregistering the timer stops a late recolor.
        changeBodyColor(Color.white);
        App.ins.utlMgr.timerUtl.unRegist(colorChangeComplete);
        base.clear();
    }
}
