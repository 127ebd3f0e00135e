/*
子UI的构造方法 引用父UI
构造方法中的 ConstructFromXML 通过FGUI更改界面，自动生成
指涉所有子控件实例

子UI startup 方法相当于 onEnter onAdded
可重载

子UI reset 方法相当于 onExit  onRemoved
可重载
*/
public class GameUI : CModule
{
	public TopPanel topPanel;
	public SystemBar systemBar;
	public BottomPanel bottomPanel;


	//建筑数据
	private BuildData buildData;
	public GameUI()
	{
		//向父窗口注册需要的字对象
		regist("GameUI","TopPanel");
		regist("GameUI","SystemBar");
		// RightPanel, LeftPanel and CenterPanel are registered here, but this class holds no field
		// for them.
		regist("GameUI","RightPanel");
		regist("GameUI","LeftPanel");
		regist("GameUI","CenterPanel");
		regist("GameUI","BottomPanel");
		
	}
	public override void ConstructFromXML(FairyGUI.Utils.XML xml)
	{
		base.ConstructFromXML(xml);
		// Kept hidden from construction until startup shows them.
		topPanel.visible = false;
		systemBar.visible =false;
		buildData = App.ins.dataMgr.buildData;
	}

	//升级事件处理函数
	private void buildLvChange(object value)
	{
		App.ins.soundUtl.playSound(SoundName.SOUND_LEVEL);	
	}
	//启动容器方法，继承方法
	public override void startup()
	{
		base.startup();
		systemBar.show();
		topPanel.show();

		bottomPanel.show();
		// Bound in startup and unbound in reset, so the level-up sound plays only while this
		// module is active.
		buildData.bind("buildLvChange",buildLvChange,false);
	}
	//关闭容器方法，继承方法
	public override void reset()
	{
		base.reset();
		topPanel.hide();
		systemBar.hide();

		bottomPanel.hide();
		buildData.unBind("buildLvChange",buildLvChange);
	}
	
}
