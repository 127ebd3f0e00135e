/*
子UI的构造方法 引用父UI
构造方法中的 ConstructFromXML 通过FGUI更改界面，自动生成
指涉所有子控件实例

子UI startup 方法相当于 onEnter onAdded
可重载

子UI reset 方法相当于 onExit  onRemoved
可重载
*/
public class LeftPanel : CContainer
{
	public FairyGUI.GButton btnBuild;
	public FairyGUI.GButton btnArmy;
	
	public FairyGUI.GButton btnMap;
	public FairyGUI.GButton btnTech;
	public LeftPanel()
	{
	}
	public override void ConstructFromXML(FairyGUI.Utils.XML xml)
	{
		base.ConstructFromXML(xml);
		// These handlers are added once at construction and never removed, so they stay active for
		// the panel's lifetime.
		btnBuild.onClick.Add(clickHandler);
		btnArmy.onClick.Add(clickHandler);
		btnMap.onClick.Add(clickHandler);
		btnTech.onClick.Add(clickHandler);
		
	}
	//单击事件处理函数
	private void clickHandler(FairyGUI.EventContext context)
	{
		// The shared handler dispatches by sender reference. Each button sends OPEN_MODULE with
		// its own module name.
		if (context.sender == btnBuild) 
		{
			sendNotice(SystemEvent.OPEN_MODULE, ModuleName.BUILD_WINDOW);
		}
		else if (context.sender == btnArmy) 
		{
			sendNotice(SystemEvent.OPEN_MODULE, ModuleName.ARMY_WINDOW);
		}
		else if (context.sender == btnMap) 
		{
			sendNotice(SystemEvent.OPEN_MODULE, ModuleName.MAP_WINDOW);
		}
		else if (context.sender == btnTech) 
		{
			sendNotice(SystemEvent.OPEN_MODULE, ModuleName.TECH_WINDOW);
		}
		
	}
}
