/*
 * Leader marking step under the MATERIAL key: shows idle, scales the model to 1.2 on every axis,
 * and reports completion in the same call.
 */
using UnityEngine;
using UnityEngine.AI;

public class MaterialLeaderPlug : BasePlug
{
    private CAvatarMgr targetMgr;

    public MaterialLeaderPlug(CAvatarMgr avatarMgr) : base(avatarMgr)
    {
    }

    public override void initPlug()
    {
        base.initPlug();
        key = PlugType.MATERIAL;
    }

    public override void start(object args)
    {
        targetMgr = (CAvatarMgr)args;
        playAni(AniName.IDLE);
        // The scale is set to a fixed 1.2, so calling start again does not grow the model further.
        modelTransform.localScale = new Vector3(1.2f,1.2f,1.2f);
        plugEndcall();
    }



    public override void clear()
    {
        base.clear();
    }
}
