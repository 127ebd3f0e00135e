/*
 * Serializable office row with cost and stats. DicMgr.getOfficeByLevel finds it by type and Lv.
 */
using System;

[Serializable]
public class OfficeDicVo
{
	public string id;
	public int type;
	public int Lv;
	/// <summary>
	/// 官府名称-lv1
	/// </summary>
	public string LvName;
	/// <summary>
	/// 官府名称
	/// </summary>
	public string name;
	public string cost;
	public int att;
	public int def;
	public int hp;
	
	public OfficeDicVo()
	{
	}
}
