/*
 * Worker-allocation panel for one building. showData caps a slider at the smaller of free people
 * plus current workers and the building's worker limit, and the min and max buttons snap it to
 * either end. The sure button writes the slider value into the building, raises
 * BUILD_ADJUST_COMPLETE and plays a success sound. The data stores are fetched in
 * ConstructFromXML, so showData depends on construction having run.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

public class BuildAdjustPanel:CContainer
{
	public GButton btnSure;
	public GButton btnMin;
	public GButton btnMax;
	public GSlider slider;
	public GTextField txtDes;

	private string type;
	private int maxPeople;
	private BuildingVo buildingVo;
	private ResData resData;
	private BuildData buildData;

	public BuildAdjustPanel()
	{
		
	}
	public override void ConstructFromXML(XML xml)
	{
		base.ConstructFromXML(xml);
		buildData = App.ins.dataMgr.buildData;
		resData = App.ins.dataMgr.resData;
	}

	public void showData(string buildType)
	{
		buildingVo = buildData.getBuildingVo(buildType);

		// Current workers count as available because they can be reassigned; e.g. 3 free and 2
		// working with maxWorker 4 gives min(5, 4) = 4.
		int availablePeople = buildData.freePeople + buildingVo.worker;
		maxPeople = Mathf.Min(availablePeople, buildingVo.maxWorker);

		slider.max = maxPeople;
		slider.value = buildingVo.worker;

		show();
	}

	void changePeopleHandler(EventContext context)
	{
		// Convert.ToInt16 rounds the float slider value to the nearest whole number, ties to even.
		int empNo = System.Convert.ToInt16(slider.value);
		if (empNo <= buildingVo.maxWorker) {
			buildingVo.worker = empNo;
			sendNotice(NoticeEvent.BUILD_ADJUST_COMPLETE, null);
			App.ins.soundUtl.playSound(SoundName.SOUND_SUCCESS);
		}
	}

	void minHandler()
	{
		slider.value = 0;
	}

	void maxHandler()
	{
		slider.value = maxPeople;
	}

	public override void startup()
	{
		base.startup();
		btnMin.onClick.Add(minHandler);
		btnMax.onClick.Add(maxHandler);
		btnSure.onClick.Add(changePeopleHandler);
	}

	public override void reset()
	{
		base.reset();
		btnMin.onClick.Remove(minHandler);
		btnMax.onClick.Remove(maxHandler);
		btnSure.onClick.Remove(changePeopleHandler);
	}
}
