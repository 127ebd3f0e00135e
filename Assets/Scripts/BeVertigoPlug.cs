/*
 * Stun state: stops navigation, shows idle and tints the body blue. After a one-shot timer of the
 * given length it turns the body white and reports completion.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.AI;

//眩晕效果
public class BeVertigoPlug : BasePlug
{


    public BeVertigoPlug(CAvatarMgr avatarMgr) : base(avatarMgr)
    {
    }

    public override void initPlug()
    {
        base.initPlug();
        key = PlugType.HIT;
    }

    public override void start(object args)
    {
            navMeshAgent.enabled = false;
            playAni(AniName.IDLE);
            // Parsing args.ToString() accepts an int, a float or a numeric string alike.
            float time =float.Parse( args.ToString());
            bodyRender.material.color=Color.blue;
            App.ins.utlMgr.timerUtl.regist(time,1,timerHandler,false);
    }

    private void timerHandler(TimerVO value)
    {
        bodyRender.material.color=Color.white;
        plugEndcall();
    }

    public override void clear()
    {
        base.clear();
        // Removing the timer stops a cleared plug from recoloring the body or reporting completion
        // later.
        App.ins.utlMgr.timerUtl.unRegist(timerHandler);
    }
}
