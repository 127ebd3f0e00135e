/*
子UI的构造方法 引用父UI
构造方法中的 ConstructFromXML 通过FGUI更改界面，自动生成
指涉所有子控件实例

子UI startup 方法相当于 onEnter onAdded
可重载

子UI reset 方法相当于 onExit  onRemoved
可重载
*/
public class BottomPanel : CContainer
{
	/// <summary>
	/// All nine buttons share clickHandler, which tells them apart by comparing context.sender with
	/// these fields. A new button needs a field, a branch there, and an Add and Remove pair.
	/// </summary>
	public FairyGUI.GButton btnOffice;
	public FairyGUI.GButton btnBuild;
	public FairyGUI.GButton btnArmy;
	public FairyGUI.GButton btnMap;
	public FairyGUI.GButton btnTech;
	
	public FairyGUI.GButton btnChallenge;
	public FairyGUI.GButton btnTavern;
	public FairyGUI.GButton btnGeneral;
	public FairyGUI.GButton btnFormation;
	
	public BottomPanel()
	{
		
	}
	/// <summary>
	/// startup does not change visibility, so these three buttons stay hidden when the panel is
	/// started again.
	/// </summary>
	public override void ConstructFromXML(FairyGUI.Utils.XML xml)
	{
		base.ConstructFromXML(xml);
		// These buttons are hidden, but startup still adds their listeners.
		btnTech .visible = false;
		btnChallenge.visible = false;
		btnArmy.visible = false;
	}
	//单击事件处理函数
	private void clickHandler(FairyGUI.EventContext context)
	{
		// Senders are compared by reference, in this order. A sender that matches none of the
		// fields sends no notice.
		if (context.sender == btnOffice) 
		{
			sendNotice(SystemEvent.OPEN_MODULE, ModuleName.OFFICE_WINDOW);
		}
		else if (context.sender == btnBuild) 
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
		else if (context.sender == btnTavern) 
		{
			sendNotice(SystemEvent.OPEN_MODULE, ModuleName.TAVERN_WINDOW);
		}
		else if (context.sender == btnGeneral) 
		{
			sendNotice(SystemEvent.OPEN_MODULE, ModuleName.GENERAL_WINDOW);
		}
		else if (context.sender == btnFormation) 
		{
			sendNotice(SystemEvent.OPEN_MODULE, ModuleName.FORMATION_WINDOW);
		}
		else if (context.sender == btnChallenge) 
		{
			// Challenge opens a scene, while every other button opens a module.
			sendNotice(SystemEvent.OPEN_SCENE, ModuleName.SCENE_FIGHT_CITY);
		}
		
	}
	//启动容器方法，继承方法
	public override void startup()
	{
		base.startup();
		// Listeners are added here and taken off in reset, so clicks are handled only between
		// startup and reset.
		btnOffice.onClick.Add(clickHandler);
		btnBuild.onClick.Add(clickHandler);
		btnArmy.onClick.Add(clickHandler);
		btnMap.onClick.Add(clickHandler);
		btnTech.onClick.Add(clickHandler);
		btnChallenge.onClick.Add(clickHandler);
		btnTavern.onClick.Add(clickHandler);
		btnGeneral.onClick.Add(clickHandler);
		btnFormation.onClick.Add(clickHandler);
	}
	//关闭容器方法，继承方法
	public override void reset()
	{
		base.reset();
		// Each Remove must name the same button and handler as its Add in startup, or that
		// listener stays attached after reset.
		btnOffice.onClick.Remove(clickHandler);
		btnBuild.onClick.Remove(clickHandler);
		btnArmy.onClick.Remove(clickHandler);
		btnMap.onClick.Remove(clickHandler);
		btnTech.onClick.Remove(clickHandler);
		btnChallenge.onClick.Remove(clickHandler);
		btnTavern.onClick.Remove(clickHandler);
		btnGeneral.onClick.Remove(clickHandler);
		btnFormation.onClick.Remove(clickHandler);
	}
}
