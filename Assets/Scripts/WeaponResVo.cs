/*
 * Inventory entry for a weapon. It adds the weapon row, looked up by the item row's key, plus a
 * forge level, a bonus set and an inlaid gem.
 */
using System;
using AssemblyCSharp;
using Newtonsoft.Json;
using UnityEngine;

public class WeaponResVo : ResVo
{
	public int forgeLv;
	public AddPropertyVo addProperty;
	public GemResVo gemResVo;//镶嵌宝石

	public int att;

	public WeaponDicVo weaponDicVo;

	public WeaponResVo()
	{
		addProperty = new AddPropertyVo();
	}

	public override void parseData(ItemDicVo dicVo, int num)
	{
		base.parseData(dicVo,num);
		this.weaponDicVo = DicMgr.getInstance().WeaponDicHp.getValueByKey(this.itemDicVo.key) as WeaponDicVo;
	}

	public String getAddInfo()
	{
		return "攻击: +" + this.addProperty.att + "防御: +" + this.addProperty.def + "血量: +" + this.addProperty.hp;
	}
}
