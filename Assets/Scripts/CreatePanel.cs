/*
 * Character creation panel. The two arrow buttons set the office type to 1 or 2, which switches
 * the office text and the portrait. The create button stores the typed name and the type in the
 * shared data, initializes player data, saves, and opens the main city scene.
 */
using UnityEngine;
using FairyGUI;

/// <summary>
/// 创建角色界面
/// </summary>
public class CreatePanel: CContainer
{
	public GButton btnCreate;
	//角色姓名
	public GTextField txtName;
	//选择官职
	public GButton btnPre;
	public GButton btnNext;
	//角色资源
	public GLoader iconImg;
	//官职
	public GTextField txtOffice;
	//当前选择的 
	private int selectIndex = 1;
	public CreatePanel() : base()
	{
	}

	private void updateUI()
	{
		if(selectIndex == 1)
		{
			txtOffice.text = App.ins.language.getL("office_1");
			iconImg.url = App.ins.utlMgr.urlUtil.getImgUrl("role1");
		}else
		{
			txtOffice.text = App.ins.language.getL("office_2");
			iconImg.url = App.ins.utlMgr.urlUtil.getImgUrl("role2");
		}
	}
	//上一个官职
	private void prePage()
	{
		selectIndex = 1;
		updateUI();
	}
	//下一个官职
	private void nextPage()
	{
		selectIndex = 2;
		updateUI();
	}
	//进入游戏
	private void enterGame()
	{
		PlayerData playerData = App.ins.dataMgr.playerData;
		// An empty name stops here, so nothing is stored or saved.
		if(txtName.text == string.Empty)
		{
			return;
		}
		playerData.name = txtName.text;
		App.ins.dataMgr.officeData.officeType = selectIndex;
		//这里要开始初始化数据
		playerData.initFormateDate();
		App.ins.dataMgr.saveData();
		NoticeMgr.instance.callListener(SystemEvent.OPEN_SCENE,new object[]{ModuleName.SCENE_MAINCITY});
	}

	public override void startup ()
	{
		base.startup ();
		// Resetting to 1 makes each opening start on the first office.
		selectIndex = 1;
		updateUI();
		btnCreate.onClick.Add(enterGame);
		btnPre.onClick.Add(prePage);
		btnNext.onClick.Add(nextPage);
	}

	public override void reset ()
	{
		base.reset ();
		btnCreate.onClick.Remove(enterGame);
		btnPre.onClick.Remove(prePage);
		btnNext.onClick.Remove(nextPage);
	}
}
