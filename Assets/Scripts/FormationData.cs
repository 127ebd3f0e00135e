/*
 * Stores formation levels in two parallel lists, where index i of the level list belongs to index
 * i of the type list. Upgrades are gated by the dictionary's max flag and by the formation
 * building's level.
 */
using UnityEngine;
using System.Collections.Generic;

public class FormationData : BaseData
{
    public List<string> formationTypeList = new List<string>();
    public List<int> formationLvList = new List<int>();
    public FormationData()
    {
    }


    /// <summary>
    /// The current level must be below the formation building's level. Example: formation lv 2 with
    /// building lv 2 shows the message and refuses. Resources are taken only after both checks
    /// pass.
    /// </summary>
    public bool upgradeFormation(string formationType)
    {
        FormationDicVo formationDicVo = App.ins.dicMgr.getFormation(formationType,getFormationLv(formationType));
        if(formationDicVo.isMax == 1){
            return false;
        }
        if(formationDicVo.level >= App.ins.dataMgr.buildData.getBuildingLv(BuildType.FORMATION)){
            App.ins.msgUtl.showMsgById("sys_build_0003");
            return false;
        }
        if(!App.ins.utlMgr.resUtl.reduceRes(formationDicVo.cost))return false;
        setFormationLv(formationType,formationDicVo.level+1);
        return true;
    }

    /// <summary>
    /// A formation never set has level 0.
    /// </summary>
    public int getFormationLv(string formationType)
    {
        int index = formationTypeList.IndexOf(formationType);
        
        if(index == -1){
            return 0;
        }
        return formationLvList[index];
    }

    /// <summary>
    /// This returns 10 for every formation type.
    /// </summary>
    public int getFormationMaxLv(string formationType)
    {
        return 10;
    }

    /// <summary>
    /// A new type appends to both lists together, which keeps their indices aligned.
    /// </summary>
    public void setFormationLv(string formationType,int formationLv)
    {
        int index = formationTypeList.IndexOf(formationType);
        
        if(index == -1){
            formationTypeList.Add(formationType);
            formationLvList.Add(formationLv);
        }else{
            formationLvList[index] = formationLv;
        }
    }
}
