/*
子UI的构造方法 引用父UI
构造方法中的 ConstructFromXML 通过FGUI更改界面，自动生成
指涉所有子控件实例

子UI startup 方法相当于 onEnter onAdded
可重载

子UI reset 方法相当于 onExit  onRemoved
可重载
*/
public class TopPanel : CContainer
{

	public FairyGUI.GTextField txtName;
	public FairyGUI.GTextField txtOffice;

	public FairyGUI.GTextField txtGold;
	public FairyGUI.GTextField txtCoin;
	public FairyGUI.GTextField txtFood;
	public FairyGUI.GTextField txtWood;
	public FairyGUI.GTextField txtIron;

	
	public FairyGUI.GTextField txtArmy;
	public FairyGUI.GTextField txtPeople;
	public FairyGUI.GTextField txtExploit;
	
	public FairyGUI.GLoader iconImg;
	
	private ResData resData;
	private PlayerData playerData;
	private ArmyData armyData;
	private BuildData buildData;
	private OfficeData officeData;
	
	public TopPanel()
	{
		
		
	}
	public override void ConstructFromXML(FairyGUI.Utils.XML xml)
	{
		base.ConstructFromXML(xml);

		resData = App.ins.dataMgr.resData;
		playerData = App.ins.dataMgr.playerData;
		buildData = App.ins.dataMgr.buildData;
		officeData = App.ins.dataMgr.officeData;
		armyData = App.ins.dataMgr.armyData;
	}
	/*=========================================
	功能函数
	==========================================*/
	private void timerHandler(TimerVO value)
	{
		// Rather than binding data events, the panel polls the name, office, resources, army and
		// worker counts on every timer tick.
		txtName.text = playerData.name;
		txtOffice.text = officeData.officeDicVo.name;
		
		txtGold.text = resData.gold.ToString();
		txtCoin.text = resData.coin.ToString();
		txtFood.text = resData.food.ToString();
		txtWood.text = resData.wood.ToString();
		txtIron.text = resData.iron.ToString();
		txtExploit.text = resData.exploit.ToString();
		
		// The army total is the sum of the infantry, archer and cavalry counts.
		txtArmy.text = (armyData.getArmyNum(ArmyType.INFANTRY) +armyData.getArmyNum(ArmyType.ARCHER) + armyData.getArmyNum(ArmyType.CAVALRY)).ToString();
		txtPeople.text = buildData.houseBuildingVo.worker.ToString();
	}
	//启动容器方法，继承方法
	public override void startup()
	{
		base.startup();
		// An officeType of 1 selects the "role1" image, and any other value selects "role2". The
		// icon is set only at startup.
		iconImg.url = App.ins.utlMgr.urlUtil.getImgUrl( (App.ins.dataMgr.officeData.officeType == 1? "role1" : "role2"), null);
		// Registered with a 0.5-second interval. reset unregisters the timer by the same delegate,
		// so the two calls must stay paired.
		App.ins.utlMgr.timerUtl.regist(0.5f,-1,timerHandler,true);
	}
	//关闭容器方法，继承方法
	public override void reset()
	{
		base.reset();
		App.ins.utlMgr.timerUtl.unRegist(timerHandler);
	}
}
