/*
 * Character stats window. It shows the name, the experience, and attack, defense and health as
 * base values plus the bonus from worn equipment. On startup one handler is bound to the att, def,
 * hp and exp keys of the player data, so a change to any of them redraws everything. Dispose
 * removes the bindings.
 */
using UnityEngine;
using FairyGUI.Utils;
using FairyGUI;

/// <summary>
/// RoleWindow
/// </summary>
public class RoleWindow:CWindow
{
	//攻击
	public GTextField txtAtt;
	//防御
	public GTextField txtDef;
	//生命
	public GTextField txtHp;
	//经验
	public GTextField txtExp;
	//增加攻击
	public GButton btnAddAtt;
	//增加防御
	public GButton btnAddDef;
	//增加生命
	public GButton btnAddHP;
	//名称
	public GTextField txtName;
	//玩家数据
	private PlayerData playerData;
	public RoleWindow() : base()
	{
	}
	
	public override void ConstructFromXML (XML xml)
	{
		base.ConstructFromXML (xml);
		playerData = App.ins.dataMgr.playerData;
	}
	
	private void propertyChange(object value)
	{
		updateUI();
	}
	
	private void updateUI()
	{
		txtName.text = playerData.name;
		AddPropertyVo ap = playerData.wearData.getAddProperty();
		// The shown value is base plus gear; e.g. 20 base attack with a bonus of 5 shows 25.
		txtAtt.text = (playerData.att + ap.att).ToString();
		txtDef.text = (playerData.def + ap.def).ToString();
		txtHp.text = (playerData.hp + ap.hp).ToString();
		txtExp.text = playerData.exp.ToString();
	}
	
	public override void startup ()
	{
		base.startup ();
		playerData.bind("att",propertyChange);
		playerData.bind("def",propertyChange);
		playerData.bind("hp",propertyChange);
		playerData.bind("exp",propertyChange);
		updateUI();
	}
	
	public override void Dispose ()
	{
		base.Dispose ();
		playerData.unBind("att",propertyChange);
		playerData.unBind("def",propertyChange);
		playerData.unBind("hp",propertyChange);
		playerData.unBind("exp",propertyChange);
	}
}
