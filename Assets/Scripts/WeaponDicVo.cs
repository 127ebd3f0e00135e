using System;

[Serializable]
public class WeaponDicVo
{
	/// <summary>
	/// 编号
	/// </summary>
	public string id;
	
	/// <summary>
	/// 名称
	/// </summary>
	public string name;
	
	/// <summary>
	/// 攻击
	/// </summary>
	public int att;
	
	/// <summary>
	/// 防御
	/// </summary>
	public int def;
	
	/// <summary>
	/// 血量
	/// </summary>
	public int hp;
	
	/// <summary>
	/// 能装备到部位的类型,多个部位以#隔开 Head/body/
	/// </summary>
	public string part;
	
	public WeaponDicVo()
	{
	}
}
