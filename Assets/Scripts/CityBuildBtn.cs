/*
 * Button item for an area entry. updateUI stores the entry and labels the button, and clicking the
 * button broadcasts an open-area notice with the entry id.
 */
using UnityEngine;
using FairyGUI;

/// <summary>
/// CityBuildBtn
/// </summary>
public class CityBuildBtn:CContainer
{
	//建筑按钮
	public GButton btnCity;
	//建筑数据
	private AreaDicVo dicVo;
	public CityBuildBtn() : base()
	{
	}

	public override void ConstructFromXML (FairyGUI.Utils.XML xml)
	{
		base.ConstructFromXML (xml);
		btnCity.onClick.Add(openCity);
	}

	private void openCity(EventContext context)
	{
		// Clicks before updateUI has assigned an entry are ignored.
		if(dicVo == null)
		{
			return;
		}
		//广播一个消息 让ui面板切换 然后显示对应主城内表
		if(context.sender == btnCity)
		{
			sendNotice(NoticeEvent.OPEN_AREA,new object[]{dicVo.id});
		}
	}

	public void updateUI(AreaDicVo value)
	{
		dicVo = value;
		btnCity.text = value.name;
	}
}
