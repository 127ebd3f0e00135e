/*
 * Tracks the player's office level and type. The dictionary entry for that level is cached, and
 * upgrades are gated by the office building's level.
 */
using UnityEngine;
using Newtonsoft.Json;

public class OfficeData : BaseData
{
    private OfficeDicVo _officeDicVo;
    public int officeLv = 1;
    public int officeType = 1;
    private int maxLv = 10;
    public OfficeData()
    {
    }

   
    public override void recoverData()
    {
        base.recoverData();
    }

     /// <summary>
     /// Because of JsonIgnore, this cache is not saved. It is rebuilt lazily from officeLv and
     /// officeType on first access after loading.
     /// </summary>
     [JsonIgnoreAttribute]
    public OfficeDicVo officeDicVo
    {
        get{
            if(_officeDicVo == null){
                _officeDicVo = App.ins.dicMgr.getOfficeByLevel(officeLv,officeType);
            }
            return _officeDicVo;
        }
        set{_officeDicVo = value;}
    }

    /// <summary>
    /// The level is capped at maxLv, and it must also stay below the office building's level.
    /// Example: officeLv 3 with building lv 3 is refused. The cost paid is that of the next level,
    /// and the cached entry is refreshed to the new level.
    /// </summary>
    public bool upgradeOffice()
    {
        if(officeLv < maxLv){
            if(officeLv >= App.ins.dataMgr.buildData.getBuildingVo(BuildType.OFFICE).buildLv){
                App.ins.msgUtl.showMsgById("sys_build_0003");
                return false;
            }
            OfficeDicVo nextOfficeDicVo = App.ins.dicMgr.getOfficeByLevel(officeLv+1,officeType);
            if(!App.ins.utlMgr.resUtl.reduceRes(nextOfficeDicVo.cost)){
                return false;
            }
            officeLv ++;
            this.officeDicVo = App.ins.dicMgr.getOfficeByLevel(officeLv,officeType);
            App.ins.soundUtl.playSound(SoundName.SOUND_SUCCESS);
            return true;
        }
        return false;
    }

    
}
