/*
 * A player's building: its type, level, workers and the dictionary row for its current level.
 */
using UnityEngine;
using Newtonsoft.Json;

public class BuildingVo
{
	public int targetLv;
	public float buildEndTime;
	public int worker;
	public int maxWorker;

	[JsonIgnore]
	public BuildDicVo buildDicVo;

	public string buildType = string.Empty;
	private int _buildLv = 1;
	public int buildLv
	{
		get
		{
			return _buildLv;
		}
		set
		{
			_buildLv = value;
			// The row is looked up by buildType, so buildType must be set before the level. The
			// constructor sets it first.
			buildDicVo = App.ins.dicMgr.getBuildByKeyAndLv(buildType,buildLv);
			maxWorker = buildDicVo.maxWorker;
		}
	}

	public BuildingVo(string buildType)
	{
		this.buildType = buildType;
		this.worker = 0;
		this.buildLv = 1;
	}

	public int getFreeSpace()
	{
		return this.maxWorker - this.worker;
	}

	/// <summary>
	/// Output is ten per worker, so 3 workers give 30.
	/// </summary>
	public int getProduce()
	{
		return worker * 10;
	}
}
