/*
 * Loads the game's configuration tables from an asset bundle and turns each serialized list into a
 * HashMap keyed by the rows' id field. LoadDic is a coroutine: it downloads the bundle, takes the
 * main asset and hands it to setInstance. setInstance stores the asset as the static instance and
 * builds the maps. After that the private lists are emptied and nulled, so only the public
 * HashMaps hold data. The query methods scan those maps in index order and return the first match,
 * or null. Technology rows are also grouped by kId into TechTypeDicHp.
 */
using AssemblyCSharp;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Reflection;
using UnityEngine;

/// <summary>
/// 字典管理类
/// </summary>
public class DicMgr : ScriptableObject
{
	public string version;
	/// <summary>
	/// Table names. A name N is matched by exact spelling to the private field NDicList and to the
	/// public field NDicHp.
	/// </summary>
	[SerializeField]
	private List<string> dicNameList;
	
	#region 字典List
	//关卡
	[SerializeField]
	private List<GuanKaDicVo> GuanKaDicList;
	
	//科技
	[SerializeField]
	private List<TechDicVo> TechDicList;
	
	//道具
	[SerializeField]
	private List<ItemDicVo> ItemDicList;
	
	//武器
	[SerializeField]
	private List<WeaponDicVo> WeaponDicList;
	
	//角色
	[SerializeField]
	private List<NpcDicVo> NpcDicList;
	
	//宝石
	[SerializeField]
	private List<GemDicVo> GemDicList;
	
	//区域
	[SerializeField]
	private List<AreaDicVo> AreaDicList;
	
	//城市
	[SerializeField]
	private List<CitysDicVo> CitysDicList;
	
	//官府
	[SerializeField]
	private List<OfficeDicVo> OfficeDicList;
	
	//建筑
	[SerializeField]
	private List<BuildDicVo> BuildDicList;
	
	//道具效果
	[SerializeField]
	private List<PropertyDicVo> PropertyDicList;
	
	//收编武将
	[SerializeField]
	private List<GeneralDicVo> GeneralDicList;
	
	//兵种字典
	[SerializeField]
	private List<ArmyDicVo> ArmyDicList;
	
	//阵型字典
	[SerializeField]
	private List<FormationDicVo> FormationDicList;
	
	//世界城市
	[SerializeField]
	private List<WorldCityDicVo> WorldCityDicList;
	#endregion
	
	//以一下转换为 HashMap
	#region 字典HashMap，存储
	//关卡
	public HashMap GuanKaTypeDicHp;//类型
	public HashMap GuanKaDicHp;
	
	//科技
	public HashMap TechDicHp;
	
	//道具
	public HashMap ItemDicHp;
	
	//武器
	public HashMap WeaponDicHp;
	
	//角色
	public HashMap NpcDicHp;
	
	//宝石
	public HashMap GemDicHp;
	
	//区域
	public HashMap AreaDicHp;
	
	//城市
	public HashMap CitysDicHp;
	
	//官府
	public HashMap OfficeDicHp;
	
	//建筑
	public HashMap BuildDicHp;
	
	//道具效果
	public HashMap PropertyDicHp;
	
	//收编武将
	public HashMap GeneralDicHp;
	
	//兵种字典
	public HashMap ArmyDicHp;
	
	//阵型字典
	public HashMap FormationDicHp;
	
	//世界城市
	public HashMap WorldCityDicHp;
	
	//科技类型
	public HashMap TechTypeDicHp;
	#endregion
	
	/// <summary>
	/// Set only through setInstance, so getInstance returns null until LoadDic has finished.
	/// </summary>
	private static DicMgr _instance;
	
	public static IEnumerator LoadDic()
	{
		WWW www = new WWW(Common.streamingAssetsPath+ "/DicMgr.assetbundle");
		// The coroutine resumes only after the download completes, so the bundle is available on
		// the next line.
		yield return www;
		// Uses an as cast, so a main asset that is not a DicMgr gives null here.
		var asset = www.assetBundle.mainAsset as DicMgr;
		// The maps are built here, before the bundle is unloaded below.
		setInstance(asset);
		// The dictionary stays; the bundle and the download are released.
		www.assetBundle.Unload(false);
		www.Dispose();
	}
	
	/// <summary>
	/// 另外将所有的字典集合收集到新的，已便调用
	/// </summary>
	private void composeDictionary()
	{
		Type type = typeof(DicMgr);
		List<string> dicList = _instance.dicNameList;
		foreach(var dicItem in dicList)
		{
			// For the name Tech this reads the private instance field TechDicList.
			FieldInfo field = type.GetField(dicItem+"DicList",BindingFlags.NonPublic | BindingFlags.Instance);
			IList subDicList = field.GetValue(_instance) as IList;
			// Looked up as a public field only. A list with no matching NDicHp field is still
			// cleared below, so its rows are dropped.
			FieldInfo fieldHashmap = type.GetField(dicItem+"DicHp");
			if(fieldHashmap != null)
			{
				HashMap subDicHp = new HashMap();
				for(int i = 0 ; i < subDicList.Count ; i ++ )//遍历subDicList
				{
					Type subType = subDicList[i].GetType();
					// Every row type must have a public id field. Its ToString value becomes the
					// map key.
					FieldInfo fieldID = subType.GetField("id", BindingFlags.Public | BindingFlags.Instance);
					String strkey = fieldID.GetValue(subDicList[i]).ToString();
					subDicHp.addValueByKey(strkey,subDicList[i]);
				}
				fieldHashmap.SetValue(_instance,subDicHp);
			}
			// The source list is emptied and the field nulled after conversion. The HashMap keeps
			// the row objects themselves.
			subDicList.Clear();
			field.SetValue(_instance, null);
		}
		// Runs last because parseTech reads the finished TechDicHp.
		specialParse();
	}
	/// <summary>
	/// 处理特殊数据的数据
	/// </summary>
	private void specialParse()
	{
		parseTech();
	}

	/// <summary>
	/// 解析科技，按类型区分
	/// </summary>
	private void parseTech()
	{
		// Groups rows by kId in TechDicHp order. For example, three rows with kId X become one
		// list of three under key X.
		TechTypeDicHp = new HashMap();
		for(int i = 0 ; i < this.TechDicHp.Count ; i ++)
		{
			TechDicVo techDicVo = this.TechDicHp.getValueByIndex(i) as TechDicVo;
			if(this.TechTypeDicHp.getValueByKey(techDicVo.kId) == null)
			{
				this.TechTypeDicHp.addValueByKey(techDicVo.kId,new	List<TechDicVo>());
			}
			List<TechDicVo> techList = this.TechTypeDicHp.getValueByKey(techDicVo.kId) as List<TechDicVo>;
			techList.Add(techDicVo);
		}
	}
	
	/// <summary>
	/// composeDictionary empties and nulls the source lists, so each asset can be composed only
	/// once.
	/// </summary>
	public static void setInstance(DicMgr value)
	{
		_instance = value;
		_instance.composeDictionary();
	}
	
	public static DicMgr getInstance()
	{
		return _instance;
	}
	
	public List<CitysDicVo> getCitysByAreaId(string areaId)
	{
		//遍历出所有属于该区域的城市
		List<CitysDicVo> list = new List<CitysDicVo>();
		// Linear scan. When no city has this areaId it returns an empty list, not null.
		for (int i = 0; i < CitysDicHp.Count ; i ++)
		{
			CitysDicVo tempCityDic = CitysDicHp.getValueByIndex(i) as CitysDicVo;
			if (tempCityDic.areaId == areaId)
			{
				list.Add(tempCityDic);
			}
		}
		return list;
	}
	public List<TechDicVo> getTechsById(string techId)
	{
		// Collects every level row that shares this kId, in map order.
		List<TechDicVo> list = new List<TechDicVo>();
		for (int i = 0; i < TechDicHp.Count; i ++)
		{
			TechDicVo tempTechDicVo = TechDicHp.getValueByIndex(i) as TechDicVo;
			if (tempTechDicVo.kId == techId)
			{
				list.Add(tempTechDicVo);
			}
		}
		return list;
	}

	public TechDicVo getTechByIdAndLv(String techId,int techLv)
	{
		// Returns the first row whose kId and level both match, or null.
		for (int i = 0; i < TechDicHp.Count; i ++)
		{
			TechDicVo tempTechDicVo = TechDicHp.getValueByIndex(i) as TechDicVo;
			if (tempTechDicVo.kId == techId && tempTechDicVo.level == techLv)
			{
				return tempTechDicVo;
			}
		}
		return null;
	}

	/// <summary>
	/// 获得当前类型的科技
	/// </summary>
	/// <param name="techType"></param>
	/// <returns></returns>
	public List<String> getTechIdByType(string techType)
	{
		// Returns the distinct kIds of this kType in first-seen order. IndexOf keeps each id only
		// once, so rows A1, A2, B1 give [A, B].
		List<String> list = new List<String>();
		for (int i = 0; i < TechDicHp.Count; i ++)
		{
			TechDicVo tempTechDicVo = TechDicHp.getValueByIndex(i) as TechDicVo;
			if (tempTechDicVo.kType == techType && list.IndexOf(tempTechDicVo.kId) == -1)
			{
				list.Add(tempTechDicVo.kId);
			}
		}
		return list;
	}
	/// <summary>
	/// 可指定配置名
	/// </summary>
	/// <param name="level"></param>
	/// <param name="type"></param>
	/// <returns></returns>
	public OfficeDicVo getOfficeByLevel(int level,int type)
	{
		// Both type and Lv must match. Returns null if none does.
		for (int i = 0; i < this.OfficeDicHp.Count; i++)
		{
			OfficeDicVo tempOfficeDicVo = OfficeDicHp.getValueByIndex(i) as OfficeDicVo;
			if (tempOfficeDicVo.type == type && tempOfficeDicVo.Lv == level)
			{
				return tempOfficeDicVo;
			}
		}
		return null;
	}

	//获得物品信息
	public ItemDicVo getItemById(string itemId)
	{
		// A direct lookup by row id, unlike the scans in the other queries.
		ItemDicVo dicVo = ItemDicHp.getValueByKey(itemId) as ItemDicVo;
		return dicVo;
	}

	public ItemDicVo getItemByTypeAndKey(string type,string key)
	{
		// Returns the first item whose type and key both match.
		for(int i = 0 ; i < ItemDicHp.Count ; i ++)
		{
			ItemDicVo dicVo = ItemDicHp.getValueByIndex(i) as ItemDicVo;
			if(dicVo.type == type && dicVo.key == key)
			{
				return dicVo;
			}
		}
		return null;
	}
	
	public BuildDicVo getBuildByKeyAndLv(String key,int lv)
	{
		// Called from BuildingVo's buildLv setter. Returns null when no row has this key and
		// level.
		for (int i = 0 ; i < BuildDicHp.Count ; i ++)
		{
			BuildDicVo buildDicVo = BuildDicHp.getValueByIndex(i) as BuildDicVo;
			if (buildDicVo.key == key && buildDicVo.lv == lv)
			{
				return buildDicVo;
			}
		}
		return null;
	}
	
	/// <summary>
	/// 获得收编武将配置
	/// </summary>
	/// <param name="index"></param>
	/// <returns></returns>
	public GeneralDicVo getGeneralByIndex(int index)
	{
		// The index is a position in GeneralDicHp's order, not an id.
		return GeneralDicHp.getValueByIndex(index) as GeneralDicVo;
	}
	public GeneralDicVo getGeneralByKey(string key)
	{
		// Linear scan on key, returning the first match or null.
		for(int i = 0 ; i < GeneralDicHp.Count ; i ++)
		{
			GeneralDicVo genDicVo = GeneralDicHp.getValueByIndex(i) as GeneralDicVo;
			if(genDicVo.key == key)
			{
				return genDicVo;
			}
		}
		return null;
	}
	
	public ArmyDicVo getArmyByType(int armyType)
	{
		// Returns the first row whose integer type matches armyType.
		for (int i = 0 ; i < ArmyDicHp.Count ; i ++)
		{
			ArmyDicVo armyDicVo = ArmyDicHp.getValueByIndex(i) as ArmyDicVo;
			if (armyDicVo.type == armyType)
			{
				return armyDicVo;
			}
		}
		return null;
	}
	
	/// <summary>
	/// level defaults to 1, so getFormation(key) returns the level-1 row.
	/// </summary>
	public FormationDicVo getFormation(string formationType,int level = 1)
	{
		for (int i = 0 ; i < FormationDicHp.Count ; i ++)
		{
			FormationDicVo tempFormationDicVo = FormationDicHp.getValueByIndex(i) as FormationDicVo;
			if (tempFormationDicVo.key == formationType && tempFormationDicVo.level == level)
			{
				return tempFormationDicVo;
			}
		}
		return null;
	}
	
	public PropertyDicVo getPropertyDic(string key)
	{
		// Returns the first row with this key, or null.
		for (int i = 0 ; i < PropertyDicHp.Count ; i ++)
		{
			PropertyDicVo tempPropertyDicVo = PropertyDicHp.getValueByIndex(i) as PropertyDicVo;
			if (tempPropertyDicVo.key == key)
			{
				return tempPropertyDicVo;
			}
		}
		return null;
	}
}
