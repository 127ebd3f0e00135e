/*
子UI的构造方法 引用父UI
构造方法中的 ConstructFromXML 通过FGUI更改界面，自动生成
指涉所有子控件实例

子UI startup 方法相当于 onEnter onAdded
可重载

子UI reset 方法相当于 onExit  onRemoved
可重载
*/
public class RightPanel : CContainer
{
	public FairyGUI.GButton btnRole;
	public FairyGUI.GButton btnFight;
	public FairyGUI.GButton btnBag;
	public FairyGUI.GButton btnForge;
	public FairyGUI.GButton btnGem;
	public RightPanel()
	{
	}
	public override void ConstructFromXML(FairyGUI.Utils.XML xml)
	{
		base.ConstructFromXML(xml);
		// These are wired once at construction, with no matching removal.
		btnRole.onClick.Add(clickHandler);
		btnBag.onClick.Add(clickHandler);
		btnForge.onClick.Add(clickHandler);
		btnGem.onClick.Add(clickHandler);
		btnFight.onClick.Add(clickHandler);
		
	}
	//单击事件处理函数
	private void clickHandler(FairyGUI.EventContext context)
	{
		// One handler compares the sender reference and sends OPEN_MODULE for the matching window.
		if (context.sender == btnRole) 
		{
			sendNotice(SystemEvent.OPEN_MODULE, ModuleName.ROLE_WINDOW);
		}
		else if (context.sender == btnBag) 
		{
			sendNotice(SystemEvent.OPEN_MODULE, ModuleName.BAG_WINDOW);
		}
		else if (context.sender == btnForge) 
		{
			sendNotice(SystemEvent.OPEN_MODULE, ModuleName.FORGE_WINDOW);
		}
		else if (context.sender == btnGem) 
		{
			sendNotice(SystemEvent.OPEN_MODULE, ModuleName.GEM_WINDOW);
		}
		else if (context.sender == btnFight) 
		{
			// The fight button opens the same map module as LeftPanel's map button.
			sendNotice(SystemEvent.OPEN_MODULE, ModuleName.MAP_WINDOW);
		}
		
	}
}
