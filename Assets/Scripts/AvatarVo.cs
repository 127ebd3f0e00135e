/*
 * Combat stats for a single unit: health, attack, defense, speed, range, side and unit type.
 * autoCreate replaces the field defaults with fixed presets for infantry, archers, cavalry and
 * towers.
 */
using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// 人物
/// </summary>
public class AvatarVo : BaseVo
{
	public int hp;//血量
	public int maxHp;// 最大血量

	public string name = string.Empty;//名称
	public int att = 30;////攻击力
	public int def = 1;// 防御力
	public float speed = 10f;// 速度
	public float attRange = 2f;// 攻击范围
	public int force;//阵营 1自己 2敌方
	public int armyType;//兵种

	public AvatarVo()
	{
	}

	/// <summary>
	/// Type and side are set first, then the preset. Any other type, such as artillery or gate,
	/// keeps the defaults, so hp and maxHp stay 0.
	/// </summary>
	public void autoCreate(int armyType,int force)
	{
		this.armyType = armyType;
		this.force = force;
		if (armyType == ArmyType.INFANTRY)
		{
			name = "步兵";
			att = 15;
			def = 10;
			speed = 10f;
			attRange = 2f;
			hp = maxHp = 100;
		}
		else if (armyType == ArmyType.ARCHER)
		{
			name = "弓兵";
			att = 18;
			def = 5;
			speed = 12f;
			attRange = 5f;
			hp = maxHp = 100;
		}
		else if (armyType == ArmyType.CAVALRY)
		{
			name = "骑兵";
			att = 25;
			def = 8;
			speed = 20f;
			attRange = 1.5f;
			hp = maxHp = 60;
		}
		else if (armyType == ArmyType.TOWER)
		{
			name = "箭塔";
			att = 50;
			def = 10;
			speed = 0f;
			attRange = 15f;
			hp = maxHp = 200;
		}
	}
}
