/*
 * Panel for a city the player has occupied. showCity fetches the city's state record from the
 * shared world-city model and shows search progress, the three troop counts and the recruit cost.
 * From startup to reset, a repeating 0.5 s timer redraws from that record and the three buttons
 * are wired. Recruiting and auto-search go through the model and redraw on success. Searching
 * opens the city fight scene only when progress is full.
 */
using UnityEngine;
using FairyGUI;

/// <summary>
/// CitySearchPanel
/// </summary>
public class CitySearchPanel:CContainer
{
	//城池名
	public GTextField txtName;
	//兵种1的人数
	public GTextField txtInfo1;
	//兵种2的人数
	public GTextField txtInfo2;
	//兵种3的人数
	public GTextField txtInfo3;
	//招募随机兵
	public GButton btnRecruit;
	//招募消耗
	public GTextField txtCost;
	//寻访
	public GButton btnSearch;
	//自动寻访
	public GButton btnAutoSearch;
	//总计寻访进度
	public GProgressBar progressBar;
	//城市数据
	private WorldCityVo worldCityVo;
	//数据配置表
	private WorldCityDicVo worldCityDicVo;
	//数据模型
	private WorldCityData worldCityData;
	public CitySearchPanel() : base()
	{
	}

	public override void ConstructFromXML (FairyGUI.Utils.XML xml)
	{
		base.ConstructFromXML (xml);
		worldCityData = App.ins.dataMgr.worldCityData;
	}

	//显示城市
	public void showCity(WorldCityDicVo worldCityDicVo)
	{
		//初始化文字
		txtName.text = worldCityDicVo.name;
		this.worldCityDicVo = worldCityDicVo;
		//初始化UI数据
		worldCityVo = worldCityData.getCityVo(worldCityDicVo.id);
		updateUI();
		show();
	}

	//每次打开 以及每过0.5s 刷新数据
	private void updateUI(object value = null)
	{
		progressBar.value = worldCityVo.currentSearchProgress;
		progressBar.max = worldCityVo.maxSearchProgress;
		//兵种1
		txtInfo1.text = App.ins.language.getL("map_0002",worldCityVo.army1);
		//兵种2
		txtInfo2.text = App.ins.language.getL("map_0002",worldCityVo.army2);
		//兵种3
		txtInfo3.text = App.ins.language.getL("map_0002",worldCityVo.army3);
		txtCost.text = App.ins.utlMgr.resUtl.getRewardShowStr(worldCityDicVo.recruitCost);
	}
	//招募随机兵种
	private void recruitHandler()
	{
		if(worldCityData.recruit(worldCityVo.cityId))
		{
			updateUI();
			App.ins.msgUtl.showMsgById("map_0007");
		}
	}
	//寻访
	private void searchHandler()
	{
		// Progress must have reached the maximum; otherwise message "map_0005" is shown instead.
		if(worldCityVo.currentSearchProgress >= worldCityVo.maxSearchProgress)
		{
			//进入战斗搜查
			sendNotice(SystemEvent.OPEN_SCENE,new object[]{ModuleName.SCENE_FIGHT_CITY,worldCityVo.cityId});
		}else
		{
			App.ins.msgUtl.showMsgById("map_0005");
		}
	}
	//自动搜查
	private void autoSearchHandler()
	{
		// Needs the same full progress as searching, but resolves through the model instead of
		// opening a scene.
		if(worldCityVo.currentSearchProgress >= worldCityVo.maxSearchProgress)
		{
			if(worldCityData.autoSearch(worldCityVo.cityId))
			{
				updateUI();
				App.ins.msgUtl.showMsgById("map_0006");
			}
		}else
		{
			App.ins.msgUtl.showMsgById("map_0005");
		}
	}
	public override void startup ()
	{
		base.startup ();
		//监听变化
		App.ins.utlMgr.timerUtl.regist(0.5f,-1,updateUI,false);
		btnRecruit.onClick.Add(recruitHandler);
		btnSearch.onClick.Add(searchHandler);
		btnAutoSearch.onClick.Add(autoSearchHandler);
	}

	public override void reset ()
	{
		base.reset ();
		App.ins.utlMgr.timerUtl.unRegist(updateUI);
		btnRecruit.onClick.Remove(recruitHandler);
		btnSearch.onClick.Remove(searchHandler);
		btnAutoSearch.onClick.Remove(autoSearchHandler);
	}
}
