/*
 * Countdown to the next enemy spawn in a city fight. The FIGHT_CITY_NEW_ENENY_BIRTH notice carries
 * seconds and an army type, and showData sets the army icon and starts a 1 second repeating timer.
 * Each tick takes off one second until zero, where the timer is removed. The label text comes from
 * commonUtl.getTimeStr.
 */
using FairyGUI;
using FairyGUI.Utils;

public class FightCityTimerPanel:CContainer
{
	public GLoader iconImg;
	public GTextField txtTimer;

	int lastTimer;

	public FightCityTimerPanel()
	{
		
	}

	public override void ConstructFromXML(XML xml)
	{
		base.ConstructFromXML(xml);
	}

	public override string[] hasListener()
	{
		return new string[]{"FIGHT_CITY_NEW_ENENY_BIRTH"};
	}

	public override void callListener(string noticeName, object[] args)
	{
		switch (noticeName)
		{
		case "FIGHT_CITY_NEW_ENENY_BIRTH":
			// Both arguments are unboxed as int, so the sender must pass boxed ints.
			showData((int)args[0],(int)args[1]);
			break;
		}
	}

	public void showData(int timer,int armyType)
	{
		lastTimer = timer;

		ArmyDicVo armyDicVo = App.ins.dicMgr.getArmyByType(armyType);
		iconImg.url = App.ins.utlMgr.resUtl.getPic(armyDicVo.icon);

		updateTimer();

		App.ins.utlMgr.timerUtl.regist(1f,-1, timerHandler);
	}

	void timerHandler(TimerVO value)
	{
		lastTimer --;
		// Clamped at 0 so the label never shows negative time; e.g. 1 becomes 0 on the next tick
		// and the timer stops.
		if (lastTimer <= 0) {
			lastTimer = 0;
			App.ins.utlMgr.timerUtl.unRegist(timerHandler);
		}

		updateTimer ();
	}

	void updateTimer()
	{
		txtTimer.text = App.ins.utlMgr.commonUtl.getTimeStr(lastTimer);
	}

	#region common funciton
	public override void startup()
	{
		base.startup();
		txtTimer.text = "00:00:00";
	}

	public override void reset()
	{
		base.reset();
		App.ins.utlMgr.timerUtl.unRegist(timerHandler);
	}
	#endregion
}
