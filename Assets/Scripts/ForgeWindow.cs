/*
 * Lets the player drag a weapon or gem from the bag list onto a drop area, view its details and
 * forge it. ConstructFromXML caches the bag and forge data objects and hooks the list's item
 * renderer. startup binds the data events and the drop and click handlers, and reset removes
 * exactly those, so the two must stay paired. A drop stores the item in forgeResVo, which updateUI
 * reads to fill the icon and texts. The forge button passes that item to forgeData, and its
 * forgeSuc event triggers another refresh.
 */
using System.Collections.Generic;
/*
子UI的构造方法 引用父UI
构造方法中的 ConstructFromXML 通过FGUI更改界面，自动生成
指涉所有子控件实例

子UI startup 方法相当于 onEnter onAdded
可重载

子UI reset 方法相当于 onExit  onRemoved
可重载
*/
public class ForgeWindow : CWindow
{
	public FairyGUI.GList bagList;
	public FairyGUI.GLoader img;
	public FairyGUI.GComponent touchArea;
	public FairyGUI.GTextField txtName;
	public FairyGUI.GTextField txtLv;
	public FairyGUI.GTextField txtInfo;
	public FairyGUI.GTextField txtProperty;
	public FairyGUI.GButton btnForge;

	/// <summary>
	/// The item in the forge slot. It stays null until a drop, and only dropHandler sets it, and
	/// only with a weapon or a gem.
	/// </summary>
	private ResVo forgeResVo;
	private BagData bagData;
	private ForgeData forgeData;

	/// <summary>
	/// Backing list for bagList. updateRender indexes into it, so bagList.numItems must always
	/// equal its Count.
	/// </summary>
	private List<ResVo> resArr = new List<ResVo>();
	public ForgeWindow()
	{
		
	}
	public override void ConstructFromXML(FairyGUI.Utils.XML xml)
	{
		base.ConstructFromXML(xml);
		bagData = App.ins.dataMgr.bagData;
		forgeData = App.ins.dataMgr.forgeData;
		// Set once here, so every later change to numItems renders rows through updateRender.
		bagList.itemRenderer = updateRender;
		
	}
	/*=========================================
	功能函数方法
	==========================================*/
	private void updateUI()
	{
		// With nothing dropped, only the icon is cleared, and the text fields keep whatever they
		// showed before.
		if(forgeResVo == null)
		{
			img.url = null;
			return;
		}
		img.url = FairyGUI.UIPackage.GetItemURL("Res_Pic", forgeResVo .itemDicVo.icon);
		
		// Each branch casts to its subtype for the subtype's name field, while the level, info and
		// property texts come the same way in both branches.
		if(forgeResVo.type == ItemType.WEAPON)
		{
			WeaponResVo weaponResVo = forgeResVo as WeaponResVo;
			
			txtName.text = weaponResVo.weaponDicVo.name ;
			txtLv.text = "Lv:"+weaponResVo.forgeLv ;
			txtInfo.text = weaponResVo.itemDicVo.info;
			txtProperty.text = weaponResVo.getAddInfo() ;
			
		}
		else if(forgeResVo.type == ItemType.GEM)
		{
			GemResVo gemResVo = forgeResVo as GemResVo;
			
			txtName.text = gemResVo.gemDicVo.name ;
			txtLv.text = "Lv:"+gemResVo.forgeLv ;
			txtInfo.text = gemResVo.itemDicVo.info;
			txtProperty.text = gemResVo.getAddInfo() ;
		}
	}
	private void forgeSuc(object value)
	{
		updateUI();
	}
	/*=========================================
	背包相关方法
	==========================================*/
	//背包物品变更
	private void bagChanged(object value)
	{
		resArr.Clear();
		resArr = bagData.getBagItemArr();
		// Setting numItems is what makes the list call updateRender for each index from 0 to Count
		// - 1.
		bagList.numItems = resArr.Count;
	}
	//背包更新列表属性
	private void updateRender(int index ,FairyGUI.GObject render)
	{
		(render as BagItemRender).update(resArr[index]);
		(render as BagItemRender).canDrag = true;
	}
	/*=========================================
	事件方法
	==========================================*/
	//拖拉放事件
	private void dropHandler(FairyGUI.EventContext context)
	{
		ResVo resVo = context.data as ResVo;
		// Any other item type is ignored and the current forge item stays as it was.
		if(resVo.type != ItemType.WEAPON && resVo.type != ItemType.GEM)
		{
			return;
		}
		forgeResVo = resVo;
		updateUI();
	}
	private void forgeHandler(FairyGUI.EventContext context)
	{
		App.ins.dataMgr.forgeData.forgeWeapon(forgeResVo);
	}
	//启动容器方法，继承方法
	public override void startup()
	{
		base.startup();
		bagData.bind("bagChanged",bagChanged,true);
		// The bag binding passes true and this one passes false. Each is undone by unBind in
		// reset.
		forgeData.bind("forgeSuc",forgeSuc,false);
		touchArea.onDrop.Add(dropHandler);
		btnForge.onClick.Add(forgeHandler);
		// Refreshes at open, so a forge item kept from an earlier visit is shown again.
		updateUI();
	}
	//关闭容器方法，继承方法
	public override void reset()
	{
		base.reset();
		touchArea.onDrop.Remove(dropHandler);
		btnForge.onClick.Remove(forgeHandler);
		bagData.unBind("bagChanged",bagChanged);
        forgeData.unBind("forgeSuc",forgeSuc);
	}
	
}
