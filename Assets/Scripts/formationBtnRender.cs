/*
子UI的构造方法 引用父UI
构造方法中的 ConstructFromXML 通过FGUI更改界面，自动生成
指涉所有子控件实例

子UI startup 方法相当于 onEnter onAdded
可重载

子UI reset 方法相当于 onExit  onRemoved
可重载
*/
public class FormationBtnRender : CContainer
{
	public FairyGUI.GButton btnName;

	public FormationBtnRender()
	{
	}
	/// <summary>
	/// The button label is always the name of level 1 of the formation type.
	/// </summary>
	public void updateUI(string formationType)
	{
		FormationDicVo formationDicVo = App.ins.dicMgr.getFormation(formationType,1);
		btnName.text = formationDicVo.name;
	}
	

	/// <summary>
	/// Write only. It sets the button's selected state.
	/// </summary>
	public bool select
	{
		set
		{
			btnName.selected = value;
		}
	}
}
