/*
 * Shows a panel for recruiting units of one army type, with a slider that picks the count and is
 * capped by the current food stock. showPanel stores the type, rebuilds the 3D model and slider
 * limits, then shows the panel. The button handlers are attached in startup and detached in reset.
 * A successful recruit broadcasts ARMY_NUM_CHANGE, plays a sound, shows a message and hides the
 * panel.
 */
using System;
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

public class ArmyRecruitPanel : CContainer
{
	public GGraph modelHolder;
	public GButton btnRecruit;
	public GButton btnCancel;
	public GButton btnHalf;
	public GButton btnMax;
	public GSlider slider;

	private int armyType;
	private ResData resData;
	private ArmyData armyData;


	public ArmyRecruitPanel ()
	{
	}

	public override void ConstructFromXML (FairyGUI.Utils.XML xml)
	{
		base.ConstructFromXML (xml);

		resData = App.ins.dataMgr.resData;
		armyData = App.ins.dataMgr.armyData;
	}

	public void showPanel (int armyType)
	{
		this.armyType = armyType;
		updateUI ();
		show ();
	}

	private void updateUI ()
	{
		// Each call loads and instantiates a new copy of the model and places it in modelHolder.
		GameObject model = Resources.Load (App.ins.utlMgr.urlUtil.getModelUrl (armyType)) as GameObject;
		GameObject modelGo = GameObject.Instantiate (model) as GameObject;
		GoWrapper gw = new GoWrapper (modelGo);

		modelGo.transform.localPosition = new Vector3 (60, -120, 100);
		modelGo.transform.localScale = new Vector3 (60, 60, 60);
		modelGo.transform.localEulerAngles = new Vector3 (0, 140, 0);
		modelHolder.SetNativeObject (gw);

		// One unit costs 100 food, so 250 food gives a limit of 2 units.
		slider.max = getMaxNum ();
		halfhandler ();

		// With under 100 food the limit is 0, so recruiting is disabled.
		btnRecruit.enabled = (slider.max == 0) ? false : true;
	}

	private int getMaxNum ()
	{
		return resData.food / 100;
	}

	private void halfhandler ()
	{
		slider.value = slider.max / 2;
	}

	private void maxHandler ()
	{
		slider.value = slider.max;
	}

	private void recruitHandler ()
	{
		// Converts the slider's value to a whole unit count.
		int count = Convert.ToInt16 (slider.value);
		if (armyData.recruitArmy (armyType, count)) {
			sendNotice (NoticeEvent.ARMY_NUM_CHANGE, null);

			App.ins.soundUtl.playSound (SoundName.SOUND_SUCCESS);
			App.ins.msgUtl.showMsgById ("sys_army_0001");

			hide ();
		} else {
			App.ins.msgUtl.showMsgById ("sys_army_0002");
		}
	}



	public override void startup ()
	{
		base.startup ();

		btnHalf.onClick.Add (halfhandler);
		btnMax.onClick.Add (maxHandler);
		btnRecruit.onClick.Add (recruitHandler);
		btnCancel.onClick.Add (hide);
	}

	public override void reset ()
	{
		base.reset ();

		btnHalf.onClick.Remove (halfhandler);
		btnMax.onClick.Remove (maxHandler);
		btnRecruit.onClick.Remove (recruitHandler);
		btnCancel.onClick.Remove (hide);

	}
}
