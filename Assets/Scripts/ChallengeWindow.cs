/*
 * Challenge fight screen. startup zeroes the score, binds fightMgr's fightPrepare and killScoreAdd
 * events, and schedules a one-shot 1 second timer that starts a CHALLENGE fight. fightPrepare
 * reveals the kill score and asks to open the joystick module, and each killScoreAdd adds its
 * value to the running total. Back stops the fight and asks for the main city scene; reset removes
 * the button handlers and unbinds both events.
 */
using FairyGUI;
using UnityEngine;
using FairyGUI.Utils;

public class ChallengeWindow:CWindow
{
	public GButton btnBack;
	public GButton btnChange;
	public GGroup killGroup;
	public GTextField txtScore;
	
	FightMgr fightMgr;
	int score = 0;

	public ChallengeWindow()
	{
		
	}

	public override void ConstructFromXML(XML xml)
	{
		base.ConstructFromXML(xml);
		fightMgr = App.ins.dataMgr.fightMgr;
	}

	public override void initConfig(object args)
	{
		base.initConfig(args);
		// The view-change button is hidden in release builds.
		if (App.ins.isRelease) {
			btnChange.visible = false;
		}
	}

	void fightPrepare(object value)
	{
		killGroup.visible = true;
		// Adding 0 only redraws the label, showing the score zeroed in startup.
		killScoreAdd(0);

		sendNotice(SystemEvent.OPEN_MODULE, new object[]{ModuleName.JOYSTICK_WINDOW});
	}

	void killScoreAdd(object value)
	{
		// The event value must be a boxed int; any other boxed type makes this cast throw.
		score += (int)value;
		txtScore.text = score.ToString ();
	}

	void startHandler(TimerVO value)
	{
		fightMgr.start(ChallengeType.CHALLENGE);
	}

	void clickHandler(EventContext context)
	{
		if (context.sender == btnBack) {
			fightMgr.stop();
			sendNotice(SystemEvent.OPEN_SCENE, new object[]{ModuleName.SCENE_MAINCITY});
		} else if (context.sender == btnChange) {
			fightMgr.changeView++;
		}
	}

	#region common funciton
	public override void startup()
	{
		base.startup();
		score = 0;
		killGroup.visible = false;

		btnBack.onClick.Add(clickHandler);
		btnChange.onClick.Add(clickHandler);

		fightMgr.bind("fightPrepare", fightPrepare);
		fightMgr.bind("killScoreAdd", killScoreAdd);

		App.ins.utlMgr.timerUtl.regist(1f, 1, startHandler);
	}

	public override void reset()
	{
		base.reset();

		btnBack.onClick.Remove(clickHandler);
		btnChange.onClick.Remove(clickHandler);

		fightMgr.unBind("fightPrepare",fightPrepare);
		fightMgr.unBind("killScoreAdd",killScoreAdd);
	}
	#endregion
}
