/*
 * Keeps a troop count for infantry, archers and cavalry, each starting at 1. Counts change either
 * directly or by recruiting with food. Recruiting first pays food through the shared resource
 * utility and adds troops only if that payment succeeds.
 */
using UnityEngine;

/// <summary>
/// 兵队信息
/// </summary>
public class ArmyData : BaseData
{
    public int infantryNum = 1; //兵数量步兵
    public int archerNum = 1; //兵数量弓兵
    public int cavalryNum = 1; //兵数量骑兵

    /// <summary>
    /// Any army type other than these three, such as ARTILLERY or GATE, reads as 0.
    /// </summary>
    public int getArmyNum(int armyType)
    {
        switch (armyType)
        {
            case ArmyType.INFANTRY:
                return infantryNum;
            case ArmyType.ARCHER:
                return archerNum;
            case ArmyType.CAVALRY:
                return cavalryNum;
        }

        return 0;
    }

    void setArmyNum(int armyType, int num)
    {
        // Unknown army types fall through without storing anything.
        switch (armyType)
        {
            case ArmyType.INFANTRY:
                infantryNum = num;
                break;
            case ArmyType.ARCHER:
                archerNum = num;
                break;
            case ArmyType.CAVALRY:
                cavalryNum = num;
                break;
        }
    }

    //增加士兵数量
    public bool addArmyNum(int armyType, int num)
    {
        int oldNum = getArmyNum(armyType);
        // A change that would drop the count below zero is refused and leaves it unchanged: 3 plus
        // -5 gives -2, so false is returned.
        if (oldNum + num >= 0)
        {
            setArmyNum(armyType, oldNum + num);
            return true;
        }
        return false;
    }

    //征兵
    public bool recruitArmy(int armyType,int num)
    {
        // Each soldier costs 100 food, so recruiting 5 asks for 500.
        int needFood = num*100;
        ResVo resVo = App.ins.utlMgr.resUtl.getResVo(ItemType.ITEM, "food", needFood);
        if (App.ins.utlMgr.resUtl.reduceRes(resVo))
        {
            addArmyNum(armyType,num);
            return true;
        }
        return false;
    }
}
