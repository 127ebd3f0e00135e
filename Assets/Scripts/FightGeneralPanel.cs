/*
 * Reserve-general panel in a city fight. start copies each active general into a GeneralWaitVo
 * list, drawn by FightWaitRender cells that send FIGHT_CITY_ADD_GENERAL when clicked. addGeneral
 * finds the general by key and, once its readyFood has run out, adds its troops as a SELF team and
 * resets its wait. A 0.2 second timer refreshes the food and troop counts and pays food into each
 * general's readiness; fightWin stops that timer.
 */
using FairyGUI;
using FairyGUI.Utils;
using System.Collections.Generic;
using UnityEngine;

public class FightGeneralPanel:CContainer
{
	public GTextField txtFood;
	public GTextField txtMyNum;
	public GTextField txtEnemyNum;
	public GList generalList;

	GeneralData generalData;
	FightMgr fightMgr;
	List<GeneralWaitVo> waitList = new List<GeneralWaitVo>();

	public FightGeneralPanel()
	{

	}

	public override void ConstructFromXML(XML xml)
	{
		base.ConstructFromXML(xml);
		// Cells are filled from waitList by index, so numItems has to match waitList.Count.
		generalList.itemRenderer = updateRender;
		generalData = App.ins.dataMgr.generalData;
		fightMgr = App.ins.dataMgr.fightMgr;
	}

	public override string[] hasListener()
	{
		return new string[]{"FIGHT_CITY_ADD_GENERAL"};
	}

	public override void callListener(string noticeName, object[] args)
	{
		switch (noticeName)
		{
		case "FIGHT_CITY_ADD_GENERAL":
			addGeneral(args[0].ToString());
			break;
		}
	}

	public void start()
	{
		// Cleared first so a repeated start does not duplicate entries; inactive generals are not
		// added.
		waitList.Clear();
		for (int i = 0; i < generalData.generalList.Count; i++) {
			GeneralWaitVo tmp = new GeneralWaitVo(generalData.generalList[i]);
			if (generalData.generalList[i].isActive) {
				waitList.Add(tmp);
			}
		}
	}

	void updateUI()
	{
		generalList.numItems = waitList.Count;
	}

	void updateRender(int index,GObject render)
	{
		(render as FightWaitRender).updateData(waitList[index]);
	}

	void addGeneral(string generalKey)
	{
		GeneralWaitVo generalWaitVo = null;
		for (int i = 0; i < waitList.Count; i++) {
			if (waitList[i].generalVo.generalDicVo.key == generalKey) {
				generalWaitVo = waitList[i];
				break;
			}
		}
		if (generalWaitVo!=null) {
			// A general still gathering food cannot be sent.
			if (generalWaitVo.readyFood > 0)
				return;
			
			fightMgr.addTeam(generalWaitVo.generalVo.generalDicVo.armyType,generalWaitVo.generalVo.troops,ForceType.SELF,generalWaitVo.generalVo);
			generalWaitVo.resetTime();
			updateUI();
		}
	}

	void timerHandler(TimerVO value)
	{
		txtFood.text = App.ins.dataMgr.resData.getResNum(ResName.FOOD).ToString();
		// Own unit count is shown against a fixed 20.
		txtMyNum.text = App.ins.dataMgr.fightMgr.currentMgr.getAvatarNum(ForceType.SELF) + "/" + 20;
		txtEnemyNum.text = App.ins.dataMgr.fightMgr.currentMgr.getAvatarNum(ForceType.ENEMY).ToString();
		for (int i = 0;i < waitList.Count;i++) {
			// Each general still charging costs 10 food per tick; e.g. 25 food with two charging
			// generals pays 20 and leaves 5, and a third entry then returns early.
			int food = App.ins.dataMgr.resData.getResNum(ResName.FOOD);
			if (food < 10)
				return;
			if(waitList[i].readyFood > 0) {
				App.ins.dataMgr.resData.addRes(ResName.FOOD,-10);
			}
			// readyFood drops by 10 and is clamped at 0; e.g. 15 becomes 5, then 0.
			waitList[i].readyFood = waitList[i].readyFood - 10;
			if (waitList[i].readyFood <= 0) {
				waitList[i].readyFood = 0;
			}
		}
	}

	void fightWin(object value)
	{
		App.ins.utlMgr.timerUtl.unRegist(timerHandler);
	}

	#region common function
	public override void startup()
	{
		base.startup();
		updateUI();
		App.ins.utlMgr.timerUtl.regist(0.2f, -1, timerHandler);
		fightMgr.bind("fightWin", fightWin);
	}

	public override void reset()
	{
		base.reset();
		generalList.numItems = 0;
		App.ins.utlMgr.timerUtl.unRegist(timerHandler);
		fightMgr.unBind("fightWin", fightWin);
	}
	#endregion
}
