/*
 * Stand state under the STAND key: stops navigation and plays idle. It never calls plugEndcall
 * itself.
 */
using UnityEngine;
using UnityEngine.AI;

public class StandPlug:BasePlug
{
    public StandPlug(CAvatarMgr avatarMgr) : base(avatarMgr)
    {
    }

    public override void initPlug()
    {
        base.initPlug();
        key = PlugType.STAND;
    }

    public override void start(object args=null)
    {
       stopNavMeshAgent();
       playAni(AniName.IDLE);
    }


    public override void clear()
    {
        base.clear();
    }
}
