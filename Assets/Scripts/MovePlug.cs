/*
 * Moves the avatar to a point with navigation at its own speed, playing run and re-checking every
 * 0.2 on a repeating timer. A start with the same point as the previous one reports completion at
 * once. Each tick re-sends the destination while more than 0.3 away. Once within 0.3, the plug
 * ends only if that distance is also within the avatar's attack range.
 */
using UnityEngine;
using UnityEngine.AI;

public class MovePlug : BasePlug
{
    // No destination yet, so a first move to any point (the origin too) starts.
    private Vector3 endPoint = Vector3.positiveInfinity;

    public MovePlug(CAvatarMgr avatarMgr) : base(avatarMgr)
    {
    }

    public override void initPlug()
    {
        base.initPlug();
        key = PlugType.MOVE;
    }

    public override void start(object args)
    {
        // clear does not reset endPoint, so repeating the last destination ends immediately
        // without moving.
        if (endPoint == (Vector3)args)
        {
            plugEndcall();
            return;
        }
        endPoint = (Vector3)args;
        startNavMeshAgent(endPoint, selfAvatarMgr.cAvatarData.speed);
       
        playAni(AniName.RUN);
        
        App.ins.utlMgr.timerUtl.regist(0.2f, -1, timerHandler, false);
    }

    private void timerHandler(TimerVO value)
    {
        float dis = App.ins.utlMgr.commonUtl.distanceV2(endPoint, selfTransform.position);

        // With attRange 1.5, a distance of 0.2 ends the plug, while 0.5 re-sends the destination.
        if (dis > 0.3f)
        {
            startNavMeshAgent(endPoint, selfAvatarMgr.cAvatarData.speed);
        }
        else if(dis<=selfAvatarData.attRange)
        {
            plugEndcall();
        }
    }


    public override void clear()
    {
        base.clear();
        App.ins.utlMgr.timerUtl.unRegist(timerHandler);
    }
}
