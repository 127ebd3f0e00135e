/*
 * Turns cost and reward strings into lists of ResVo and applies them to the resource store at
 * App.ins.dataMgr.resData. parseRes splits the string, looks up each key in the item dictionary,
 * and lets getResVo choose the ResVo subclass. hasEnoughRes compares each required count with
 * getHasResNum. reduceRes checks everything first and then subtracts, while addReward adds without
 * any check. getRewardShowStr formats a list for display.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using FairyGUI;

public class ResUtl
{
    
	public ResUtl()
    {
        
    }

    
    public string getPic(string path)
    {
        // Builds a FairyGUI item URL inside the Res_Pic package.
        return UIPackage.GetItemURL(ModuleName.RES_PIC,path);
    }    

    
    /// <summary>
    /// Format is "key:num#key:num", e.g. "gold:100#wood:5" gives two entries. An empty segment or a
    /// part with no colon throws, and so does a non-number count.
    /// </summary>
    public List<ResVo> parseRes(string resStr)
    {
        List<ResVo> resArray = new List<ResVo>();
        string[] resArgsArray = resStr.Split('#');
        for (int i = 0; i < resArgsArray.Length; i++)
        {
            string[] temp = resArgsArray[i].Split(':');
            string key = temp[0];
            int num = int.Parse(temp[1]);
            ItemDicVo itemVo = Common.dicMgr.ItemDicHp.getValueByKey(key) as ItemDicVo;
            resArray.Add(this.getResVo(itemVo, num));
        }
        return resArray;
    }

    //得到对应类型的ResVo
    public ResVo getResVo(ItemDicVo value, int num)
    {
        // ITEM, WEAPON and GEM map to ResVo, WeaponResVo and GemResVo; any other item type returns
        // null.
        if (value.type == ItemType.ITEM)
        {
            ResVo result = new ResVo();
            result.parseData(value, num);
            return result;
        }
        else if (value.type == ItemType.WEAPON)
        {
            WeaponResVo result = new WeaponResVo();
            result.parseData(value, num);
            return result;
        }
        else if (value.type == ItemType.GEM)
        {
            GemResVo result = new GemResVo();
            result.parseData(value, num);
            return result;
        }
        return null;

    }


    public ResVo getResVo(string type, string key, int num = 1)
    {
        // Returns null when the dictionary has no item for this type and key.
        ItemDicVo itemVo = App.ins.dicMgr.getItemByTypeAndKey(type, key);
        if (itemVo == null)
        {
            return null;
        }
        return getResVo(itemVo, num);
    }

    //判断是否足够
    public bool hasEnoughRes(List<ResVo> value)
    {
        // Every entry must be covered, and an empty list counts as enough. Entries are checked one
        // by one, so "gold:60#gold:60" passes with 100 gold held.
        for (int i = 0; i < value.Count; ++i)
        {
            if (value[i].num > this.getHasResNum(value[i]))
            {
                return false;
            }
        }
        return true;
        
    }
    //判断是否足够
    public bool hasEnoughRes(ResVo value)
    {
        if (value.num > this.getHasResNum(value))
        {
            return false;
        }
        return true;

    }
    public bool hasEnoughRes(string cost) {
        return hasEnoughRes(this.parseRes(cost));
    }

    //消耗资源
    public bool reduceRes(string cost)
    {
        List<ResVo> comsumeList = this.parseRes(cost);

        // Sufficiency is checked for the whole list before any subtraction, so a failed cost
        // leaves every resource untouched.
        if (this.hasEnoughRes(comsumeList))
        {
            for (int i = 0; i < comsumeList.Count; ++i)
            {
                // Subtraction is done by adding the negated count.
                App.ins.dataMgr.resData.addRes(comsumeList[i].itemDicVo.key, -1 * comsumeList[i].num);
               
            }
            return true;
        }
        else
        {
            // Shows the shared message for insufficient resources, then returns false.
            App.ins.msgUtl.showMsgById("sys_res_0001");
        }
        return false;

    }
    //消耗资源
    public bool reduceRes(ResVo resVo)
    {
        // Unlike the string overload, a shortfall here returns false without showing a message.
        if (this.hasEnoughRes(resVo))
        {
            App.ins.dataMgr.resData.addRes(resVo.itemDicVo.key, -1 * resVo.num);

        }
        else
        {
            return false;
        }
        return true;

    }

    //添加资源资源
    public void addReward(string cost)
    {
        List<ResVo> comsumeList = this.parseRes(cost);
        this.addReward(comsumeList);
    }

    //添加资源资源
    public void addReward(List<ResVo> resList)
    { 
        for (int i = 0; i < resList.Count; ++i)
        {
            // Counts are added as parsed, with no check of their sign or of duplicate keys.
            App.ins.dataMgr.resData.addRes(resList[i].itemDicVo.key, resList[i].num);
        }

    }

    //查询该资源有多少数量
    public int getHasResNum(ResVo value)
    {
        // The amount held is looked up by the item's dictionary key.
        return App.ins.dataMgr.resData.getResNum(value.itemDicVo.key);
    }


    //得到收益的 显示字符串
    public string getRewardShowStr(List<ResVo> value)
    {
        string result = string.Empty;
        for (int i = 0; i < value.Count; ++i)
        {
            // Each entry adds its name, a colon, its count and two spaces, so a non-empty result
            // ends with two spaces.
            result += value[i].name + ": " + value[i].num +"  ";
        }
        return result;
    }
    public string getRewardShowStr(string cost)
    {
        return getRewardShowStr(this.parseRes(cost));
    }


}
