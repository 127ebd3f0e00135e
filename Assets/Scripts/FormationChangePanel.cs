/*
 * Shows a fixed list of formation rows and closes itself from a back button. Each row is drawn by
 * calling FormationRender.updateUI with the row's index.
 */
using FairyGUI;
using SimpleJSON;

using DG.Tweening;

public class FormationChangePanel : CContainer
{
    public GList formationList;
    public GButton btnBack;

    public FormationChangePanel()
    {

    }

    public override void ConstructFromXML(FairyGUI.Utils.XML xml)
    {
        base.ConstructFromXML(xml);
        formationList.itemRenderer = updateRender;
    }

    private void updateRender(int index, GObject render)
    {
        (render as FormationRender).updateUI(index);
    }

    private void backHandler()
    {
        hide();
    }

    public override void startup()
    {
        base.startup();
        // There are exactly three rows, matching the three indexes FormationRender.updateUI maps
        // to formation types.
        formationList.numItems = 3;
        btnBack.onClick.Add(backHandler);
    }

    public override void reset()
    {
        base.reset();
        btnBack.onClick.Remove(backHandler);
    }
}
