/// <summary>
/// Fixed-step timer registry keyed by callback delegate. fixedTimer steps every TimerVO down by
/// SysDef.TIMER_GAP. A timer that reaches zero is reloaded from gapTimer while repeats remain or
/// repeat is -1. When repeat reaches 0, the timer is removed and marked complete before its
/// callback runs. For example, repeat=2 fires twice, while repeat of 0 or 1 fires once.
/// </summary>
public class TimerUtl {
    public delegate void timerCall(TimerVO lastTimer);
	public static HashMap timerHp=new HashMap();

	private static TimerVO timerVo;

	public void start()  { }
	public void fixedTimer()  
	{
		timerHandler();
	}

	private void timerHandler(){
		for(int i=0;i<timerHp.Count;i++){
			timerVo=timerHp.getValueByIndex(i) as TimerVO;
			timerVo.timer-=SysDef.TIMER_GAP;
			if(timerVo.timer<=0){
				if(timerVo.repeat>0||timerVo.repeat==-1){
					if(timerVo.repeat>0)timerVo.repeat--;
					timerVo.timer=timerVo.gapTimer;
				}
				if(timerVo.repeat==0){
					timerVo.isComplete=true;
					timerHp.removeValueByKey(timerVo.call);
					// Later entries have shifted down, so this index is visited again.
					i--;
				}
				timerVo.call(timerVo);
			}
		}

	}
	public void regist(float timer,int repeat,timerCall call,bool nowCall=false) {
		
		// Registering again replaces any existing timer for the same callback, so the countdown
		// restarts.
		unRegist(call);
		TimerVO vo=timerHp.getValueByKey(call) as TimerVO;
		if(vo==null){
			vo=new TimerVO();
		}
		vo.repeat=repeat;
		vo.timer=timer;
		vo.gapTimer=timer;
		vo.call=call;
		vo.isComplete=false;
		vo.call=call;
		
		timerHp.addValueByKey(call,vo);
		if(nowCall){
			vo.call(vo);
		}
	}

	public void unRegist(timerCall call)  
	{
		timerHp.removeValueByKey(call);
	}
}
