/*
 * Stores tech levels in two parallel, index-aligned lists. An upgrade pays the cost of the level
 * being reached, up to the highest level listed in the dictionary.
 */
using UnityEngine;
using System.Collections.Generic;

public class TechData : BaseData
{
    public List<string> techIdList = new List<string>();
    public List<int> techLvList = new List<int>();
    public TechData()
    {
    }

    /// <summary>
    /// needLv is the level being reached, so its cost is the one charged. Example: curLv 2 and
    /// maxLv 5 charge the level-3 cost and set level 3. A tech not yet learned pays the level-1
    /// cost.
    /// </summary>
    public bool upgradeTech(string techId)
    {
        
        int curLv = getTechLv(techId);
        int maxLv = getTechMaxLv(techId);
        if(curLv<maxLv){
            int needLv = curLv == 0?1:curLv>=maxLv?maxLv:curLv+1;
            TechDicVo techDicVo = DicMgr.getInstance().getTechByIdAndLv(techId,needLv);
            if(!App.ins.utlMgr.resUtl.reduceRes(techDicVo.cost)){
                return false;
            }
            setTechLv(techId,curLv+1);
            return true;
        }
        return false;
    }

    public int getTechLv(string techId)
    {
       int index = techIdList.IndexOf(techId);
        
        if(index == -1){
            return 0;
        }
        return techLvList[index];
    }

    /// <summary>
    /// The last dictionary entry's level is taken as the maximum, so the entries must end at the
    /// top level. An id with no entries makes the index -1 and throws.
    /// </summary>
    public int getTechMaxLv(string techId)
    {
        List<TechDicVo> list = DicMgr.getInstance().getTechsById(techId);
        return list[list.Count-1].level;
    }

    /// <summary>
    /// A new id appends to both lists together, which keeps them aligned.
    /// </summary>
    public void setTechLv(string techId,int techLv)
    {
        int index = techIdList.IndexOf(techId);
        
        if(index == -1){
            techIdList.Add(techId);
            techLvList.Add(techLv);
        }else{
            techLvList[index] = techLv;
        }
    }
}
