using System;

[Serializable]
public class GeneralDicVo
{
	/// <summary>
	/// 编号
	/// </summary>
	public string id;
	/// <summary>
	/// key
	/// </summary>
	public string key;
	/// <summary>
	/// 名称
	/// </summary>
	public string name;
	/// <summary>
	/// 类型
	/// type:1  敢死
	///type:2  重甲
/// type:3  曲臂
/// type:4  白马
	/// </summary>
	public int armyType;
	/// <summary>
	/// 开启等级
	/// </summary>
	public int openLv;
	/// <summary>
	/// 招募花费
	/// </summary>
	public string cost;
	/// <summary>
	/// 士兵数量
	/// </summary>
	public int troops;
	/// <summary>
	/// 最大士兵数量
	/// </summary>
	public int maxTroops;
	/// <summary>
	/// 升级费用倍率
	/// name:贡献1a
	/// name:功勋2a
	/// </summary>
	public string upgradeCost;
	/// <summary>
	/// 武将的基本属性，百分百计算
	/// </summary>
	public string baseProperty;
	/// <summary>
	/// 描述
	/// </summary>
	public string desc;
	/// <summary>
	/// 招募几率
	/// </summary>
	public int recurit;
	/// <summary>
	/// 送礼消耗 null为不能送礼
	/// </summary>
	public string giftCost;
	/// <summary>
	/// 是否可以收买
	/// </summary>
	public bool canRecurit;
	
	public GeneralDicVo()
	{
	}
}
