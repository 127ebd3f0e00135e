/*
 * Info panel for a city the player has not occupied. showCity reads the city's capture progress
 * from the shared world-city model and picks one of two army configurations. It finds the unit
 * type with the most troops, fills the progress bar and shows itself. The fight button then
 * broadcasts an open-scene notice for the city fight scene, using the city stored by the last
 * showCity call.
 */
using UnityEngine;
using FairyGUI;

/// <summary>
/// CityInfoPanel
/// </summary>
public class CityInfoPanel:CContainer
{
	//城池名
	public GTextField txtName;
	//占领进度
	public GProgressBar progressBar;
	//进度描述
	public GTextField txtConfig;
	//资源描述
	public GTextField txtReward;
	//打
	public GButton btnFight;
	//城市配置数据
	private WorldCityDicVo worldCityDicVo;
	//城池数据
	private WorldCityData worldCityData;
	public CityInfoPanel() : base()
	{
	}

	public override void ConstructFromXML (FairyGUI.Utils.XML xml)
	{
		base.ConstructFromXML (xml);
		worldCityData = App.ins.dataMgr.worldCityData;
		btnFight.onClick.Add(fightHandler);
	}

	/// <summary>
	/// Reads the city stored by showCity, so showCity must have run first.
	/// </summary>
	private void fightHandler(EventContext context)
	{
		//进入战斗
		sendNotice(SystemEvent.OPEN_SCENE,new object[]{ModuleName.SCENE_FIGHT_CITY,worldCityDicVo.id});
	}

	/// <summary>
	/// 显示战斗数据
	/// </summary>
	/// <param name="worldCityDicVo">World city dic vo.--城池数据</param>
	public void showCity(WorldCityDicVo worldCityDicVo)
	{
		this.worldCityDicVo = worldCityDicVo;
		txtName.text = worldCityDicVo.name;

		float current_progress = worldCityData.getCityProgress(worldCityDicVo.id);
		int max_progress = worldCityData.getCityMaxProgress(worldCityDicVo.id);
		//如果 大于等于maxprogress的话 使用第一套兵种配置
		string userConfig = string.Empty;
		// When progress plus the config's add value reaches the maximum, the first configuration
		// is used. For example, current 8 with add 2 and max 10 picks armyConfig, while add 1
		// picks armyConfig2.
		if(current_progress + worldCityDicVo.add >= max_progress)
		{
			userConfig = worldCityDicVo.armyConfig;
		}else
		{
			userConfig = worldCityDicVo.armyConfig2;
		}
		// Entries are split by '#' and fields by ':'. Field 0 is the unit key and field 2 is the
		// troop count. The arrays have three slots, so this relies on at most three entries.
		string[] configArry =  userConfig.Split('#');
		string[] armyNumArry = new string[3];
		string[] keyArry = new string[3];
		for(int i = 0;i < configArry.Length;i++)
		{
			armyNumArry[i] = configArry[i].Split(':')[2];
			keyArry[i] = configArry[i].Split(':')[0];
		}
		//找出兵数量最多的兵种
		int maxIndex = 0;
		// Only the slots the setup filled are compared. Ties keep the earlier index.
		for(int i = 1;i < configArry.Length;i++)
		{
			if(int.Parse(armyNumArry[maxIndex]) < int.Parse(armyNumArry[i]))
			{
				maxIndex = i;
			}
		}
		//兵种描述
		ArmyDicVo armyDicVo = App.ins.dicMgr.ArmyDicHp.getValueByKey(keyArry[maxIndex]) as ArmyDicVo;
		// The unit's name fills the placeholder of the localized "map_0001" text.
		txtConfig.text = App.ins.language.getL("map_0001",armyDicVo.name);
		progressBar.max = max_progress;
		progressBar.value = current_progress;
		show();
	}

	public override void Dispose ()
	{
		base.Dispose ();
		btnFight.onClick.Remove(fightHandler);
	}
}
