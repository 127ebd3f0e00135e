/*
 * Startup window that chooses between creating a character and entering the game. A non-empty
 * saved player name shows the enter panel and the delete button; otherwise the create panel
 * appears. Deleting wipes all saved data and repeats the check.
 */
using UnityEngine;
using FairyGUI.Utils;
using FairyGUI;

/// <summary>
/// LoadingWindow
/// </summary>
public class LoadingWindow:CWindow
{
	public GButton btnDel;
	//创建角色
	public CreatePanel createPanel;
	//加载界面
	public EnterPanel enterPanel;
	public LoadingWindow() : base()
	{
		regist("LoadingWindow","CreatePanel");
		regist("LoadingWindow","EnterPanel");
	}

	public override void ConstructFromXML (XML xml)
	{
		base.ConstructFromXML (xml);
	}

	//刷新UI
	private void updateUI()
	{
		//根据数据显示是创建角色还是进入游戏
		PlayerData playerData = App.ins.dataMgr.playerData;
		if(playerData.name != string.Empty)
		{
			enterPanel.show();
			createPanel.hide();
			btnDel.visible = true;
		}else
		{
			enterPanel.hide();
			createPanel.show();
			btnDel.visible = false;
		}
	}

	//删除所有数据
	private void deletAllData()
	{
		App.ins.dataMgr.deletAllData();
		updateUI();
	}

	public override void startup ()
	{
		base.startup ();
		updateUI();
		btnDel.onClick.Add(deletAllData);
	}

	public override void reset ()
	{
		base.reset ();
		// Both panels are hidden here; the next startup chooses again.
		enterPanel.hide();
		createPanel.hide();
		btnDel.onClick.Remove(deletAllData);
	}
}
