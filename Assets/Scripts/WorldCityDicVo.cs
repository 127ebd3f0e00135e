using System;

[Serializable]
public class WorldCityDicVo
{
	public string id;
	public string name;
	/// <summary>
	/// 蟑螂每秒提供多少
	/// </summary>
	public int add;
	/// <summary>
	/// 防守所需总进度
	/// </summary>
	public int total;
	/// <summary>
	/// 蟑螂配置
	/// </summary>
	public string armyConfig;
	/// <summary>
	/// 蟑螂配置两种以上
	/// </summary>
	public string armyConfig2;
	/// <summary>
	/// 蟑螂可招募最大人数
	/// </summary>
	public int maxNum;
	/// <summary>
	/// 防守所获得奖励
	/// </summary>
	public string reward;
	/// <summary>
	/// 永久产出
	/// </summary>
	public string foreverReward;
	/// <summary>
	/// 搜寻产出的数量比
	/// </summary>
	public int gap;
	/// <summary>
	/// 搜寻消耗
	/// </summary>
	public string searchCost;
	/// <summary>
	/// 招募花费
	/// </summary>
	public string recruitCost;
	/// <summary>
	/// 搜寻奖励
	/// </summary>
	public string searchReward;

	public WorldCityDicVo()
	{
	}
}
