/*
 * Window listing all generals beside a detail panel and a formation panel. Selecting a row, index
 * 0 on startup and otherwise by click, marks only that row selected and shows its general in the
 * detail panel. The open-formation notice shows the formation panel. The formation-change notice
 * sets the chosen type on the selected general, redraws the details and hides the panel. While
 * open it is bound to generalData's generalActive, which recounts the list and redraws the general
 * at the remembered index.
 */
using FairyGUI;
using System.Collections.Generic;

public class GeneralWindow : CWindow
{
    public BuildInfoPanel buildInfoPanel;
    public GList generalList;
    public GeneralDetailPanel generalDetailPanel;
    public FormationChangePanel formationChangePanel;

    private GeneralVo generalVo;

    private GeneralData generalData;

    /// <summary>
    /// Index of the selected row, kept so generalActive can redisplay the same general after the
    /// list changes.
    /// </summary>
    private int index;
    public GeneralWindow()
    {
        regist("GeneralWindow", "GeneralRender");
        regist("GeneralWindow", "GeneralDetailPanel");
        regist("GeneralWindow", "FormationChangePanel");
        regist("GeneralWindow", "FormationRender");
    }

    public override string[] hasListener()
    {
        return new string[]
        {
            "FORMATION_GENERAL_CHANGE",
            "GENERL_OPEN_FORMATION_PANEL"
        };
    }

    public override void callListener(string noticeName, object[] args)
    {
        switch (noticeName)
        {
            case "FORMATION_GENERAL_CHANGE":
                // args[0] is the formation type string sent by FormationRender.
                changeFormation(args[0].ToString());
                break;
            case "GENERL_OPEN_FORMATION_PANEL":
                formationChangePanel.show();
                break;
        }
    }

    public override void ConstructFromXML(FairyGUI.Utils.XML xml)
    {
        base.ConstructFromXML(xml);
        generalList.itemRenderer = updateRender;

        generalData = App.ins.dataMgr.generalData;
    }

    private void updateUI()
    {
        generalList.numItems = generalData.generalList.Count;
        if(generalList.numItems > 0)
        {
            selectedIndex(0);
        }
    }

    public void generalActive(object value)
    {
        generalList.numItems = generalData.generalList.Count;
        generalVo = generalData.generalList[index];

        generalDetailPanel.showData(generalVo);
    }

    private void itemClick(EventContext context)
    {
        // This local index shadows the field; selectedIndex stores it.
        int index = generalList.GetChildIndex(context.data as GObject) ;
        selectedIndex(index);
    }

    private void selectedIndex(int index)
    {
        this.index = index;
        // Rows are matched to items by child position, so child i is taken to be the row for item
        // i.
        for (int i = 0; i < generalList.numItems; i++)
        {
            GeneralRender render = generalList.GetChildAt(i) as GeneralRender;
            render.selected = i == index;
        }
        generalVo = generalData.generalList[index];

        generalDetailPanel.showData(generalVo);
    }

    public void updateRender(int index,GObject render)
    {
        (render as GeneralRender).updateUI(index);
    }

    private void changeFormation(string formationType)
    {
        // generalVo is the selected general, so the new type goes to whichever row was last
        // selected.
        generalVo.formationType = formationType;
        generalDetailPanel.showData(generalVo);
        formationChangePanel.hide();
        App.ins.msgUtl.showMsgById("general_0002");
    }

    public override void startup()
    {
        base.startup();
        updateUI();
        generalDetailPanel.show();
        formationChangePanel.hide();
        buildInfoPanel.showData(BuildType.GENERAL);
        generalList.onClickItem.Add(itemClick);

        generalData.bind("generalActive", generalActive,false);
    }

    public override void reset()
    {
        base.reset();
        generalDetailPanel.hide();
        formationChangePanel.hide();
        buildInfoPanel.hide();
        generalList.RemoveChildren(0, -1, true);
        generalList.onClickItem.Remove(itemClick);
        generalData.unBind("generalActive", generalActive);
    }
}
