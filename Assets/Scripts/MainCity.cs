/*
 * Main city module. A list shows one ChooseRender per entry of the stage table, and the tech
 * button broadcasts an open-module notice for the tech info view.
 */
using UnityEngine;
using FairyGUI.Utils;
using FairyGUI;

/// <summary>
/// MainCity
/// </summary>
public class MainCity:CModule
{
	//列表
	public GList chooseList;
	//技术研究
	public GButton techBtn;
	//副本数据
	private HashMap GuanKaDicHp;
	public MainCity() : base()
	{
		// Binds the package's ChooseRender item to that class, so updateChooseRender can cast each
		// list item to it.
		UIObjectFactory.SetPackageItemExtension(UIPackage.GetItemURL("MainCity","ChooseRender"),typeof(ChooseRender));
	}

	public override void ConstructFromXML (XML xml)
	{
		base.ConstructFromXML (xml);
		GuanKaDicHp = Common.dicMgr.GuanKaDicHp;
		techBtn.onClick.Add(clickHandler);
		chooseList.itemRenderer = updateChooseRender;
	}

	private void updateUI()
	{
		// Setting the count makes the list call updateChooseRender once per index.
		chooseList.numItems = GuanKaDicHp.Count;
	}

	//关联渲染列表
	private void updateChooseRender(int index,GObject render)
	{
		(render as ChooseRender).updateUI(GuanKaDicHp.getValueByIndex(index) as GuanKaDicVo);
	}

	private void clickHandler(EventContext context)
	{
		if(context.sender == techBtn)//查看技术研究
		{
			sendNotice(SystemEvent.OPEN_MODULE,new object[]{ModuleName.TECH_INFO});
		}
	}

	public override void startup ()
	{
		base.startup ();
		updateUI();
	}
}
