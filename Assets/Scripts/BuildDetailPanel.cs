/*
 * Shows staffing for one building type: name, free people, workers, worker limit, output and an
 * advice line picked by language key. showData looks up the building and draws it. While started,
 * a 0.2 second repeating timer redraws so the numbers follow changes made elsewhere. The adjust
 * button only sends BUILD_ADJUST with the building type, leaving the owning window to open the
 * adjuster.
 */
using FairyGUI;
using FairyGUI.Utils;

public class BuildDetailPanel:CContainer
{
	public GButton btnAdjust;
	public GTextField txtFree;
	public GTextField txtWorker;
	public GTextField txtMaxWorker;
	public GTextField txtProduce;
	public GTextField txtName;
	public GTextField txtTalk;

	private string buildType;
	private BuildingVo buildingVo;
	private BuildData buildData;

	public BuildDetailPanel()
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
		
		txtName.text = buildingVo.buildDicVo.name;
		txtFree.text = buildData.freePeople.ToString();
		txtWorker.text = buildingVo.worker.ToString();
		txtMaxWorker.text = buildingVo.maxWorker.ToString();
		txtProduce.text = buildingVo.getProduce().ToString();

		btnAdjust.visible = true;
		// The house hides the adjust button and picks its advice from free people alone: 6 or more
		// uses house_0004, 5 or fewer house_0005.
		if (buildType == BuildType.HOUSE) {
			btnAdjust.visible = false;
			if (buildData.freePeople > 5)
				txtTalk.text = App.ins.language.getL("house_0004");
			else
				txtTalk.text = App.ins.language.getL("house_0005");
		} else {
			// Other buildings: free people plus an open slot give house_0006, an open slot with
			// nobody free gives house_0007, and a full building gives house_0008.
			if (buildData.freePeople > 0 && (buildingVo.maxWorker - buildingVo.worker) > 0) {
				txtTalk.text = App.ins.language.getL("house_0006");
			} else if ((buildingVo.maxWorker - buildingVo.worker) > 0) {
				txtTalk.text = App.ins.language.getL("house_0007");
			} else {
				txtTalk.text = App.ins.language.getL("house_0008");
			}
		}
	}

	void showAdjustPanel()
	{
		sendNotice(NoticeEvent.BUILD_ADJUST,new object[]{buildType});
	}

	void timerHandler(TimerVO value)
	{
		updateUI();
	}

	public override void startup()
	{
		base.startup();
		btnAdjust.onClick.Add(showAdjustPanel);

		// Registered with repeat count -1 and removed again in reset.
		App.ins.utlMgr.timerUtl.regist(0.2f, -1, timerHandler);
	}

	public override void reset()
	{
		base.reset();
		btnAdjust.onClick.Remove(showAdjustPanel);

		App.ins.utlMgr.timerUtl.unRegist(timerHandler);
	}
}
