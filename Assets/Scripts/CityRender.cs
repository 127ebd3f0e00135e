/*
 * List item for one world city. updateUI turns a zero-based list index into a city key and looks
 * it up in the city table. It then shows the search panel for an occupied city or the info panel
 * otherwise.
 */
using UnityEngine;
using FairyGUI;

/// <summary>
/// CityRender
/// </summary>
public class CityRender:CRender
{
	private WorldCityDicVo worldCityDicVo;
	private WorldCityData worldCityData;
	public CityInfoPanel infoPanel;
	public CitySearchPanel buildPanel;
	public CityRender() : base()
	{
	}

	public override void ConstructFromXML (FairyGUI.Utils.XML xml)
	{
		base.ConstructFromXML (xml);
		worldCityData = App.ins.dataMgr.worldCityData;
	}

	public void updateUI(int index)
	{
		//根据index查找信息
		showCity((index + 1).ToString());
	}

	//显示城市
	private void showCity(string cityId)
	{
		// Both panels are hidden first, so an unknown key leaves neither visible.
		infoPanel.hide();
		buildPanel.hide();
		worldCityDicVo = DicMgr.getInstance().WorldCityDicHp.getValueByKey(cityId) as WorldCityDicVo;
		if(worldCityDicVo == null)
		{
			return;
		}
		bool hasOccupy = worldCityData.hasOccupy(worldCityDicVo.id);
		if(hasOccupy)//当前城池已经占领
		{
			buildPanel.showCity(worldCityDicVo);
		}else//没有的话显示城池信息
		{
			infoPanel.showCity(worldCityDicVo);
		}
	}

	public override void startup()
	{
		base.startup();
	}

	public override void reset ()
	{
		base.reset ();
		infoPanel.hide();
		buildPanel.hide();
	}
}
