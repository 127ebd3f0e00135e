/*
 * Death: stops navigation if an agent is present, tints the body gray and plays the death
 * animation. After a one-shot timer of 2, it has the avatar manager remove the object. It does not
 * call plugEndcall.
 */
using UnityEngine;
using UnityEngine.AI;

//死亡
public class DeadPlug : BasePlug
{
    public DeadPlug(CAvatarMgr avatarMgr) : base(avatarMgr)
    {
    }

    public override void initPlug()
    {
        base.initPlug();
        key = PlugType.DEAD;
    }

    public override void start(object args = null)
    {
        if (navMeshAgent != null)
        {
            navMeshAgent.enabled = false;
        }

        // The gray tint makes the dead avatar look different from living units until it is
        // removed.
        bodyRender.material.color = Color.gray;
        playAni(AniName.DEADTH);

        App.ins.utlMgr.timerUtl.regist(2, 1, timerHandler, false);
    }

    private void timerHandler(TimerVO value)
    {
        selfAvatarMgr.removeObj();
    }

    public override void clear()
    {
        base.clear();
        App.ins.utlMgr.timerUtl.unRegist(timerHandler);
    }
}
