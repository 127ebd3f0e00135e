/*
 * Upgrade panel for one building, showing its level, the upgrade description and cost, and a
 * countdown while an upgrade runs. updateUI takes the dictionary entry from getBuildByKeyAndLv at
 * the current level and hides the cost and upgrade button at max level. It starts a 0.2 second
 * timer when buildEndTime is set, and timerHandler removes that timer once the end time passes.
 * Pressing the button during an upgrade offers to finish it for gold through an alert; otherwise
 * it calls buildAdd. The buildLvChange binding redraws after level changes.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

public class BuildInfoPanel:CContainer
{
	public GButton btnUp;
	public GTextField txtLv;
	public GTextField txtTime;
	public GTextField txtDesc;
	public GTextField txtCost;
	public GTextField txtCostName;

	private string buildType;
	private BuildingVo buildingVo;
	private BuildData buildData;

	public BuildInfoPanel()
	{
		
	}
	public override void ConstructFromXML(XML xml)
	{
		base.ConstructFromXML(xml);
		buildData = App.ins.dataMgr.buildData;
	}

	public void showData(string buildType)
	{
		this.buildType = buildType;
		buildingVo = buildData.getBuildingVo(buildType);

		updateUI();
		show();
	}

	void updateUI()
	{
		if (buildingVo == null)
			return;
		
		txtLv.text = "Lv." + buildingVo.buildLv.ToString();

		// Fetched with the current buildLv; its cost and desc are what the panel shows for the
		// upgrade.
		BuildDicVo nextBuildDicVo = App.ins.dicMgr.getBuildByKeyAndLv(buildingVo.buildType,buildingVo.buildLv);
		if (buildingVo.buildDicVo.isMax == 1) {
			txtCost.text = string.Empty;
			txtCostName.visible = false;
			btnUp.visible = false;

			txtDesc.text = nextBuildDicVo.desc;
		} else {
			btnUp.visible = true;
			txtCostName.visible = true;
			txtCost.text = App.ins.utlMgr.resUtl.getRewardShowStr(nextBuildDicVo.cost);

			// The office description is built by buildData from the next level number and the
			// dictionary text.
			if (buildingVo.buildDicVo.key == BuildType.OFFICE) {
				txtDesc.text = buildData.getOfficeBuildDes(buildingVo.buildLv + 1,nextBuildDicVo.desc);
			} else {
				txtDesc.text = nextBuildDicVo.desc;
			}
		}

		// A positive buildEndTime marks an upgrade in progress, and the button caption switches to
		// common_0002.
		if (buildingVo.buildEndTime > 0) {
			btnUp.text = App.ins.language.getL("common_0002");
			App.ins.utlMgr.timerUtl.regist(0.2f, -1, timerHandler);
		} else {
			btnUp.text = App.ins.language.getL("common_0001");
		}

		// Called directly so the time label is correct at once rather than after the first tick.
		timerHandler();
	}

	void timerHandler(TimerVO value = null)
	{
		// Remaining seconds as the difference of buildEndTime and systemTime, shown as the raw
		// float.
		float time = buildingVo.buildEndTime - App.ins.systemTime;
		if (time > 0) {
			txtTime.text = time.ToString ();
		} else {
			txtTime.text = string.Empty;
			App.ins.utlMgr.timerUtl.unRegist(timerHandler);
		}
	}

	void clickHandler(EventContext context)
	{
		if (context.sender == btnUp) {
			if (buildingVo.buildEndTime > 0) {
				// One gold per started 10 seconds left: 25 seconds gives ceil(2.5) = 3.
				int gold = (int)Mathf.Ceil((buildingVo.buildEndTime - App.ins.systemTime) / 10);
				string msg = App.ins.language.getL("common_0003",gold);
				App.ins.msgUtl.showAlert(msg, callHandler);
			} else {
				if (buildData.buildAdd(buildType)) {
					updateUI ();
				}
			}
		}
	}

	void callHandler(string result)
	{
		if (result == AlertPanel.OK) {
			ResVo goldResVo = App.ins.utlMgr.resUtl.getResVo(ItemType.ITEM,"gold",1);
			// Recomputed on confirm, since time has passed while the alert was open.
			goldResVo.num = (int)Mathf.Ceil((buildingVo.buildEndTime - App.ins.systemTime)/10);
			if (App.ins.utlMgr.resUtl.reduceRes(goldResVo)) {
				// Setting the end time to now makes the next tick see time 0, which clears the
				// label and unregisters the timer.
				buildingVo.buildEndTime = App.ins.systemTime;
				
				App.ins.msgUtl.showMsgById("sys_build_0002");
			}else{
				App.ins.msgUtl.showMsgById("sys_gold_0001");
			}
		}
	}

	void buildLvChange(System.Object value)
	{
		updateUI();
	}

	#region common function
	public override void startup()
	{
		base.startup();
		// Bound with the true flag; reset unbinds it and also stops the countdown timer.
		buildData.bind("buildLvChange",buildLvChange,true);
		btnUp.onClick.Add(clickHandler);
	}

	public override void reset()
	{
		base.reset();
		buildData.unBind("buildLvChange", buildLvChange);
		btnUp.onClick.Remove(clickHandler);
		App.ins.utlMgr.timerUtl.unRegist(timerHandler);
	}
	#endregion
}
