/*
 * Moves the avatar to its formation slot under the MOVE_FORMATION key. If it is already within
 * 0.3, it idles, copies the team leader's rotation and reports completion. Otherwise it runs there
 * with navigation, re-checking every 0.5 on a repeating timer, and re-sends the destination each
 * tick until within 0.3. It then matches the leader's facing and ends.
 */
using UnityEngine;
using UnityEngine.AI;

//到达任命位置
public class MoveToFormationPlug : BasePlug
{
    private Vector3 endPoint;

    float speed;

    public MoveToFormationPlug(CAvatarMgr avatarMgr) : base(avatarMgr)
    {
    }

    public override void initPlug()
    {
        base.initPlug();
        key = PlugType.MOVE_FORMATION;
    }


    public override void start(object args1, object args2)
    {
        endPoint = (Vector3)args1;
        // Parsing ToString accepts a speed given as an int, a float or a numeric string.
        speed = float.Parse(args2.ToString());
        if (isMoveEnd(endPoint, 0.3f))
        {
            playAni(AniName.IDLE);
            // Copying the leader's rotation makes the formation finish facing one way.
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
