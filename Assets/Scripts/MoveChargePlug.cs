/*
 * Charge movement: plays run, turns on navigation and heads for the target's current position,
 * then re-checks on a repeating SysDef.TIMER_GAP timer. Each tick ends the plug if the target is
 * dead or the avatar is within 0.8 of the last destination. Otherwise it faces the target and
 * re-targets once the target has moved more than 0.5 from that destination. Agent speed comes from
 * the target's data.
 */
using UnityEngine;
using UnityEngine.AI;

public class MoveChargePlug : BasePlug
{
    private CAvatarMgr targetMgr;
    private Vector3 endPoint;

    public MoveChargePlug(CAvatarMgr avatarMgr) : base(avatarMgr)
    {
    }

    public override void initPlug()
    {
        base.initPlug();
        key = PlugType.MOVE;
    }

    public override void start(object args)
    {
        targetMgr = (CAvatarMgr)args;
      
        playAni(AniName.RUN);
        navMeshAgent.enabled = true;
        endPoint = targetMgr.selfTransform.position;
        navMeshAgent.speed = targetMgr.cAvatarData.speed;
        this.navMeshAgent.SetDestination(endPoint);
        App.ins.utlMgr.timerUtl.regist(SysDef.TIMER_GAP, -1, timerHandler, false);
    }

    private void timerHandler(TimerVO value)
    {
        
        // The alive check comes first because the later steps read the target's transform.
        if (!targetIsAlive(targetMgr))
        {
            plugEndcall();
            return;
        }
        if (isMoveEnd(endPoint, 0.8f))
        {
            plugEndcall();
            return;
        }

        selfTransform.LookAt(targetMgr.selfTransform);
        float dis = App.ins.utlMgr.commonUtl.distanceV2(endPoint, targetMgr.selfTransform.position);
        // A target 0.6 from the stored endPoint triggers a new path. At 0.4 the old path is kept,
        // so SetDestination is not called on every tick.
        if (dis > 0.5f)
        {
            navMeshAgent.enabled = true;
            this.navMeshAgent.speed = targetMgr.cAvatarData.speed;
            endPoint = targetMgr.selfTransform.position;
            this.navMeshAgent.SetDestination(endPoint);
        }
        
    }


    public override void clear()
    {
        base.clear();
        if (navMeshAgent)
        {
            this.navMeshAgent.speed = targetMgr.cAvatarData.speed;
            this.navMeshAgent.stoppingDistance = 0;
        }

        // Unregistering stops the repeating ticks, which would otherwise continue until an end
        // condition.
        App.ins.utlMgr.timerUtl.unRegist(timerHandler);
    }
}
