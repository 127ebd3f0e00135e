/*
 * List cell for one waiting general. updateData shows the name and portrait and starts a 0.2
 * second timer that redraws a readiness bar. The bar's maximum is armyFood and its value is
 * armyFood minus readyFood. When readyFood reaches 0, the bar gives way to the ready label.
 * Clicking the portrait sends FIGHT_CITY_ADD_GENERAL with the general's key, and Dispose removes
 * the click handler and the timer.
 */
using FairyGUI;
using FairyGUI.Utils;

public class FightWaitRender:CContainer
{
	public ImgButton imgButton;
	public GTextField txtName;
	public GProgressBar hpBar;
	public GTextField txtReady;

	GeneralWaitVo generalWaitVo;
	GeneralData generalData;
	FightMgr fightMgr;

	public FightWaitRender()
	{
		
	}

	public override void ConstructFromXML(XML xml)
	{
		base.ConstructFromXML(xml);
		generalData = App.ins.dataMgr.generalData;
		fightMgr = App.ins.dataMgr.fightMgr;
		imgButton.onClick.Add(addGeneral);
	}

	public void updateData(GeneralWaitVo generalWaitVo)
	{
		this.generalWaitVo = generalWaitVo;
		txtName.text = generalWaitVo.generalVo.generalDicVo.name;
		imgButton.icon = App.ins.utlMgr.resUtl.getPic(generalWaitVo.generalVo.generalDicVo.key);
		updateUI();

		// Registered on each updateData call and unregistered only in Dispose.
		App.ins.utlMgr.timerUtl.regist(0.2f,-1,timerHandler);
	}

	void updateUI()
	{
		hpBar.max = generalWaitVo.armyFood;
		// E.g. armyFood 50 with readyFood 20 fills the bar to 30 of 50.
		hpBar.value = generalWaitVo.armyFood-generalWaitVo.readyFood;

		if (generalWaitVo.readyFood <= 0) {
			hpBar.visible = false;
			txtReady.visible = true;
		} else {
			hpBar.visible = true;
			txtReady.visible = false;
		}
	}

	void timerHandler(TimerVO value)
	{
		updateUI();
	}

	void addGeneral()
	{
		sendNotice("FIGHT_CITY_ADD_GENERAL",new object[]{generalWaitVo.generalVo.generalDicVo.key});
	}

	#region common funciton
	public override void Dispose()
	{
		base.Dispose();
		imgButton.onClick.Remove(addGeneral);
		App.ins.utlMgr.timerUtl.unRegist(timerHandler);
	}
	#endregion
}
