/*
 * Hosts a fight scene. The constructor registers the top, result and bottom sub panels. initConfig
 * turns its argument into a key and stores the matching area entry in fightMgr.fightBirth. startup
 * hides every panel and the back button, binds the fight events, and registers a timer whose
 * handler starts the fight. The fightPrepare event then shows the panels, and fightReward hands
 * the reward list to the result panel. The back button stops the fight and opens the main city
 * scene.
 */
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
public class FightWindow : CWindow
{
	public FightTopPanel fightTopPanel;
	public FightResultPanel fightResult;
	public FightBottomPanel fightBottomPanel;
	public FightGeneralPanel fightGeneralPanel;
	public FairyGUI.GButton btnBack;

	FightMgr fightMgr;
		
	public FightWindow()
	{
		regist("FightWindow","FightTopPanel");
		regist("FightWindow","FightResult");
		regist("FightWindow","FightBottomPanel");
	}
	public override void ConstructFromXML(FairyGUI.Utils.XML xml)
	{
		base.ConstructFromXML(xml);
		fightMgr = App.ins.dataMgr.fightMgr;
	}

	//-------------------------
	//初始化设置
	public override void initConfig(object args) 
	{
		
		base.initConfig(args);
		
		// The argument's string form is used as the key into the area dictionary.
		string areaStr = args.ToString();
		fightMgr.fightBirth.areaDic = DicMgr.getInstance().AreaDicHp.getValueByKey(areaStr) as AreaDicVo;
		
	}
	//战报
	private void fightPrepare(object value)
	{
		fightTopPanel.show();
		fightTopPanel.updateUI();
		fightBottomPanel.show();
		fightBottomPanel.updateUI();
		fightGeneralPanel.show();
		btnBack.visible= true;
	}
	private void fightRewardShow(object value)
	{
		fightResult.showReward(value as List<ResVo>);
	}
	/*=========================================
	事件方法
	==========================================*/
	//创建关卡
	private void startHandler(TimerVO value)
	{
		// The fight begins from this timer handler rather than directly in startup.
		fightMgr.start(ChallengeType.FIGHT, null);
	}
	private void backHandler()
	{
		// The fight is stopped before the scene change is requested.
		fightMgr.stop();
		sendNotice(SystemEvent.OPEN_SCENE, ModuleName.SCENE_MAINCITY);
		
	}
	//启动容器方法，继承方法
	public override void startup()
	{
		base.startup();
		
		fightMgr.bind("fightPrepare",fightPrepare,false);
		fightMgr.bind("fightReward",fightRewardShow,false);
		btnBack.onClick.Add(backHandler);
		// Everything stays hidden until fightPrepare shows the top, bottom and general panels.
		fightResult.hide();	
		fightBottomPanel.hide();
		fightTopPanel.hide();
		fightGeneralPanel.hide();
		btnBack.visible= false;
		App.ins.utlMgr.timerUtl.regist(1,1,startHandler,false);
		
	}
	//关闭容器方法，继承方法
	public override void reset()
	{
		base.reset();
		fightMgr.unBind("fightPrepare",fightPrepare);
		fightMgr.unBind("fightReward",fightRewardShow);
		btnBack.onClick.Remove(backHandler);
		fightResult.hide();	
		fightTopPanel.hide();
		fightBottomPanel.hide();
		fightGeneralPanel.hide();
		
	}
}
