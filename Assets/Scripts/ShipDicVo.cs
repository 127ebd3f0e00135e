using System;

[Serializable]
public class ShipDicVo
{
	public string id;
	public string name;
	/// <summary>
	/// 兵种类型 1医护；2弓兵(增加远程伤害) 3骑兵 4投石车 5盾兵(增加防御)
	/// </summary>
	public int attType;
	/// <summary>
	/// 等级
	/// </summary>
	public int lv;
	public string icon;
	public int att;
	public int def;
	public int hp;
	public int range;
	public float cd;
	public int speed;
	/// <summary>
	/// 战船技
	/// </summary>
	public int bSkill;
	public int callCost;

	public ShipDicVo()
	{
	}
}
