/*
子UI的构造方法 引用父UI
构造方法中的 ConstructFromXML 通过FGUI更改界面，自动生成
指涉所有子控件实例

子UI startup 方法相当于 onEnter onAdded
可重载

子UI reset 方法相当于 onExit  onRemoved
可重载
*/
public class FightBottomPanel : CContainer
{
	//部队人数
	public FairyGUI.GTextField txtNum1;
	public FairyGUI.GTextField txtNum2;
	public FairyGUI.GTextField txtNum3;
	//避免遮挡
	public FairyGUI.GGraph graph1;
	public FairyGUI.GGraph graph2;
	public FairyGUI.GGraph graph3;
	//前进按钮
	public FairyGUI.GButton btnGo1;
	public FairyGUI.GButton btnGo2;
	public FairyGUI.GButton btnGo3;
	//生成己方部队按钮
	public FairyGUI.GButton btnTeam1;
	public FairyGUI.GButton btnTeam2;
	public FairyGUI.GButton btnTeam3;
	//生成敌方部队按钮
	public FairyGUI.GButton btnEnemyTeam1;
	public FairyGUI.GButton btnEnemyTeam2;
	public FairyGUI.GButton btnEnemyTeam3;
	//生成敌方部队按钮
	public FairyGUI.GButton btnRandom1;
	//测试信息
	public FairyGUI.GGroup testGroup;
	
	ArmyData armyData;
	FightMgr fightMgr;
	public FightBottomPanel()
	{
		
	}
	public override void ConstructFromXML(FairyGUI.Utils.XML xml)
	{
		base.ConstructFromXML(xml);
		//获得界面
		armyData = App.ins.dataMgr.armyData;
		fightMgr = App.ins.dataMgr.fightMgr;
		// Each of the three GGraph slots gets a 3D model of one army type, built once at
		// construction rather than on each startup.
		createShowAvatar(ArmyType.INFANTRY,graph1);
		createShowAvatar(ArmyType.ARCHER,graph2);
		createShowAvatar(ArmyType.CAVALRY,graph3);
	}


	/// <summary>
	/// Loads the prefab for the army type from Resources by the URL that urlUtil returns, then
	/// instantiates it. It wraps the instance in a GoWrapper and sets that wrapper as the graph's
	/// native object, so the model draws inside the UI slot.
	/// </summary>
	private void createShowAvatar(int armyType,FairyGUI.GGraph parent)
	{
		
		string url = App.ins.utlMgr.urlUtil.getModelUrl(armyType);
		UnityEngine.GameObject res = UnityEngine.Resources.Load(url) as UnityEngine.GameObject;
		UnityEngine.GameObject go = UnityEngine.GameObject.Instantiate(res);
		 FairyGUI.GoWrapper glw = new FairyGUI.GoWrapper(go);
		// The position, scale 40 and Y rotation of 140 degrees place the model within the slot.
		// They are set before the wrapper is attached.
		go.transform.localPosition = new UnityEngine.Vector3(40,-60,100);
		go.transform.localScale = new UnityEngine.Vector3(40,40,40);
		go.transform.localEulerAngles = new UnityEngine.Vector3(0,140,0);
		
		parent.SetNativeObject(glw);
	}
	//更新UI
	public void updateUI(TimerVO value = null)
	{
		// The TimerVO parameter lets this method serve as the timer callback. It defaults to null
		// so the fight window can also call it directly.
		txtNum1.text = armyData.infantryNum.ToString();
		txtNum2.text = armyData.archerNum.ToString();
		txtNum3.text = armyData.cavalryNum.ToString();
	}
	/*=========================================
	事件相关方法
	==========================================*/
	//单击事件处理函数
	private void clickHandler(FairyGUI.EventContext context)
	{
		
		// The single handler tells buttons apart by comparing the sender reference. The go buttons
		// add one own soldier each. The team buttons add an own team of 4. The enemy buttons add
		// infantry 1, archers 3 and cavalry 4. btnRandom1 always adds a cavalry team of 3.
		if (context.sender == btnGo1) 
		{
			fightMgr.addSelfSolider(ArmyType.INFANTRY,1);
		}
		else if (context.sender == btnGo2) 
		{
			fightMgr.addSelfSolider(ArmyType.ARCHER,1);
		}
		else if (context.sender == btnGo3) 
		{
			fightMgr.addSelfSolider(ArmyType.CAVALRY,1);
		}
		else if (context.sender == btnTeam1) 
		{
			fightMgr.addTeam(ArmyType.INFANTRY,4,ForceType.SELF,null);
		}
		else if (context.sender == btnTeam2) 
		{
			fightMgr.addTeam(ArmyType.ARCHER,4,ForceType.SELF,null);
		}
		else if (context.sender == btnTeam3) 
		{
			fightMgr.addTeam(ArmyType.CAVALRY,4,ForceType.SELF,null);
		}
		else if (context.sender == btnEnemyTeam1) 
		{
			fightMgr.addTeam(ArmyType.INFANTRY,1,ForceType.ENEMY,null);
		}
		else if (context.sender == btnEnemyTeam2) 
		{
			fightMgr.addTeam(ArmyType.ARCHER,3,ForceType.ENEMY,null);
		}
		else if (context.sender == btnEnemyTeam3) 
		{
			fightMgr.addTeam(ArmyType.CAVALRY,4,ForceType.ENEMY,null);
		}
		else if (context.sender == btnRandom1)
		{
			fightMgr.addTeam(ArmyType.CAVALRY,3,ForceType.ENEMY,null);
		}
		
		
	}
	/*=========================================
	子容器生命周期方法
	==========================================*/
	//启动容器方法，继承方法
	public override void startup()
	{
		base.startup();
		// The army counts are refreshed every 0.5 seconds for as long as the panel is open. reset
		// unregisters the timer by the same delegate.
		App.ins.utlMgr.timerUtl.regist(0.5f,-1,updateUI,true);
		
		btnGo1.onClick.Add(clickHandler);
		btnGo2.onClick.Add(clickHandler);
		btnGo3.onClick.Add(clickHandler);
		btnTeam1.onClick.Add(clickHandler);
		btnTeam2.onClick.Add(clickHandler);
		btnTeam3.onClick.Add(clickHandler);
		btnEnemyTeam1.onClick.Add(clickHandler);
		btnEnemyTeam2.onClick.Add(clickHandler);
		btnEnemyTeam3.onClick.Add(clickHandler);
		btnRandom1.onClick.Add(clickHandler);
		// The test group is hidden on every startup, whatever the release flag is.
		testGroup.visible = false;
		if(App.ins.isRelease == true)
		{
			testGroup.visible = false;
		}
		
	}
	//关闭容器方法，继承方法
	public override void reset()
	{
		base.reset();
		// Every registration made in startup is removed here, one for one, so repeated opens don't
		// stack handlers.
		App.ins.utlMgr.timerUtl.unRegist(updateUI);
		btnGo1.onClick.Remove(clickHandler);
		btnGo2.onClick.Remove(clickHandler);
		btnGo3.onClick.Remove(clickHandler);
		btnTeam1.onClick.Remove(clickHandler);
		btnTeam2.onClick.Remove(clickHandler);
		btnTeam3.onClick.Remove(clickHandler);
		btnEnemyTeam1.onClick.Remove(clickHandler);
		btnEnemyTeam2.onClick.Remove(clickHandler);
		btnEnemyTeam3.onClick.Remove(clickHandler);
		btnRandom1.onClick.Remove(clickHandler);
	}
	
	
}
