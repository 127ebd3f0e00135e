/*
 * Clickable list item that shows a stage entry's name. A click anywhere on it broadcasts an
 * open-scene notice for the fight window.
 */
using UnityEngine;
using FairyGUI;

/// <summary>
/// ChooseRender
/// </summary>
public class ChooseRender:CContainer
{
	//标题
	public GTextField titleTxt;
	//副本数据
	private GuanKaDicVo dicVo;
	public ChooseRender()
	{
	}
	
	public override void ConstructFromXML (FairyGUI.Utils.XML xml)
	{
		base.ConstructFromXML (xml);
		// The handler is attached to the whole item, not to a child button.
		this.onClick.Add(startNewFight);
	}

	//刷新UI
	public void updateUI(GuanKaDicVo dicVo)
	{
		this.dicVo = dicVo;
		titleTxt.text = dicVo.name;
	}
	//开始新战斗
	private void startNewFight()
	{
		this.sendNotice(SystemEvent.OPEN_SCENE,new object[]{"FightWindow"});
	}
}
