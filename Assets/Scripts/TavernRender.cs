/*
 * Tavern list row for one general. It shows locked text when the tavern level is below the
 * general's open level. It shows a done mark when the general is owned, and otherwise the recruit
 * and gift buttons with the cost. The buttons do not recruit; they broadcast notices with the
 * general's key for the tavern window to handle.
 */
using UnityEngine;
using FairyGUI;

///
/// 酒馆
/// 武将列表渲染器
/// 全使用商店的方式 显示已经是否被招募到

/// <summary>
/// TavernRender
/// </summary>
public class TavernRender:CContainer
{
	//渲染对象
	public GLoader imgIcon;
	//名称
	public GTextField txtName;
	//招募按钮
	public GButton btnRecruit;
	//礼物招募按钮
	public GButton btnGift;
	//锁定
	public GTextField txtLock;
	//完成
	public GTextField txtComplete;
	//招募消耗
	public GTextField txtCost;
	//武将数据
	private GeneralDicVo generalDicVo;
	//建筑数据
	private BuildData buildData;
	//武将数据
	private GeneralData generalData;
	public TavernRender() : base()
	{
	}
	
	public override void ConstructFromXML (FairyGUI.Utils.XML xml)
	{
		base.ConstructFromXML (xml);
		buildData = App.ins.dataMgr.buildData;
		generalData = App.ins.dataMgr.generalData;
		//添加点击
		btnRecruit.onClick.Add(recruitHandler);
		btnGift.onClick.Add(giftHandler);
	}
	public void updateUI(GeneralDicVo generalDicVo)
	{
		this.generalDicVo = generalDicVo;

		updateData();
	}

	//刷新状态
	private void updateData()
	{
		// Everything is hidden first, so only the branch below decides what is visible.
		txtComplete.visible = txtLock.visible = btnRecruit.visible = btnGift.visible = txtCost.visible = false;
		// Equal levels unlock; e.g. openLv 3 with tavern level 3 is available.
		if(generalDicVo.openLv <= buildData.tarvenBuildingVo.buildLv)
		{
			//判断武将是否已经拥有
			if(generalData.hasGeneral(generalDicVo.key))
			{
				txtComplete.visible = true;
			}else//可以招募
			{
				btnRecruit.visible = true;
				btnGift.visible = true;
				txtCost.visible = true;
			}
		}else
		{
			txtLock.visible = true;
		}

		// Name, cost and icon are set in every state, even when the cost text is hidden.
		txtName.text = generalDicVo.name;
		//招募消耗
		txtCost.text = App.ins.utlMgr.resUtl.getRewardShowStr(generalDicVo.cost);
		//武将图标
		imgIcon.url = App.ins.utlMgr.resUtl.getPic(generalDicVo.key);
	}
	//招募武将
	private void recruitHandler()
	{
		sendNotice(NoticeEvent.GENERL_RECRUIT_GENERAL,new object[]{generalDicVo.key});
	}
	//使用礼物交换来招募武将
	private void giftHandler()
	{
		sendNotice(NoticeEvent.GENERL_GIFT_RECRUIT_GENERAL,new object[]{generalDicVo.key});
	}
	public override void Dispose ()
	{
		base.Dispose ();
		btnRecruit.onClick.Remove(recruitHandler);
		btnGift.onClick.Remove(giftHandler);
	}
}
