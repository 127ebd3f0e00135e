/*
 * Attack plug that lands a single charge hit. start reads the target manager from its argument and
 * turns off the nav mesh agent. It then plays the idle animation, clears the first-attack flag,
 * applies one CHARGE attack effect and ends the plug in the same call.
 */
using UnityEngine;

public class AttChargePlug : BasePlug {

	private CAvatarMgr targetMgr;
	private Vector3 forward;
	public AttChargePlug(CAvatarMgr avatarMgr):base(avatarMgr){

	}

	public override void initPlug(){
		base.initPlug ();
		key = PlugType.ATTACK;
	}

	public override void start(object args){
		targetMgr = (CAvatarMgr)args;
		navMeshAgent.enabled = false;
		this.playAni(AniName.IDLE);
		this.selfAvatarMgr.cAvatarData.isFirstAttack = false;
		// The hit is applied synchronously, so plugEndcall runs straight after it with no waiting
		// for animation or timers.
		attack ();
		plugEndcall();
	}

	private void attack(){
		playAttEffect (selfAvatarMgr, targetMgr,AttType.CHARGE);
	}

	public override void clear(){
		base.clear ();
	}
}
