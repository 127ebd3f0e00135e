/*
 * Lists the bag's resources: bagChanged is bound on startup and unbound on reset, and it refreshes
 * resArr from bagData and resizes bagList, whose renderer gives each row its ResVo.
 */
using System.Collections.Generic;
using FairyGUI;

/// <summary>
/// The bag's items, one BagItemRender a row, following bagChanged.
/// </summary>
public class BagWindow : CWindow
{
	public GList bagList;

	private BagData bagData;
	private List<ResVo> resArr = new List<ResVo>();

	public BagWindow()
	{
	}

	public override void ConstructFromXML(FairyGUI.Utils.XML xml)
	{
		base.ConstructFromXML(xml);
		bagData = App.ins.dataMgr.bagData;
		bagList.itemRenderer = updateRender;
	}

	private void bagChanged(object value)
	{
		// resArr is refreshed before numItems changes because updateRender reads it by row index.
		resArr = bagData.getBagItemArr();
		bagList.numItems = resArr.Count;
	}

	private void updateRender(int index, GObject render)
	{
		(render as BagItemRender).update(resArr[index]);
	}

	public override void startup()
	{
		base.startup();
		bagData.bind("bagChanged", bagChanged, true);
	}

	public override void reset()
	{
		base.reset();
		bagData.unBind("bagChanged", bagChanged);
	}
}
