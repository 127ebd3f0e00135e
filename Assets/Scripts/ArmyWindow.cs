using FairyGUI;

/// <summary>
/// The army building's panel, the three army renders and the recruit panel, which opens for the
/// army type that ARMY_RECRUIT carries.
/// </summary>
public class ArmyWindow : CWindow
{
	public ArmyRender armyRender1;
	public ArmyRender armyRender2;
	public ArmyRender armyRender3;
	public ArmyRecruitPanel armyRecruitPanel;
	public BuildInfoPanel buildInfoPanel;

	public ArmyWindow()
	{
		regist("ArmyWindow", "ArmyRender");
		regist("ArmyWindow", "ArmyRecruitPanel");
	}

	public override string[] hasListener()
	{
		return new string[] { NoticeEvent.ARMY_RECRUIT };
	}

	public override void callListener(string noticeName, object[] args = null)
	{
		switch (noticeName)
		{
			case NoticeEvent.ARMY_RECRUIT:
				armyRecruitPanel.showPanel((int)args[0]);
				break;
		}
	}

	public override void startup()
	{
		base.startup();
		armyRender1.updateUI(1);
		armyRender2.updateUI(2);
		armyRender3.updateUI(3);
		armyRecruitPanel.hide();
		buildInfoPanel.showData(BuildType.ARMY);
	}

	public override void reset()
	{
		base.reset();
		buildInfoPanel.hide();
	}
}
