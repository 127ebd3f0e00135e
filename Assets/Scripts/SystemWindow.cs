/*
 * Debug window. Four buttons add fixed amounts to the player's attack (+5), defense (+3), health
 * (+100) and experience (+150). A list shows one GmAddRender per item-table entry for granting
 * items.
 */
using UnityEngine;
using FairyGUI.Utils;
using FairyGUI;


/// <summary>
/// SystemWindow
/// </summary>
public class SystemWindow:CWindow
{
	//攻击
	public GButton btnAtt;
	public GButton btnDef;
	//生命
	public GButton btnHp;
	public GButton btnExp;
	//道具按钮
	public GList itemList;
	public SystemWindow() : base()
	{
		
		regist("SystemWindow","GmAddRender");
	}
	
	public override void ConstructFromXML (XML xml)
	{
		base.ConstructFromXML (xml);
		btnAtt.onClick.Add(addAtt);
		btnDef.onClick.Add(addDef);
		btnHp.onClick.Add(addHp);
		btnExp.onClick.Add(addExp);
		itemList.itemRenderer = updateRender;
	}
	
	private void updateRender(int index, GObject render)
	{
		(render as GmAddRender).itemDicVo = Common.dicMgr.ItemDicHp.getValueByIndex(index) as ItemDicVo;
	}

	private void addAtt(EventContext context)
	{
		App.ins.dataMgr.playerData.att += 5;
	}
	private void addDef(EventContext context)
	{
		App.ins.dataMgr.playerData.def += 3;
	}
	
	private void addHp(EventContext context)
	{
		App.ins.dataMgr.playerData.hp += 100;
	}
	private void addExp(EventContext context)
	{
		App.ins.dataMgr.playerData.exp += 150;
	}
	
	public override void startup ()
	{
		base.startup ();
		// The list count equals the item table size, and updateRender gives each row the entry at
		// its index.
		itemList.numItems = Common.dicMgr.ItemDicHp.Count;
	}
}
