/*
 * Saved world-city progress, held as one record per city and created on the first progress change.
 * Reaching full defense progress marks a city occupied. timerHandler then advances search progress
 * on occupied cities about once per second, using recruited troops and a base speed. autoSearch
 * works on a fully defended city: it pays a cost, grants the search reward and resets search
 * progress.
 */
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;
using Newtonsoft.Json;

/// <summary>
/// 世界城市
/// </summary>
public class WorldCityData : BaseData
{
	public string reward;
	public List<WorldCityVo> cityList;//当前内容

	/// <summary>
	/// Time accumulated across timer calls. Only whole seconds are taken out, so the remainder is
	/// kept.
	/// </summary>
	private float timer;//累积时间

	public WorldCityData()
	{
		cityList = new List<WorldCityVo>();
	}

	public float getCityProgress(string cityId)
	{
		for (int i = 0; i < cityList.Count; i++)
		{
			if (cityList[i].cityId == cityId)
			{
				return cityList[i].progress;
			}
		}
		// A city with no record reports 0 progress.
		return 0f;
	}

	public int getCityMaxProgress(string cityId)
	{
		for (int i = 0; i < cityList.Count; i++)
		{
			if (cityList[i].cityId == cityId)
			{
				return cityList[i].maxProgress;	
			}
		}
		// With no record, it falls back to the dictionary total, so the id must exist in
		// WorldCityDicHp.
		WorldCityDicVo worldCityDicVo = DicMgr.getInstance().WorldCityDicHp.getValueByKey(cityId) as WorldCityDicVo;
		return worldCityDicVo.total;
	}

	//是否已经占领
	public bool hasOccupy(string cityId)
	{
		for (int i = 0; i < cityList.Count; i++)
		{
			if (cityList[i].cityId == cityId && cityList[i].isOccupy)
			{
				return true;
			}
		}
		return false;
	}

	public WorldCityVo getCityVo(string cityId)
	{
		for (int i = 0; i < cityList.Count; i++)
		{
			if (cityList[i].cityId == cityId)
			{
				return cityList[i];
			}
		}
		// Returns null when the city has no record yet.
		return null;
	}

	/// <summary>
	/// 改变城市防守内容
	/// </summary>
	/// <param name="progress">进度</param>
	public void changeCityProgress(string cityId, float progress, int maxProgress)
	{
		for (int i = 0; i < cityList.Count; i++)
		{
			if (cityList[i].cityId == cityId)
			{
				cityList[i].progress = progress;
				// Occupation is never cleared, so a later lower progress keeps the city occupied.
				if (progress >= maxProgress)
				{
					cityList[i].isOccupy = true;
				}
				// Each progress change is saved immediately.
				App.ins.dataMgr.saveData();
				return;
			}
		}
		// No record yet: it creates one, occupied at once if this first progress already reaches
		// the maximum.
		WorldCityVo vo = new WorldCityVo();
		vo.cityId = cityId;
		vo.progress = progress;
		vo.maxProgress = maxProgress;
		vo.isOccupy = progress >= maxProgress;
		cityList.Add(vo);
		App.ins.dataMgr.saveData();
	}


	public bool recruit(string cityId)
	{
		// Needs an existing record. The cost is paid before any troops are added.
		WorldCityVo cityVo = getCityVo(cityId);
		if (cityVo == null)
		{
			return false;
		}
		WorldCityDicVo dicVo = DicMgr.getInstance().WorldCityDicHp.getValueByKey(cityId) as WorldCityDicVo;
		if (App.ins.utlMgr.resUtl.reduceRes(dicVo.recruitCost))
		{
			int rand = App.ins.utlMgr.randomUtl.getInt(0, 100);
			int num = 0;
			// A roll below 50 adds to army1 and a roll below 80 adds to army2. Anything else adds
			// to army3.
			if (rand < 50)
			{
				num = App.ins.utlMgr.randomUtl.getInt(0, 15);
				cityVo.army1 += num;
			}
			else if (rand < 80)
			{
				num = App.ins.utlMgr.randomUtl.getInt(0, 10);
				cityVo.army2 += num;
			}
			else
			{
				num = App.ins.utlMgr.randomUtl.getInt(0, 5);
				cityVo.army3 += num;
			}
			return true;
		}
		return false;
	}

	/// <summary>
	/// 自动搜索
	/// </summary>
	/// <returns></returns>
	public bool autoSearch(string cityId)
	{
		WorldCityVo cityVo = getCityVo(cityId);
		// Allowed only for a recorded city whose defense progress has reached maxProgress.
		// currentSearchProgress is not checked.
		if (cityVo == null || cityVo.progress < cityVo.maxProgress)
		{
			return false;
		}
		WorldCityDicVo dicVo = DicMgr.getInstance().WorldCityDicHp.getValueByKey(cityId) as WorldCityDicVo;
		if (App.ins.utlMgr.resUtl.reduceRes(dicVo.searchCost))
		{
			App.ins.utlMgr.resUtl.addReward(dicVo.searchReward);
			clearSearchProgress(cityId);
			return true;
		}
		return false;
	}

	public void clearSearchProgress(string cityId)
	{
		// Expects a record to exist. autoSearch calls this only after getCityVo has returned one.
		WorldCityVo cityVo = getCityVo(cityId);
		cityVo.currentSearchProgress = 0f;
	}

	public void timerHandler()
	{
		// Each call adds TIMER_GAP (0.02), so about 50 calls make one tick. Subtracting 1 instead
		// of zeroing keeps the overshoot.
		timer += SysDef.TIMER_GAP;
		if (timer < 1)
		{
			return;
		}
		timer--;
		WorldCityVo cityVo = null;
		for (int i = 0; i < cityList.Count; i++)
		{
			cityVo = cityList[i];
			if (!cityVo.isOccupy)
			{
				//如果防守未被占领不产生进度
				continue;
			}
			// A city whose search progress is already full is skipped, so none of its troops are
			// spent.
			if (cityVo.currentSearchProgress >= cityVo.maxSearchProgress)
			{
				continue;
			}
			// Each tick uses at most one soldier of each kind. With default speeds, one of each
			// adds 5 + 15 + 50, plus the base 1, for 71.
			if (cityVo.army1 > 0)
			{
				cityVo.army1--;
				cityVo.currentSearchProgress += cityVo.addSpeed1 * 5;
			}
			if (cityVo.army2 > 0)
			{
				cityVo.army2--;
				cityVo.currentSearchProgress += cityVo.addSpeed2 * 5;
			}
			if (cityVo.army3 > 0)
			{
				cityVo.army3--;
				cityVo.currentSearchProgress += cityVo.addSpeed3 * 5;
			}
			cityVo.currentSearchProgress += cityVo.addSpeed;
			// Capped at maxSearchProgress, which is 1000 by default.
			if (cityVo.currentSearchProgress >= cityVo.maxSearchProgress)
			{
				cityVo.currentSearchProgress = cityVo.maxSearchProgress;
			}
		}
	}
}
