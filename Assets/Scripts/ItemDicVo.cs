using System;

[Serializable]
public class ItemDicVo : BaseVo
{
	///编号
	public string id;
	///名称
	public string name;
	///描述
	public string info;
	/// <summary>
	/// 类型-
	///道具-item
	///
	///武器-weapon
	///
	///宝石-gem
	/// </summary>
	public string type;
	///图标
	public string icon;
	///key 不同类型有不同的key
	public string key;
	///gm额外增加属性值
	public int gmAdd;

	public ItemDicVo()
	{
	}
}
