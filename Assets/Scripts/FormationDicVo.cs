/*
 * Serializable row for one formation level. DicMgr.getFormation finds it by key and level.
 */
using System;

[Serializable]
public class FormationDicVo
{
	public string id;
	public string name;
	//兵种类型
	public string key;
	public int level;
	public int isMax;
	public string info;
	public string add;
	public string cost;

	public FormationDicVo()
	{
	}
}
