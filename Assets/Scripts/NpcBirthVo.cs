/*
 * Chooses which enemy unit type a city spawns next, and how many. The constructor parses the city
 * row's colon-separated armyType, armyConfig and armyNum strings into parallel arrays.
 * getAddArmyNum counts living units by type and proposes a batch. addArmyNum subtracts that batch
 * from the remaining totals, and hasArmyCanBirth reports whether any units remain to spawn.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using AssemblyCSharp;

/// <summary>
/// NPC配置
/// </summary>
public class NpcBirthVo
{
	public CitysDicVo citysDicVo;
	public int[] npcConfigList;//可同时存在的兵种数量
	public int[] npcTypeList;//兵种类型
	public int[] npcNumList;//兵种总

	/// <summary>
	/// Round-robin cursor kept between calls, so each search starts where the last one stopped.
	/// </summary>
	private int index;

	public NpcBirthVo(CitysDicVo citysDicVo)
	{
		this.citysDicVo = citysDicVo;
		// The three strings need the same number of parts, because position i in each array
		// describes the same unit type.
		npcTypeList = Array.ConvertAll<string, int>(citysDicVo.armyType.Split(':'), StrToInt);
		npcConfigList = Array.ConvertAll<string, int>(citysDicVo.armyConfig.Split(':'), StrToInt);
		npcNumList = Array.ConvertAll<string,int>(citysDicVo.armyNum.Split(':'),StrToInt);
	}
	/// <summary>
	/// 获得应增兵列表
	/// </summary>
	/// <param name="list"></param>
	/// <returns></returns>
	public int[] getAddArmyNum(List<CAvatarMgr> list)
	{
		HashMap aliveNumMap = new HashMap();
		for(int i = 0 ; i < list.Count ; i ++)
		{
			int type = list[i].cAvatarData.armyType;
			if(aliveNumMap.getValueByKey(type) == null)
			{
				aliveNumMap.addValueByKey(type,new BirthNum(type,0));
			}
			(aliveNumMap.getValueByKey(type) as BirthNum).num++;
		}

		// Checks each type at most once per call, starting at the cursor. Returns null after a
		// full pass with nothing to add.
		for(int i = 0 ; i < npcNumList.Length ; i ++)
		{
			if(npcNumList[index] > 0)
			{
				int tempType = npcTypeList[index];
				int tempNum;
				if(aliveNumMap.getValueByKey(tempType) == null)
				{
					//出生最小数量
					tempNum = Math.Min(npcNumList[index],npcConfigList[index]);
					if(tempNum > 0)
					{
						return new int[]{tempType,tempNum};
					}
				}
				else
				{
					int num = (aliveNumMap.getValueByKey(tempType) as BirthNum).num;
					// Tops a type back up to its config size. With config 5 and 2 alive this asks
					// for 3, but only if at least 3 of that type remain.
					tempNum = npcConfigList[index] - num;
					if(num < npcConfigList[index] && tempNum > 0 && tempNum <= npcNumList[index])
					{
						return new int[]{tempType,tempNum};
					}
				}
			}
			index = (index + 1) % npcNumList.Length;
		}
		return null;
	}

	public bool addArmyNum(int[] list)
	{
		int typeIndex = 0 ;
		for(int i = 0 ; i < npcTypeList.Length ; i ++)
		{
			if(npcTypeList[i] == list[0])
			{
				typeIndex = i;
				break;
			}
		}
		// Subtracts only when enough remain. Otherwise nothing changes and it returns false.
		if(npcNumList[typeIndex] >= list[1])
		{
			npcNumList[typeIndex] -= list[1];
			return true;
		}
		return false;
	}

	public bool hasArmyCanBirth()
	{
		for(int i = 0 ; i < npcNumList.Length ; i ++)
		{
			if(npcNumList[i] > 0)
			{
				return true;
			}
		}
		return false;
	}

	public static int StrToInt(string str)
	{
		return int.Parse(str);
	}
}

/// <summary>
/// Count of living units for one type, built while getAddArmyNum tallies the list.
/// </summary>
internal class BirthNum
{
	public int type;
	public int num;
	public BirthNum(int type,int num)
	{
		this.type = type;
		this.num = num;
	}
}
