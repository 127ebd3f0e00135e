/*
 * Normal attack: stops the attacker's navigation and shows idle. Only if the target is still alive
 * does it play a random attack animation and effect toward it. Completion is reported in the same
 * call, so the whole attack takes one step.
 */
using UnityEngine;
using UnityEngine.AI;

//普通攻击
public class AttackPlug : BasePlug
{
    private CAvatarMgr targetMgr;

    public AttackPlug(CAvatarMgr avatarMgr) : base(avatarMgr)
    {
    }

    public override void initPlug()
    {
        base.initPlug();
        key = PlugType.ATTACK;
    }

    public override void start(object args)
    {
        targetMgr = (CAvatarMgr)args;
        stopNavMeshAgent();
        playAni(AniName.IDLE);

        if (targetIsAlive(targetMgr))
        {
            playAttEffect(selfAvatarMgr, targetMgr, AttType.NORMAL);
        }

        plugEndcall();
    }



    public override void clear()
    {
        base.clear();
    }
}
