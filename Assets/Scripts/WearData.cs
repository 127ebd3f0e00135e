/*
 * Tracks the player's worn equipment per slot, both in a dictionary and in the public slot field
 * of the same name. Wearing moves items between the bag and the slots through BagData.
 * getAddProperty totals the stats of everything worn.
 */
using UnityEngine;
using System.Collections.Generic;
using Newtonsoft.Json;

public class WearData : BaseData
{
    public WeaponResVo head;
    public WeaponResVo body;
    public WeaponResVo leftHand;
    public WeaponResVo rightHand;

    public WeaponResVo trouser;
    public WeaponResVo leftFoot;
    public WeaponResVo rightFoot;
    public WeaponResVo neck;

   
    public Dictionary<string,WeaponResVo> wearList;
    public WearData()
    {
        wearList = new Dictionary<string, WeaponResVo>();
    }

    /// <summary>
    /// The item must be in the bag. The previous item in the slot goes back to the bag before the
    /// new one is removed from it. part must match a slot field name, because reflexUtil assigns
    /// that field too.
    /// </summary>
    public void wearEquip(WeaponResVo weaponResVo,string part)
    {
        bool hasEquip = App.ins.dataMgr.bagData.hasEquip(weaponResVo);
        
        if(!hasEquip){
            App.ins.trace("this equip is not in bag");
            return ;
        }
        WeaponResVo tempRes;
        wearList.TryGetValue(part,out tempRes);


        if(tempRes !=null){
            wearList.Remove(part);
            App.ins.dataMgr.bagData.pushToBag(tempRes);
        }
        
        App.ins.dataMgr.bagData.removeFrombag(weaponResVo);
        wearList.Add(part,weaponResVo);
        
        App.ins.utlMgr.reflexUtil.setValue(this,weaponResVo,part);
        wearChanged++;
    }

    public int wearChanged
    {
        get{ return int.Parse(getProperty("wearChanged").ToString());}
        set{ setProperty("wearChanged",value,true);}
    }

    /// <summary>
    /// An empty slot returns null.
    /// </summary>
    public WeaponResVo getEquip(string part)
    {
        WeaponResVo tempRes;
        wearList.TryGetValue(part,out tempRes);
        return tempRes;
    }

    /// <summary>
    /// Each worn item contributes its dictionary stats plus its forged bonus.
    /// </summary>
    public AddPropertyVo getAddProperty()
    {
        AddPropertyVo addPropertyVo = new AddPropertyVo();
        foreach(KeyValuePair<string,WeaponResVo> kv in wearList){
            addPropertyVo.att += kv.Value.weaponDicVo.att + kv.Value.addProperty.att;
            addPropertyVo.def += kv.Value.weaponDicVo.def + kv.Value.addProperty.def;
            addPropertyVo.hp += kv.Value.weaponDicVo.hp  + kv.Value.addProperty.hp;
        }
        return addPropertyVo;
    }
}
