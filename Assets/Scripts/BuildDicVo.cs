/*
 * Serializable row for one building level. DicMgr.getBuildByKeyAndLv finds it by key and lv.
 */
using System;

[Serializable]
public class BuildDicVo
{
	public string id;
	public string name;
	// 建筑名称-LV1  key-1 lv-1
	public string key;
	public string cost;

	public int lv;
	public int buildTime;
	public string desc;
	public int isMax;
	public int maxWorker;
	
	public BuildDicVo()
	{
	}
}
