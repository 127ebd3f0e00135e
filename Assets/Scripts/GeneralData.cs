/*
 * Owns the list of recruited generals and whether each one is active. Recruiting costs resources
 * and either always succeeds, using the gift cost, or succeeds on a random roll against the
 * dictionary's rate. The number of active generals is capped at SysDef.MAX_ACTIVE_GENERAL.
 * Generals are found by a linear search on the key of their dictionary entry.
 */
using UnityEngine;
using System.Collections.Generic;

public class GeneralData : BaseData
{
    public List<GeneralVo> generalList = new List<GeneralVo>();
    public GeneralData()
    {
    }

    /// <summary>
    /// Unknown and already-owned keys are refused before anything is paid. The gift path adds the
    /// general without activating it.
    /// </summary>
    public bool recruitGeneral(string key,bool useGift=false)
    {
        GeneralDicVo generalDicVo = App.ins.dicMgr.getGeneralByKey(key);
        if(generalDicVo == null){
            App.ins.msgUtl.showMsgById("sys_general_0002");
            return false;
        }
        if(hasGeneral(key)){
            App.ins.msgUtl.showMsgById("sys_general_0003");
            return false;
        }
        if(useGift){
            if(!App.ins.utlMgr.resUtl.reduceRes(generalDicVo.giftCost))return false;
            addGeneral(generalDicVo);
            return true;
        }
        if(!App.ins.utlMgr.resUtl.reduceRes(generalDicVo.cost))return false;
        // The roll is compared with generalDicVo.recurit. Example: with rate 30, a roll of 25
        // recruits and a roll of 31 fails. On failure the cost stays spent.
        int rand = App.ins.utlMgr.randomUtl.getInt(0,100);
        if(rand <= generalDicVo.recurit){
            addGeneral(generalDicVo);
            // A new recruit is activated only if a slot is free; otherwise it stays inactive.
            if(getActiveGeneralNum()<SysDef.MAX_ACTIVE_GENERAL){
                activeGeneral(generalDicVo.key,true);
            }
            return true;
        }
        else{
            App.ins.msgUtl.showMsgById("sys_general_0005");
        }
        return false;
    }
    
    public void addGeneral(GeneralDicVo generalDicVo)
    {
        if(hasGeneral(generalDicVo.key))
        {
            return ;//已经拥有该将领
        }
        GeneralVo generalVo = new GeneralVo(generalDicVo);
        generalList.Add(generalVo);
    }

    /// <summary>
    /// The cap is checked only when activating, so deactivating always works. An unknown key
    /// changes nothing and does not increment generalActive.
    /// </summary>
    public void activeGeneral(string generalKey,bool isActive)
    {
        GeneralVo generalVo = getGeneralByKey(generalKey);
        if(generalVo == null){
            return ;
        }
        if(isActive){
            if(getActiveGeneralNum()>=SysDef.MAX_ACTIVE_GENERAL){
                App.ins.msgUtl.showMsgById("general_0007");
                return ;
            }
        }
        generalVo.isActive = isActive;
        generalActive++;
    }

    /// <summary>
    /// Troops rise by one per paid call until maxTroops is reached.
    /// </summary>
    public bool updateGeneralTroops(string key)
    {
        GeneralVo generalVo = getGeneralByKey(key);
        if(generalVo == null)return false;
        if(generalVo.troops>=generalVo.generalDicVo.maxTroops){
             App.ins.msgUtl.showMsgById("sys_general_0004");
            return false;
        }
        if(App.ins.utlMgr.resUtl.reduceRes(generalVo.generalDicVo.upgradeCost)){
            generalVo.troops ++;
            return true;
        }
            
        return false;
    }

    private GeneralVo getGeneralByKey(string key)
    {
        for(int i=0;i<generalList.Count;i++){
            if(generalList[i].generalDicVo.key == key){
                return generalList[i];
            }
        }
        return null;
    }



    public int getActiveGeneralNum()
    {
        int num = 0;
        for(int i=0;i<generalList.Count;i++){
            if(generalList[i].isActive){
                num ++;
            }
        }
        return num;
    }

    public bool hasGeneral(string key)
    {
        for(int i=0;i<generalList.Count;i++)
        {
            if(generalList[i].generalDicVo.key == key)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// This counter is incremented after each successful activation change.
    /// </summary>
    public int generalActive
    {
        get{ return int.Parse(getProperty("generalActive").ToString());}
        set{ setProperty("generalActive",value,true);}
    }
}
