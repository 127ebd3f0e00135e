/*
 * World map window. A virtual list holds one CityRender for each entry of the world-city table,
 * and each item receives its index when rendered.
 */
using UnityEngine;
using FairyGUI.Utils;
using FairyGUI;

/// <summary>
/// MapWindow
/// </summary>
public class MapWindow:CWindow
{
	//城市
	public GList cityList;
	
	public MapWindow() : base()
	{
		//注册所有界面类
		regist("MapWindow","CityRender");
		regist("MapWindow","CityInfoPanel");
		regist("MapWindow","CitySearchPanel");
	}
	
	public override void ConstructFromXML (XML xml)
	{
		base.ConstructFromXML (xml);
		// In virtual mode item objects are reused while scrolling, so every render call must
		// redraw the whole item.
		cityList.SetVirtual();
		cityList.itemRenderer = renderList;
	}
	
	public override string[] hasListener ()
	{
		return new string[]{NoticeEvent.OPEN_AREA};
	}
	
	public override void callListener (string noticeName, object[] args)
	{
		switch(noticeName)
		{
		case NoticeEvent.OPEN_AREA:
			break;
		}
	}
	
	private void renderList(int index,GObject item)
	{
		(item as CityRender).updateUI(index);
	}
	
	public override void startup ()
	{
		base.startup ();
		//开始添加所有城市
		cityList.numItems = DicMgr.getInstance().WorldCityDicHp.Count;
	}

	public override void reset ()
	{
		base.reset ();
		// Clearing both the count and the pool drops every item, so the next startup builds them
		// again.
		cityList.numItems = 0;
		cityList.itemPool.Clear();
	}
}
