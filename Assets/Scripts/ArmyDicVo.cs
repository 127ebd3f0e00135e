/*
 * Serializable army row with unit stats. DicMgr.getArmyByType finds a row by its integer type
 * field.
 */
using System;

[Serializable]
public class ArmyDicVo
{
	public string id;
	public string name;
	//兵种类型
	public int type;
	public string attShow;
	public int att;
	public int def;
	public int hp;
	public float speed;
	public float attRange;
	public float attCd;
	public string icon;

	public ArmyDicVo()
	{
	}
}
