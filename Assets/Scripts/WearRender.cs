/*
 * Equipment slot for one body part. Dropping a ResVo on it equips a weapon through
 * wearData.wearEquip when the weapon's part string contains this slot's part. wearChanged redraws
 * the weapon and gem icons from wearData on the wearChanged event and whenever part is set.
 */
using FairyGUI;
using UnityEngine;
using UnityEngine.UI;

public class WearRender:CContainer
{
	private string _part;
	public GLoader img;
	public GLoader img2;

	public WearRender()
	{

	}

	public override void ConstructFromXML(FairyGUI.Utils.XML xml)
	{
		base.ConstructFromXML(xml);

		onDrop.Add(dropHandler);
		App.ins.dataMgr.playerData.wearData.bind("wearChanged", wearChanged, false);
	}

	public string part {
		get {
			return _part;
		}
		set {
			_part = value;
			// Redraws at once so the slot shows what is worn on the new part.
			wearChanged(null);
		}
	}

	void dropHandler(EventContext context)
	{
		ResVo res = context.data as ResVo;
		// Only items of type WEAPON can be worn.
		if (res.type != ItemType.WEAPON) return;

		WeaponResVo weaponResVo = res as WeaponResVo;

		string parts = weaponResVo.weaponDicVo.part;
		// Matching is by substring: the slot accepts the weapon when its part name occurs anywhere
		// in the weapon's part string.
		if (parts.IndexOf(part) == -1) return;

		App.ins.dataMgr.playerData.wearData.wearEquip(weaponResVo,part);
	}

	void wearChanged(object value=null)
	{
		WeaponResVo equip = App.ins.dataMgr.playerData.wearData.getEquip(part);
		if (equip == null) {
			img.url = string.Empty;
			img2.url = string.Empty;
		} else {
			img.url = App.ins.utlMgr.resUtl.getPic(equip.itemDicVo.icon);
			img2.url = string.Empty;
			// The gem icon is drawn only when the equipped weapon carries a gem.
			if (equip.gemResVo!=null)
				img2.url = App.ins.utlMgr.resUtl.getPic(equip.gemResVo.itemDicVo.icon);
		}
	}
}
