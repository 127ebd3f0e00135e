/*
 * Attack plug that strikes its target with normal hits driven by the shared timer utility. start
 * stops nav mesh movement and registers timerHandler. Each tick ends the plug early if the target
 * is dead or out of range, and otherwise applies a NORMAL hit. clear unregisters the handler.
 */
using UnityEngine;

public class AttDoublePlug : BasePlug {
	
	private CAvatarMgr targetMgr;
	public AttDoublePlug(CAvatarMgr avatarMgr):base(avatarMgr){
		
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
		// targetMgr must be set before the timer is registered, because every tick reads it.
		App.ins.utlMgr.timerUtl.regist (0.1f,2,timerHandler,true);
	}

	private void timerHandler(TimerVO value)
	{
		if(!targetIsAlive(targetMgr))
		{
			plugEndcall();
			return;
		}
		if(!arriveAttRange(selfAvatarMgr, targetMgr))
		{
			plugEndcall();
			return;
		}
		playAttEffect (selfAvatarMgr, targetMgr,AttType.NORMAL);
		// When the timer reports no repeats left, the hit above was the last one and the plug
		// finishes.
		if (value.repeat == 0) {
			plugEndcall();
			return;
		}
       
	}

	public override void clear(){
		base.clear ();
		// Unregistering stops further ticks, including after an early end on a dead or
		// out-of-range target.
		App.ins.utlMgr.timerUtl.unRegist (timerHandler);
	}
}
