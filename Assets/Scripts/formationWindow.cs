/*
子UI的构造方法 引用父UI
构造方法中的 ConstructFromXML 通过FGUI更改界面，自动生成
指涉所有子控件实例

子UI startup 方法相当于 onEnter onAdded
可重载

子UI reset 方法相当于 onExit  onRemoved
可重载
*/
public class FormationWindow : CWindow
{
	public BuildInfoPanel buildInfoPanel;
	public FairyGUI.GList formationList;
	public FormationDetailPanel formationDetailPanel;
	
	/// <summary>
	/// The list renders in this order, but the detail panel resolves an index through
	/// FormationType.formationTypeList. Both must list the types in the same order.
	/// </summary>
	private string[] formationType ;

	public FormationWindow()
	{
		regist("FormationWindow","FormationBtnRender");
		regist("FormationWindow","FormationDetailPanel");
	}
	public override void ConstructFromXML(FairyGUI.Utils.XML xml)
	{
		base.ConstructFromXML(xml);
		formationList.itemRenderer = updateRender;
		formationType = new string[]{FormationType.BLOCK,FormationType.ARROW,FormationType.SHIELD};
	}
	/*=========================================
	更新界面方法
	==========================================*/
	private void updateRender(int index, FairyGUI.GObject render)
	{
		((FormationBtnRender)render).updateUI(formationType[index]);
	}
	/*=========================================
	一级方法
	==========================================*/
	private void selectHandler(FairyGUI.EventContext context)
	{
		// Turns the clicked item into its child index, which selectedIndex treats as the item
		// index.
		int index = formationList.GetChildIndex(context.data as FairyGUI.GObject);
		selectedIndex(index);
	}

	//选中阵型实例
	private void selectedIndex(int index)
	{
		// Assumes the child at position i is the renderer for item i. The matching index gets
		// selected and sent to the detail panel, and all other items are deselected.
		for (int i = 0; i < formationList.numItems; i++) 
		{
			FormationBtnRender render = formationList.GetChildAt(i) as FormationBtnRender;
			if (i == index) 
			{
				render.select = true;
				//显示阵型加成
				formationDetailPanel.updateUI(index);
			}
			else 
			{
				render.select = false;
			}
		}
	}

	//启动容器方法，继承方法
	public override void startup()
	{
		base.startup();
		// numItems must be set first so the renderers exist before selectedIndex(0) reads them.
		formationList.numItems = formationType.Length;
		selectedIndex(0);
		formationDetailPanel.show();
		buildInfoPanel.showData(BuildType.FORMATION);
		//监听阵型列表
		formationList.onClickItem.Add(selectHandler);
	}
	//关闭容器方法，继承方法
	public override void reset()
	{
		base.reset();
		formationDetailPanel.hide();
		buildInfoPanel.hide();
		//取消监听阵型列表
		formationList.onClickItem.Remove(selectHandler);
	}
}
