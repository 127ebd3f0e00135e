/*
 * Office window. updateUI fills a nine-row rank list, shows the current office, builds the cost
 * text for the next rank from the rank table and shows the stat bonus for the current level. The
 * upgrade button asks the office data to upgrade and redraws on success. When there is no next
 * rank, the button is hidden.
 */
using UnityEngine;
using FairyGUI.Utils;
using FairyGUI;

/// <summary>
/// OfficeWindow
/// </summary>
public class OfficeWindow:CWindow
{
	//建筑描述
	public BuildInfoPanel buildInfoPanel;
	//官职图标
	public GImage imgOffice;
	//官职
	public GTextField txtOffice;
	//效果
	public GTextField txtEffect;
	//官职升级
	public GButton btnUpgrade;
	//升级消耗
	public GTextField txtCost;
	//官职队列
	public GList officeList;
	//玩家数据
	private PlayerData playerData;
	//官职数据
	private OfficeData officeData;
	public OfficeWindow() : base()
	{
		regist("OfficeWindow","OfficeRender");
	}

	public override void ConstructFromXML (XML xml)
	{
		base.ConstructFromXML (xml);
		playerData = App.ins.dataMgr.playerData;
		officeData = App.ins.dataMgr.officeData;
		officeList.itemRenderer = updateRender;
	}

	//刷新UI
	private void updateUI()
	{
		officeList.numItems = 9;
		imgOffice.visible = true;
		txtOffice.text =  officeData.officeDicVo.name;
		OfficeDicVo officeDicVo = App.ins.dicMgr.getOfficeByLevel(officeData.officeLv + 1,officeData.officeType);
		//如果还有下一级官职
		if(officeDicVo != null)
		{

			//数据描述
			string[] costArry = officeDicVo.cost.Split('#');
			//升级消耗
			string costStrConfig = App.ins.language.getL("office_3",officeDicVo.name);
			for(int i = 0;i < costArry.Length;i++)
			{
				string[] configArry = costArry[i].Split(':');
				ItemDicVo itemDicVo = App.ins.dicMgr.getItemById(configArry[0]);
				costStrConfig += itemDicVo.name + ": " + int.Parse(configArry[1]) + "  ";
			}
			txtCost.text = costStrConfig;
		}else
		{
			txtCost.text = string.Empty;
			btnUpgrade.visible = false;
		}

		//属性加成效果
		int propertyNum = 10 * (officeData.officeLv  - 1);
		txtEffect.text = App.ins.language.getL("office_4",propertyNum,propertyNum);
	}

	//渲染所有官衔
	private void updateRender(int index, GObject render)
	{
		(render as OfficeRender).updateUI(index + 1);
	}


	//升级
	private void upgradeHandler()
	{
		if(officeData.upgradeOffice())
		{
			updateUI();
		}
	}

	public override void startup ()
	{
		base.startup ();
		updateUI();
		btnUpgrade.onClick.Add(upgradeHandler);
		buildInfoPanel.showData(BuildType.OFFICE);
	}
	
	public override void reset ()
	{
		base.reset ();
		// All rows are removed and disposed, so the next startup rebuilds them.
		officeList.RemoveChildren(0, -1, true);
		buildInfoPanel.hide();
		btnUpgrade.onClick.Remove(upgradeHandler);
	}
}
