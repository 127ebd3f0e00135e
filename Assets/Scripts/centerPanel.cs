/*
子UI的构造方法 引用父UI
构造方法中的 ConstructFromXML 通过FGUI更改界面，自动生成
指涉所有子控件实例

子UI startup 方法相当于 onEnter onAdded
可重载

子UI reset 方法相当于 onExit  onRemoved
可重载
*/
public class CenterPanel : CContainer
{
	/// <summary>
	/// This panel has no controls of its own.
	/// </summary>
	public CenterPanel()
	{
		
	}
	public override void ConstructFromXML(FairyGUI.Utils.XML xml)
	{
		base.ConstructFromXML(xml);
	}
}
