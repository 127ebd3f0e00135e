/*
 * Holds numeric properties parsed from strings in the form "key:value#key:value". getVo creates an
 * instance and parses into it. parseVo clears proList, splits on '#' and then ':', skips keys
 * missing from the property dictionary, and hands each known pair to setValue.
 */
using System;
using System.Collections.Generic;

public class PropertyVo:BaseVo
{
	/*========================
	属性相关
	==========================*/
	public int att;
	//防御力
	public int def;
	//生命值
	public int hp;
	//速度
	public int speed;
	
	//攻击力加成
	public float  attp;
	//防御力加成
	public float  defp;
	
	//属性列表
	public List<string> proList = new List<string>();
	public PropertyVo()
	{
	}
	public static PropertyVo getVo(string addStr)
	{
		PropertyVo vo = new PropertyVo();
		vo.parseVo(addStr);
		return vo;
	}
	
	//字符串转数据VO
	public void parseVo(string addStr)
	{
		proList.Clear();
		if(addStr == null ||addStr == string.Empty)
		{
			return ;
		}
		string[] addStrArr= addStr.Split('#');
		for (int i = 0; i < addStrArr.Length; i++) 
		{
			// For example, "att:10" splits into "att" and "10". Each segment needs a ':', or
			// arr[1] is missing.
			string[] arr = addStrArr[i].ToString().Split(':');
			//找到返回该项
			PropertyDicVo dic = App.ins.dicMgr.getPropertyDic(arr[0]);
			if(dic == null)
			{
				continue;
			}
			setValue(arr[0] ,arr[1]);
			proList.Add(arr[0]);
		}
	}
	//返回属性显示
	public string getPropertyShow(string propName)
	{
		PropertyDicVo dic = App.ins.dicMgr.getPropertyDic(propName);
		return dic.name+App.ins.utlMgr.reflexUtil.getValue(this,propName).ToString();
	}
	
}
