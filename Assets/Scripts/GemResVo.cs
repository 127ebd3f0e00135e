/*
 * Inventory entry for a gem. After the base item fields are copied, it looks up its gem row using
 * the item row's key. It also holds a forge level and bonus values shown by getAddInfo.
 */
using System;
using AssemblyCSharp;
using UnityEngine;
using Newtonsoft.Json;

public class GemResVo : ResVo
{
	public int forgeLv;
	public AddPropertyVo addProperty;
	public GemDicVo gemDicVo;

	public GemResVo()
	{
		addProperty = new AddPropertyVo();
	}

	public override void parseData(ItemDicVo dicVo, int num)
	{
		base.parseData(dicVo,num);
		this.gemDicVo = DicMgr.getInstance().GemDicHp.getValueByKey(this.itemDicVo.key) as GemDicVo;
	}

	public String getAddInfo()
	{
		return "攻击: +" + this.addProperty.att + "防御: +" + this.addProperty.def + "血量: +" + this.addProperty.hp;
	}
}
