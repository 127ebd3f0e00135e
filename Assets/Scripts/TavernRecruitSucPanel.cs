/*
 * Recruit success popup. showData looks up a general by key, shows its picture and a message with
 * its name, then shows itself. The confirm button is wired only between startup and reset, and it
 * hides the popup.
 */
using UnityEngine;
using FairyGUI;
/// <summary>
/// 招募武将成功
/// </summary>
public class TavernRecruitSucPanel:CContainer
{
	//武将图标
	public GLoader imgIcon;
	//提示
	public GTextField txtInfo;
	//确定按钮
	public GButton btnSure;
	public TavernRecruitSucPanel() : base()
	{
	}

	public void showData(string generalKey)
	{
		GeneralDicVo generalDicVo = App.ins.dicMgr.getGeneralByKey(generalKey);
		imgIcon.url = App.ins.utlMgr.resUtl.getPic(generalDicVo.key);
		txtInfo.text = App.ins.language.getL("sys_tavern_0001",generalDicVo.name);
		show();
	}

	private void sureHandler()
	{
		hide();
	}
	public override void startup ()
	{
		base.startup ();
		btnSure.onClick.Add(sureHandler);

	}

	public override void reset ()
	{
		base.reset ();
		btnSure.onClick.Remove(sureHandler);
	}
}
