/*
 * Serializable row for one level of a technology. Rows that share a kId are that technology's
 * levels.
 */
using System;

[Serializable]
public class TechDicVo
{
	public string id;
	public string kType;
	// 科技类型Id
	public string kId;
	// 科技名称-lv1
	public string name;
	public int level;
	public string info;
	public string add;
	// 是否是百分比，0公式计算
	public int isPercent;
	public string cost;
	public string costAdd;
	
	public TechDicVo()
	{
	}
}
