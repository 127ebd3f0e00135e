/*
 * Debug list item for one item-table entry. Assigning itemDicVo shows the name and its gmAdd
 * amount, and clicking the item grants that amount. Plain items go to the resource data, while
 * weapon and gem entries are cast to their typed resource objects and pushed to the bag.
 */
using UnityEngine;
using FairyGUI;


/// <summary>
/// 渲染item
/// </summary>
public class GmAddRender : CContainer
{
	//item名称
	public GTextField txtName;
	//显示数量
	public GTextField txtNum;
	private ItemDicVo _itemDicVo;
	public GmAddRender()
	{
	}
	
	public override void ConstructFromXML (FairyGUI.Utils.XML xml)
	{
		base.ConstructFromXML (xml);
		this.onClick.Add(addItemHandler);
	}
	
	public ItemDicVo itemDicVo
	{
		set
		{
			_itemDicVo = value;
			updateUI();
		}
	}
	
	private void updateUI()
	{
		txtName.text = _itemDicVo.name;
		txtNum.text = _itemDicVo.gmAdd.ToString();
	}
	
	private void addItemHandler(EventContext context)
	{
		// The amount is parsed back from the displayed text, which itemDicVo last set to gmAdd.
		ResVo src = App.ins.utlMgr.resUtl.getResVo(_itemDicVo,int.Parse(txtNum.text));
		if(_itemDicVo.type == ItemType.ITEM)
		{
			App.ins.dataMgr.resData.addRes(src.itemDicVo.key,src.num);
		}else if(_itemDicVo.type == ItemType.WEAPON)
		{
			WeaponResVo waponResVo = src as WeaponResVo;
			App.ins.dataMgr.bagData.pushToBag(waponResVo);
		}else if(_itemDicVo.type == ItemType.GEM)
		{
			GemResVo gemResVo = src as GemResVo;
			App.ins.dataMgr.bagData.pushToBag(gemResVo);
		}
	}
}
