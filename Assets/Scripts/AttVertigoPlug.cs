/*
 * Stun attack: on start it stops the attacker's navigation and marks its first attack as used. It
 * then plays a normal attack effect at the target and asks the target to be stunned with the value
 * 3. It reports completion in the same call.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.AI;

//眩晕攻击
public class AttVertigoPlug : BasePlug
{
    private CAvatarMgr targetMgr;

    public AttVertigoPlug(CAvatarMgr avatarMgr) : base(avatarMgr)
    {
    }

    public override void start(object args)
    {
        targetMgr = (CAvatarMgr)args;
        navMeshAgent.enabled = false;
        playAni(AniName.IDLE);
        selfAvatarMgr.cAvatarData.isFirstAttack =false;
        attack();
        plugEndcall();
    }

    private void attack()
    {
        playAttEffect(selfAvatarMgr, targetMgr, AttType.NORMAL);
        targetMgr.cAvatarAction.beVertigo(3);
    }



    public override void clear()
    {
        base.clear();
    }
}
