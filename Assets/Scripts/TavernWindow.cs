/*
 * Tavern window that carries out recruitment. Rows broadcast recruit or gift notices, and
 * callListener routes them with the general key. A normal recruit calls the general data directly.
 * A gift recruit first shows a confirmation alert naming the gift cost and recruits only when the
 * player confirms. Each success shows the popup and rebuilds the list of recruitable generals. The
 * list is also rebuilt on the build data's level-change event, which startup binds and reset
 * removes.
 */
using UnityEngine;
using System.Collections.Generic;
using FairyGUI.Utils;
using FairyGUI;

/// <summary>
/// TavernWindow
/// </summary>
public class TavernWindow:CWindow
{
	//建筑描述
	public BuildInfoPanel buildInfoPanel;
	//武将列表
	public GList generalList;
	//招募成功
	public TavernRecruitSucPanel recruitSucPanel;
	//建筑数据
	private BuildData buildData;
	//武将数据
	private GeneralData generalData;
	//数据列表
	private List<GeneralDicVo> generalDataList = new List<GeneralDicVo>();
	public TavernWindow() : base()
	{
		regist("TavernWindow","TavernRender");
		regist("TavernWindow","TavernRecruitSucPanel");
	}
	
	public override void ConstructFromXML (XML xml)
	{
		base.ConstructFromXML (xml);
		generalList.itemRenderer = updateRender;
		buildData = App.ins.dataMgr.buildData;
		generalData = App.ins.dataMgr.generalData;
	}
	
	public override string[] hasListener ()
	{
		return new string[]{NoticeEvent.GENERL_RECRUIT_GENERAL,NoticeEvent.GENERL_GIFT_RECRUIT_GENERAL};
	}

	public override void callListener (string noticeName,object[] args)
	{
		switch(noticeName)
		{
		case NoticeEvent.GENERL_RECRUIT_GENERAL://招募武将
			recruitGeneral(args[0].ToString());
			break;
		case NoticeEvent.GENERL_GIFT_RECRUIT_GENERAL://使用礼物招募武将
			giftRecruitGeneral(args[0].ToString());
			break;
		}
	}
	//招募武将
	private void recruitGeneral(string generalKey)
	{
		// The false argument marks a normal recruit; sureSend passes true for the gift path.
		if(generalData.recruitGeneral(generalKey,false))
		{
			//播放动画
			recruitSucPanel.showData(generalKey);
			//重新刷新
			updateList();
		}
	}
	//礼物交换
	private void giftRecruitGeneral(string generalKey)
	{
		GeneralDicVo generalDicVo = App.ins.dicMgr.getGeneralByKey(generalKey);
		//弹框确认礼物消耗情况
		List<ResVo> giftArry = App.ins.utlMgr.resUtl.parseRes(generalDicVo.giftCost);
		// Only the first parsed gift cost appears in the prompt, as "name" + "x" + "num".
		string giftText = giftArry[0].name + "x" + giftArry[0].num;
		// The general key rides along with the alert and comes back as value in sureSend.
		App.ins.msgUtl.showAlertByArgs(App.ins.language.getL("general_0004",new object[]{giftText}),sureSend,generalKey);
	}
	//显示提示框 以及消耗和拥有数量 然后交换武将 将消耗的物品减去
	private void sureSend(string choose,object value)
	{
		// Any choice other than cancel goes on to recruit.
		if(choose == AlertPanel.CANCEL)
		{
			return;
		}
		string generalKey = value.ToString();
		if(generalData.recruitGeneral(generalKey,true))
		{
			//播放动画
			recruitSucPanel.showData(generalKey);
			//重新刷新
			updateList();
		}
	}
	//刷新列表
	private void updateList(object value = null)
	{
		//生产可以刷新的列表
		generalDataList.Clear();
		HashMap generalDicHp = App.ins.dicMgr.GeneralDicHp;
		for(int i = 0;i < generalDicHp.Count;i++)
		{
			GeneralDicVo generalDicVo = generalDicHp.getValueByIndex(i) as GeneralDicVo;
			if(generalDicVo.canRecurit)
			{
				generalDataList.Add(generalDicVo);
			}
		}
		// updateRender reads generalDataList by index, so the count must match it.
		generalList.numItems = generalDataList.Count;
	}

	//单独渲染一个
	private void updateRender(int index, GObject render)
	{
		(render as TavernRender).updateUI(generalDataList[index]);
	}

	public override void startup ()
	{
		base.startup ();
		buildInfoPanel.showData(BuildType.TAVERN);
		recruitSucPanel.hide();
		//监听建筑等级变化
		buildData.bind("buildLvChange",updateList,true);
	}
	
	public override void reset ()
	{
		base.reset ();
		buildInfoPanel.hide();
		recruitSucPanel.hide();
		buildData.unBind("buildLvChange",updateList);
	}
}
