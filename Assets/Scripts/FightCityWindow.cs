/*
 * City battle screen. initConfig stores the city id, and startup hides the sub-panels, binds
 * fightPrepare and fightWin, and schedules a one-shot 1 second timer that starts a FIGHT_CITY
 * fight for that city. fightPrepare shows the spawn timer, the general panel and the back button.
 * fightWin parses the city reward from worldCityData into ResVo items for the result panel. Back
 * stops the fight and asks for the main city scene.
 */
using FairyGUI;
using FairyGUI.Utils;
using System.Collections.Generic;

public class FightCityWindow:CWindow
{
	public FightGeneralPanel fightGeneralPanel;
	public FightCityTimerPanel fightCityTimerPanel;
	public GButton btnBack;
	public FightResultPanel resultPanel;

	string cityId;
	FightMgr fightMgr;
	WorldCityData worldCityData;

	public FightCityWindow()
	{
		regist("FightCityWindow", "FightCityTimerPanel");
	}

	public override void ConstructFromXML(XML xml)
	{
		base.ConstructFromXML(xml);
		fightMgr = App.ins.dataMgr.fightMgr;
		this.worldCityData = App.ins.dataMgr.worldCityData;
	}

	public override void initConfig(object args)
	{
		base.initConfig(args);
		// args must be non-null; its string form is used as the city id.
		cityId = args.ToString();
	}

	void fightPrepare(object value)
	{
		fightCityTimerPanel.show();
		// start rebuilds the general panel's waiting list from active generals before it is shown.
		fightGeneralPanel.start();
		fightGeneralPanel.show();
		btnBack.visible = true;
	}

	void fightWin(object value)
	{
		List<ResVo> resList = App.ins.utlMgr.resUtl.parseRes(this.worldCityData.reward);
		resultPanel.showReward(resList);
		fightCityTimerPanel.hide();
	}

	void startHandler(TimerVO value)
	{
		fightMgr.start(ChallengeType.FIGHT_CITY,cityId);
	}

	void backHandler()
	{
		fightMgr.stop();
		sendNotice(SystemEvent.OPEN_SCENE,new object[]{ModuleName.SCENE_MAINCITY});
	}

	public override void startup()
	{
		base.startup();

		resultPanel.hide();
		fightGeneralPanel.hide();
		fightCityTimerPanel.hide();

		fightMgr.bind("fightPrepare",fightPrepare);
		fightMgr.bind("fightWin", fightWin);

		btnBack.onClick.Add(backHandler);

		App.ins.utlMgr.timerUtl.regist(1f, 1, startHandler);
	}

	public override void reset()
	{
		base.reset();

		resultPanel.hide();
		fightGeneralPanel.hide();
		fightCityTimerPanel.hide();
		fightMgr.unBind("fightPrepare",fightPrepare);
		fightMgr.unBind("fightWin", fightWin);

		btnBack.onClick.Remove(backHandler);
	}
}
