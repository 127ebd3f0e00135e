/*
 * One row of the general list, where updateUI takes the general at the given index of
 * generalData.generalList and shows its name and active marker. selected only sets the name
 * button's selected state.
 */
using System;
using FairyGUI;

public class GeneralRender : CContainer
{
    public GButton btnName;
    public GTextField txtActive;

    public GeneralVo generalVo;

    private GeneralData generalData;

    public GeneralRender()
    {

    }

    public override void ConstructFromXML(FairyGUI.Utils.XML xml)
    {
        base.ConstructFromXML(xml);
        generalData = App.ins.dataMgr.generalData;
    }

    public void updateUI(int index)
    {
        // An out-of-range index returns early, so the row keeps its previous generalVo and text.
        if(generalData.generalList.Count <= index)
        {
            return;
        }
        generalVo = generalData.generalList[index];
        btnName.text = generalVo.generalDicVo.name;
        txtActive.visible = generalVo.isActive;
    }

    public bool selected
    {
        set
        {
            btnName.selected = value;
        }
    }
}
