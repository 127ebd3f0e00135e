/*
 * Holds the player's inventory as three dictionaries keyed by item keyId: weapons, gems, and
 * everything else, with each item's type choosing the dictionary. pushToBag and removeFrombag are
 * the only methods here that change the contents, and both increment bagChanged afterwards. The
 * getters copy dictionary values into new lists, so callers can change those lists without
 * touching the bag. WearData and ForgeData move items in and out through these methods when
 * equipping or inlaying.
 */
using UnityEngine;
using System.Collections.Generic;

public class BagData : BaseData
{
    /// <summary>
    /// A weapon is stored under its keyId, so the bag holds at most one weapon per keyId.
    /// </summary>
    public Dictionary<string,WeaponResVo> weaponList;
    public Dictionary<string,GemResVo> gemList;

    public Dictionary<string,ResVo> otherList;

    public BagData()
    {
        weaponList = new Dictionary<string, WeaponResVo>();
        gemList = new Dictionary<string, GemResVo>();
        otherList = new Dictionary<string, ResVo>();
    }

    /// <summary>
    /// This counter is kept in the base class's property store rather than in a field; callers read
    /// the count of bag mutations from it.
    /// </summary>
    public int bagChanged
    {
        get{ return int.Parse(getProperty("bagChanged").ToString());}
        set{ setProperty("bagChanged",value,true);}
    }

    /// <summary>
    /// This is true when the dictionary chosen by the item's type has an entry under its keyId.
    /// TryGetValue leaves the out variable null on a miss, which produces false.
    /// </summary>
    public bool hasEquip(WeaponResVo value)
    {
        ResVo tempVo;
        if(value.type == ItemType.WEAPON){
            WeaponResVo weaponVo;
            weaponList.TryGetValue(value.keyId,out weaponVo);
            tempVo = weaponVo;
        }else if(value.type == ItemType.GEM){
            GemResVo gemVo;
            gemList.TryGetValue(value.keyId,out gemVo);
            tempVo = gemVo;
        }else{
            otherList.TryGetValue(value.keyId,out tempVo);
        }
        return tempVo == null?false:true;
    }

    /// <summary>
    /// If an item with the same keyId is already in that dictionary, it is removed first so that
    /// Add does not throw on the duplicate key. The most recently pushed item wins.
    /// </summary>
    public void pushToBag(ResVo value)
    {
        if(value.type == ItemType.WEAPON){
            if(weaponList.ContainsKey(value.keyId)){
                weaponList.Remove(value.keyId);
            }
            weaponList.Add(value.keyId,value as WeaponResVo);
        }else if(value.type == ItemType.GEM){
            if(gemList.ContainsKey(value.keyId)){
                gemList.Remove(value.keyId);
            }
            gemList.Add(value.keyId,value as GemResVo);
        }else{
            if(otherList.ContainsKey(value.keyId)){
                otherList.Remove(value.keyId);
            }
            otherList.Add(value.keyId,value);
        }
        
        // This runs on every push, including one that replaced an existing entry.
        bagChanged ++;
    }

    /// <summary>
    /// The counter is incremented even when no entry had that keyId.
    /// </summary>
    public void removeFrombag(ResVo value)
    {
        if(value.type == ItemType.WEAPON){
            if(weaponList.ContainsKey(value.keyId)){
                weaponList.Remove(value.keyId);
            }
        }else if(value.type == ItemType.GEM){
            if(gemList.ContainsKey(value.keyId)){
                gemList.Remove(value.keyId);
            }
        }else{
            if(otherList.ContainsKey(value.keyId)){
                otherList.Remove(value.keyId);
            }
        }
        bagChanged++;
    }

    /// <summary>
    /// The list holds all weapons, then all gems, then other items. Within each group, order
    /// follows the dictionary's enumeration order.
    /// </summary>
    public List<ResVo> getBagItemArr()
    {
        List<ResVo> tempArr = new List<ResVo>();
        foreach(KeyValuePair<string,WeaponResVo> kv in weaponList){
            tempArr.Add(kv.Value);
        }
        foreach(KeyValuePair<string,GemResVo> kv in gemList){
            tempArr.Add(kv.Value);
        }
        foreach(KeyValuePair<string,ResVo> kv in otherList){
            tempArr.Add(kv.Value);
        }
        return tempArr;
    }

    public List<ResVo> getWeaponList()
    {
        List<ResVo> tempArr = new List<ResVo>();
        foreach(KeyValuePair<string,WeaponResVo> kv in weaponList){
            tempArr.Add(kv.Value);
        }
        return tempArr;
    }

    public List<ResVo> getGemList()
    {
         List<ResVo> tempArr = new List<ResVo>();
        foreach(KeyValuePair<string,GemResVo> kv in gemList){
            tempArr.Add(kv.Value);
        }
        return tempArr;
    }

    /// <summary>
    /// This returns a fresh random value from randomUtl with bounds 10 and 20 on every call;
    /// nothing is stored.
    /// </summary>
    public int getRange(){
        return App.ins.utlMgr.randomUtl.getInt(10,20);
    }
    
}
