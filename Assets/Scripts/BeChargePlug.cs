/*
 * Knock-back from a charge. start takes an object array holding a push direction and a report,
 * disables navigation, and registers a timer with 10 repeats at SysDef.TIMER_GAP that slides the
 * avatar along the direction. When the timer's repeat value reaches 0, the plug reports completion
 * and then applies the hit through the avatar manager.
 */
using UnityEngine;
using UnityEngine.AI;

//冲锋状态下被击飞
public class BeChargePlug : BasePlug
{

    private Vector3 direction;
    private ReportVo reportVo;

    public BeChargePlug(CAvatarMgr avatarMgr) : base(avatarMgr)
    {
    }

    public override void initPlug()
    {
        base.initPlug();
        key = PlugType.HIT;
    }

    public override void start(object args)
    {
        object[] myArgs = (object[])args;
        direction =(Vector3) myArgs[0];
        reportVo = (ReportVo) myArgs[1];
        navMeshAgent.enabled = false;

     
        App.ins.utlMgr.timerUtl.regist(SysDef.TIMER_GAP, 10, timerHandler, false);
    }

    private void timerHandler(TimerVO value)
    {
        // The step is the direction divided by (10 minus value.repeat). At repeat 0 the step is
        // direction/10.
        selfTransform.Translate(direction/(10-value.repeat));
        if (value.repeat == 0)
        {
            plugEndcall();
            selfAvatarMgr.beHit(reportVo);
            return;
        }
    }

    public override void clear()
    {
        base.clear();
        App.ins.utlMgr.timerUtl.unRegist(timerHandler);
    }
}
