using System;

[Serializable]
public class CitysDicVo
{
	public string id;
	public string areaId;
	public string name;
	/// <summary>
	/// 是否是特殊城市，0不是1是
	/// </summary>
	public int special;
	public string des;
	/// <summary>
	/// 士兵数量
	/// </summary>
	public string armyNum;
	/// <summary>
	/// 士兵配置
	/// </summary>
	public string armyConfig;
	/// <summary>
	/// 士兵兵种
	/// </summary>
	public string armyType;
	/// <summary>
	/// 奖励，奖励会有几个随机范围
	/// </summary>
	public string reward;

	public CitysDicVo()
	{
	}
}
