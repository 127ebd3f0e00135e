using System.Collections.Generic;
/*
子UI的构造方法 引用父UI
构造方法中的 ConstructFromXML 通过FGUI更改界面，自动生成
指涉所有子控件实例

子UI startup 方法相当于 onEnter onAdded
可重载

子UI reset 方法相当于 onExit  onRemoved
可重载
*/
public class FightResultPanel : CContainer
{
	public FairyGUI.GTextField txtReward;

	public FightResultPanel()
	{
		
	}
	public void showReward(List<ResVo> value)
	{
		txtReward.text = App.ins.utlMgr.resUtl.getRewardShowStr(value);
		// Closes itself once after 5 seconds unless a click closes it first.
		App.ins.utlMgr.timerUtl.regist(5,1,timerHandler,false);
		// A click anywhere on the panel closes it. reset removes both the timer and the click
		// handler, so neither fires after the panel is gone.
		onClick.Add(closePanel);
		show();
	}
	private void closePanel()
	{
		hide();
		// Leaving the result stops the fight and returns to the Main scene.
		App.ins.dataMgr.fightMgr.stop();
		sendNotice(SystemEvent.OPEN_SCENE, ModuleName.SCENE_MAINCITY);
	}
	private void timerHandler(TimerVO value)
	{
		closePanel();
	}
	public override void reset()
	{
		base.reset();
		App.ins.utlMgr.timerUtl.unRegist(timerHandler);
		onClick.Remove(closePanel);
	}
}
