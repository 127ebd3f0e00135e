/*
 * Moves the avatar to a given point at a given speed under the MOVE key. If it is already within
 * 0.3, it copies the team leader's rotation and reports completion without changing animation.
 * Otherwise it runs there with navigation, re-checking every 0.5 on a repeating timer until within
 * 0.3, then matches the leader's facing and ends.
 */
using UnityEngine;
using UnityEngine.AI;

public class MoveToPlug : BasePlug
{
    private Vector3 endPoint;

    float speed;

    public MoveToPlug(CAvatarMgr avatarMgr) : base(avatarMgr)
    {
    }

    public override void initPlug()
    {
        base.initPlug();
        key = PlugType.MOVE;
    }


    public override void start(object args1, object args2)
    {
        endPoint = (Vector3)args1;
        // Parsing ToString accepts a speed given as an int, a float or a numeric string.
        speed = float.Parse(args2.ToString());
        if (isMoveEnd(endPoint, 0.3f))
        {
            lookWithLeader();
            plugEndcall();
            return;
        }

        startNavMeshAgent(endPoint, speed);
        playAni(AniName.RUN);
        App.ins.utlMgr.timerUtl.regist(0.5f, -1, timerHandler, false);
    }

    private void timerHandler(TimerVO value)
    {
        if (isMoveEnd(endPoint, 0.3f))
        {
            lookWithLeader();
            plugEndcall();
            return;
        }
        // Re-sending the destination each tick keeps the agent enabled and heading for endPoint.
        startNavMeshAgent(endPoint, speed);
        if (!navMeshAgent.enabled)
        {
            this.navMeshAgent.SetDestination(endPoint);
        }
    }


    public override void clear()
    {
        base.clear();
        // The stored point is reset to the origin, and the timer is removed so no tick runs after
        // clear.
        endPoint.Set(0, 0, 0);
        App.ins.utlMgr.timerUtl.unRegist(timerHandler);
    }
}
