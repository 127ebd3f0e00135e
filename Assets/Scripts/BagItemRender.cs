/*
 * Bag cell that shows an item's icon and name, plus the gem's icon when the item is a weapon
 * carrying a gem. While canDrag is on, dragging the icon starts a DragDropManager drag whose data
 * is the shown ResVo.
 */
using FairyGUI;

public class BagItemRender:CContainer
{
	public GLoader img;
	public GTextField txtName;
	public GLoader img2;

	private ResVo resVo;
	private bool _canDrag;

	public BagItemRender()
	{

	}

	public override void ConstructFromXML(FairyGUI.Utils.XML xml)
	{
		base.ConstructFromXML(xml);
	}

	private void dragHandler(EventContext context)
	{
		// Stops the loader's own default drag so the DragDropManager drag carrying the ResVo is
		// used instead.
		context.PreventDefault();
		DragDropManager.inst.StartDrag(img, img.icon, resVo);
	}

	public void update(ResVo value)
	{
		resVo = value;
		txtName.text = value.name;
		img.url = App.ins.utlMgr.resUtl.getPic(value.itemDicVo.icon);

		// Cleared first so a reused cell does not keep the previous item's gem icon.
		img2.url = string.Empty;
		if (resVo is WeaponResVo && (resVo as WeaponResVo).gemResVo!=null) {
			img2.url = App.ins.utlMgr.resUtl.getPic((resVo as WeaponResVo).gemResVo.itemDicVo.icon);
		}
	}

	public bool canDrag {
		get {
			return _canDrag;
		}
		set {
			_canDrag = value;
			if (_canDrag) {
				img.draggable = true;
				img.onDragStart.Add(dragHandler);
			} else {
				img.draggable = false;
				img.onDragStart.Remove (dragHandler);
			}
		}
	}
}
