/*
 * Returning-player panel. On startup it shows the saved name, the office name and a portrait
 * picked by office type: 1 gives "role1", any other value "role2". Its enter button opens the main
 * city scene.
 */
using UnityEngine;
using FairyGUI;

/// <summary>
/// 加载界面
/// </summary>
public class EnterPanel: CContainer
{
	public GButton btnEnter;
	//角色姓名
	public GTextField txtName;
	//官职
	public GTextField txtOffice;
	//角色资源
	public GLoader iconImg;
	public EnterPanel() : base()
	{
	}

	private void enterGame()
	{
		NoticeMgr.instance.callListener(SystemEvent.OPEN_SCENE,new object[]{ModuleName.SCENE_MAINCITY});
	}

	private void updateUI()
	{
		iconImg.url = App.ins.utlMgr.urlUtil.getImgUrl(App.ins.dataMgr.officeData.officeType == 1 ? "role1":"role2");
		txtName.text = App.ins.dataMgr.playerData.name;
		txtOffice.text = App.ins.dataMgr.officeData.officeDicVo.name;
	}

	public override void startup ()
	{
		base.startup ();
		updateUI();
		btnEnter.onClick.Add(enterGame);
	}

	public override void reset ()
	{
		base.reset ();
		btnEnter.onClick.Remove(enterGame);
	}
}
