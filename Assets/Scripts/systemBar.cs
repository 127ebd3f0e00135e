/*
子UI的构造方法 引用父UI
构造方法中的 ConstructFromXML 通过FGUI更改界面，自动生成
指涉所有子控件实例

子UI startup 方法相当于 onEnter onAdded
可重载

子UI reset 方法相当于 onExit  onRemoved
可重载
*/
public class SystemBar : CContainer
{
	public FairyGUI.GButton btnSystem;
	public FairyGUI.GButton btnSave;
	public SystemBar()
	{
	}
	public override void ConstructFromXML(FairyGUI.Utils.XML xml)
	{
		base.ConstructFromXML(xml);
		btnSystem.onClick.Add(openSystemPanel);
		btnSave.onClick.Add(saveHandler);
	}
	//打开系统信息面板
	private void openSystemPanel()
	{
		sendNotice(SystemEvent.OPEN_MODULE, ModuleName.SYSTEM_WINDOW);
	}
	private void saveHandler()
	{
		// The message is shown right after saveData returns.
		App.ins.dataMgr.saveData();
		App.ins.msgUtl.showMsg("Save Complete"); 
	}
	
}
