/*
 * Building window that pages through house, farm, wood and iron and shows the info and detail
 * panels for the current type. The detail panel's BUILD_ADJUST notice opens the adjust panel for
 * the type it carries, and BUILD_ADJUST_COMPLETE closes it and redraws both panels. pageIndex is
 * clamped to the array, and reset returns it to 0 and hides all three panels.
 */
using System.Collections.Generic;
using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;

public class BuildWindow:CWindow
{
	public BuildInfoPanel buildInfoPanel;
	public BuildDetailPanel buildDetailPanel;
	public BuildAdjustPanel buildAdjustPanel;
	public GButton btnPre;
	public GButton btnNext;

	Controller c1;

	int pageIndex = 0;
	string[] buildTypeArr;

	public BuildWindow() 
	{
		// Registered in the constructor, ahead of ConstructFromXML.
		regist("BuildWindow", "BuildAdjustPanel");
		regist("BuildWindow", "BuildDetailPanel");
	}

	public override void ConstructFromXML(XML xml)
	{
		base.ConstructFromXML(xml);
		buildTypeArr = new string[] { BuildType.HOUSE, BuildType.FARM, BuildType.WOOD, BuildType.IRON };
		c1 = GetController("c1");
	}

	public override string[] hasListener()
	{
		return new string[]{NoticeEvent.BUILD_ADJUST,NoticeEvent.BUILD_ADJUST_COMPLETE};
	}

	public override void callListener(string noticeName, object[] args)
	{
		switch (noticeName) {
			case NoticeEvent.BUILD_ADJUST:
				// args[0] is the building type string sent by the detail panel.
				buildAdjustPanel.showData(args[0].ToString());
				break;
			case NoticeEvent.BUILD_ADJUST_COMPLETE:
				buildAdjustPanel.hide();
				updateUI();
				break;
			default:
				break;
		}
	}

	void updateUI()
	{
		buildInfoPanel.showData(buildTypeArr[pageIndex]);
		buildDetailPanel.showData(buildTypeArr[pageIndex]);
	}

	void prePage()
	{
		// At the first page the index stays put, but updateUI still redraws.
		if (pageIndex > 0)
			pageIndex--;
		updateUI();
	}

	void nextPage()
	{
		if(pageIndex<buildTypeArr.Length-1)
			pageIndex++;
		updateUI();
	}

	#region common funciton
	public override void startup()
	{
		base.startup();
		updateUI();

		btnPre.onClick.Add(prePage);
		btnNext.onClick.Add(nextPage);
		buildAdjustPanel.hide();
	}

	public override void reset()
	{
		base.reset();
		pageIndex = 0;
		buildInfoPanel.hide();
		buildDetailPanel.hide();
		buildAdjustPanel.hide();

		btnPre.onClick.Remove(prePage);
		btnNext.onClick.Remove(nextPage);
	}
	#endregion
}
