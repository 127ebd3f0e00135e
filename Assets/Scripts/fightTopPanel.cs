/*
子UI的构造方法 引用父UI
构造方法中的 ConstructFromXML 通过FGUI更改界面，自动生成
指涉所有子控件实例

子UI startup 方法相当于 onEnter onAdded
可重载

子UI reset 方法相当于 onExit  onRemoved
可重载
*/
public class FightTopPanel : CContainer
{
	public FairyGUI.GTextField txtName;
	public FairyGUI.GProgressBar progressBar;
	//npc统计
	public FairyGUI.GTextField txtNum1;
	public FairyGUI.GTextField txtNum2;
	public FairyGUI.GTextField txtNum3;
	
	FightMgr fightMgr;
	PlayerData playerData;
	public FightTopPanel()
	{
		
	}
	
	public override void ConstructFromXML(FairyGUI.Utils.XML xml)
	{
		base.ConstructFromXML(xml);
		fightMgr = App.ins.dataMgr.fightMgr;
		playerData = App.ins.dataMgr.playerData;
	}

	public void updateUI()
	{
		// Counts the cities not yet taken: the entries in unEnterList plus one if an npcBirthVo is
		// active. For example, with 5 cities in allCityList, 2 in unEnterList and an active
		// npcBirthVo, cityNum is 3 and the bar shows 2 of 5.
		int cityNum = fightMgr.fightBirth.unEnterList.Count+(fightMgr.fightBirth.npcBirthVo == null ?0 : 1);
		txtName.text = fightMgr.fightBirth.areaDic.name;
		progressBar.max = fightMgr.fightBirth.allCityList.Count;
		progressBar.value = fightMgr.fightBirth.allCityList.Count - cityNum;
		
		// Refreshes the three NPC counters at the same time as the progress bar.
		npcBirthHandler();
	}
	private void nextGuanKaHandler(object value = null)
	{
		updateUI();
		
	}
	private void fightWinHandler(object value = null)
	{
		updateUI();
		
	}
	
	private void npcBirthHandler(object value = null)
	{
		NpcBirthVo npcBirthVo = fightMgr.fightBirth.npcBirthVo;
		if(npcBirthVo == null)
		{
			txtNum1.text = "0";
			txtNum2.text = "0";
			txtNum3.text = "0";
		}
		else
		{
			// Reads npcNumList positions 0, 1 and 2 into the three text fields, so the list needs
			// at least three entries.
			txtNum1.text = npcBirthVo.npcNumList[0].ToString();
			txtNum2.text = npcBirthVo.npcNumList[1].ToString();
			txtNum3.text = npcBirthVo.npcNumList[2].ToString();
		}
	}
	
	//启动容器方法，继承方法
	public override void startup()
	{
		base.startup();
		// All three fight events are bound here and unbound in reset, so the panel only reacts
		// while it is open.
		fightMgr.bind("npcBirth",npcBirthHandler,false);
		fightMgr.bind("fightWin",fightWinHandler,false);
		fightMgr.bind("nextGuanKa",nextGuanKaHandler,false);
		
	}
	//关闭容器方法，继承方法
	public override void reset()
	{
		base.reset();
		fightMgr.unBind("npcBirth",npcBirthHandler);
		fightMgr.unBind("fightWin",fightWinHandler);
		fightMgr.unBind("nextGuanKa",nextGuanKaHandler);
		
	}
	
	
}
