using System;

[Serializable]
public class PropertyDicVo
{
	/// <summary>
	/// 编号
	/// </summary>
	public string id;
	
	/// <summary>
	/// 编号
	/// </summary>
	public string key;
	
	/// <summary>
	/// 名称
	/// </summary>
	public string name;
	
	/// <summary>
	/// 描述
	/// </summary>
	public string desc;
	
	/// <summary>
	/// 是否为百分比
	/// </summary>
	public int ispercent;
	
	public PropertyDicVo()
	{
	}
}
