/*
 * Holds the player's identity, combat stats, worn equipment and the list of cities entered. Stat
 * values go through BaseData's property store. initFormateDate grants and activates a fixed set of
 * starting generals.
 */
using UnityEngine;
using Newtonsoft.Json;
using DG.Tweening;
using System.Collections.Generic;

public class PlayerData : BaseData
{
    public int sex;
    /// <summary>
    /// wearData is serialized as part of PlayerData.
    /// </summary>
    public WearData wearData;
    public List<string> cityEnterList;

    public string name = string.Empty;
    public PlayerData()
    {
        wearData = new WearData();
        cityEnterList = new List<string>();
    }

    public int exp
    {
        get{ return int.Parse(getProperty("exp").ToString());}
        set{ setProperty("exp",value,true);}
    }

    public int att
    {
        get{ return int.Parse(getProperty("att").ToString());}
        set{ setProperty("att",value,true);}
    }
    
    public int def
    {
        get{ return int.Parse(getProperty("def").ToString());}
        set{ setProperty("def",value,true);}
    }

    public int hp
    {
        get{ return int.Parse(getProperty("hp").ToString());}
        set{ setProperty("hp",value,true);}
    }

    
    /// <summary>
    /// Keys with no dictionary entry are skipped. Activation still obeys the active-general cap,
    /// and addGeneral ignores generals already owned.
    /// </summary>
    public void initFormateDate()
    {
        string[] gerenralKeys = new string[]{"bubingdz","gongbingdz","qibingdz"};
        for(int i=0;i<gerenralKeys.Length;i++){
            GeneralDicVo general = App.ins.dicMgr.getGeneralByKey(gerenralKeys[i]);
            if(general==null){
                continue;
            }
            App.ins.dataMgr.generalData.addGeneral(general);
            App.ins.dataMgr.generalData.activeGeneral(general.key,true);
        }
    }


    /// <summary>
    /// log is JsonIgnored, so it is not written to the save file.
    /// </summary>
    [JsonIgnoreAttribute]
    public string log
    {
        get{ return getProperty("log").ToString();}
        set{ setProperty("log",value,true);}
    }
}
