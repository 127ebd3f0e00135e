/*
 * Lets the player drag a weapon and then a gem from two bag lists onto two drop areas to inlay the
 * gem. Dropping a weapon on the first area selects it. Dropping a gem on the second area, once a
 * weapon is selected, calls forgeData.inlay and refreshes. updateUI reloads both lists from bag
 * data and redraws the two slot images from the selected weapon. startup wires the drop handlers,
 * and reset clears the selection and unwires them.
 */
using System.Collections.Generic;
using FairyGUI;

public class GemWindow : CWindow
{
    public GLoader imgWeapon;
    public GComponent touchArea1;

    public GLoader imgGem;
    public GComponent touchArea2;

    public GList weaponList;
    public GList gemList;

    /// <summary>
    /// Weapon currently placed in the first slot; it is null until a weapon is dropped and again
    /// after reset.
    /// </summary>
    private WeaponResVo selectWeapon;

    private List<ResVo> weaponListArr;
    private List<ResVo> gemListArr;
    public GemWindow()
    {

    }

    public override void ConstructFromXML(FairyGUI.Utils.XML xml)
    {
        base.ConstructFromXML(xml);
        weaponList.itemRenderer = updateWeaponRender;
        gemList.itemRenderer = updateGemRender;
    }

    private void updateUI()
    {
        weaponListArr = App.ins.dataMgr.bagData.getWeaponList();
        gemListArr = App.ins.dataMgr.bagData.getGemList();

        // Setting numItems makes the lists call the item renderers, which index these freshly
        // loaded arrays, so the arrays must be assigned first.
        weaponList.numItems = weaponListArr.Count;
        gemList.numItems = gemListArr.Count;

        if (selectWeapon != null)
        {
            imgWeapon.url = App.ins.utlMgr.resUtl.getPic(selectWeapon.itemDicVo.icon);

            // Cleared first so a weapon without a gem shows an empty gem slot rather than the
            // previous icon.
            imgGem.url = string.Empty;
            if (selectWeapon.gemResVo != null)
            {
                imgGem.url = App.ins.utlMgr.resUtl.getPic(selectWeapon.gemResVo.itemDicVo.icon);
            }
        }
        else
        {
            imgGem.url = imgWeapon.url = string.Empty;
        }
    }

    private void updateWeaponRender(int index, GObject item)
    {
        (item as BagItemRender).update(weaponListArr[index]);
        (item as BagItemRender).canDrag = true;
    }

    private void updateGemRender(int index, GObject item)
    {
        (item as BagItemRender).update(gemListArr[index]);
        (item as BagItemRender).canDrag = true;
    }

    private void weaponDropHandler(EventContext context)
    {
        WeaponResVo resvo = context.data as WeaponResVo;
        if (resvo == null)
        {
            return;
        }

        if (resvo.type != ItemType.WEAPON)
        {
            return;
        }

        selectWeapon = resvo;

        updateUI();
    }

    private void gemDropHandler(EventContext context)
    {
        if (selectWeapon == null)
        {
            return;
        }
        GemResVo resvo = context.data as GemResVo;
        if (resvo == null)
        {
            return;
        }

        App.ins.dataMgr.forgeData.inlay(selectWeapon, resvo);
        updateUI();
    }

    public override void startup()
    {
        base.startup();
        touchArea1.onDrop.Add(weaponDropHandler);
        touchArea2.onDrop.Add(gemDropHandler);
        updateUI();
    }

    public override void reset()
    {
        base.reset();
        selectWeapon = null;
        touchArea1.onDrop.Remove(weaponDropHandler);
        touchArea2.onDrop.Remove(gemDropHandler);
    }
}
