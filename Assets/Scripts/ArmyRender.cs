/*
 * Renders one army row: a 3D model, the current count against capacity, and a recruit button that
 * the army building's level unlocks. updateUI maps row type 1, 2 or 3 to infantry, archer or
 * cavalry, and then refreshes the model and count. The row listens for ARMY_NUM_CHANGE to refresh
 * the count. The button sends ARMY_RECRUIT with the row's army type.
 */
using FairyGUI;
using UnityEngine;

public class ArmyRender : CContainer
{
	public GTextField txtNum;
	public GGraph modelHolder;
	public GTextField txtNo;
	public GButton btnDo;

	private int armyType;
	private BuildData buildData;
	private ArmyData armyData;


	public ArmyRender ()
	{
	}

	public override void ConstructFromXML (FairyGUI.Utils.XML xml)
	{
		base.ConstructFromXML (xml);

		buildData = App.ins.dataMgr.buildData;
		armyData = App.ins.dataMgr.armyData;

		// Added once here and removed in Dispose.
		btnDo.onClick.Add (buyHandler);
	}

	public override string[] hasListener ()
	{
		return new string[]{ NoticeEvent.ARMY_NUM_CHANGE };
	}

	public override void callListener (string noticeName, object[] args)
	{
		switch (noticeName) {
		case NoticeEvent.ARMY_NUM_CHANGE:
			{
				updateArmyNum ();
				break;
			}

		}
	}


	public void updateUI (int type)
	{
		bool isbuy = false;

		// Infantry is always open, archers need level 5 and cavalry need level 10. Any other type
		// leaves the button hidden and armyType unchanged.
		if (type == 1) {
			armyType = ArmyType.INFANTRY;

			isbuy = true;
		} else if (type == 2) {
			armyType = ArmyType.ARCHER;

			isbuy = buildData.armyBuildingVo.buildLv >= 5 ? true : false;
		} else if (type == 3) {
			armyType = ArmyType.CAVALRY;

			isbuy = buildData.armyBuildingVo.buildLv >= 10 ? true : false;
		}

		btnDo.visible = isbuy;
		txtNo.visible = !isbuy;

		updateModel ();
		updateArmyNum ();
	}


	private void updateArmyNum ()
	{
		// Capacity is ten per building level, so at level 5 this shows "count/50".
		txtNum.text = armyData.getArmyNum (armyType) + "/" + buildData.armyBuildingVo.buildLv * 10;
	}

	private void updateModel ()
	{
		GameObject model = Resources.Load (App.ins.utlMgr.urlUtil.getModelUrl (armyType)) as GameObject;
		GameObject modelGo = GameObject.Instantiate (model) as GameObject;
		GoWrapper gw = new GoWrapper (modelGo);

		modelGo.transform.localPosition = new Vector3 (60, -120, 100);
		modelGo.transform.localScale = new Vector3 (60, 60, 60);
		modelGo.transform.localEulerAngles = new Vector3 (0, 140, 0);
		modelHolder.SetNativeObject (gw);
	}


	private void buyHandler ()
	{
		sendNotice (NoticeEvent.ARMY_RECRUIT, armyType);
	}


	public override void Dispose ()
	{
		base.Dispose ();

		btnDo.onClick.Remove (buyHandler);
	}
}
