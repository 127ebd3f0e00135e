/*
 * Window listing the technologies of the tab selected on controller "c1", with one TechRender per
 * id. startup hooks the controller, selects the first tab and loads type 1. reset unhooks the
 * controller and empties the list.
 */
using System.Collections.Generic;
using FairyGUI;
using FairyGUI.Utils;

public class TechWindow : CWindow
{
    public BuildInfoPanel buildInfoPanel;
    public GList techList;
    public GButton btn1;
    public GButton btn2;

    private Controller c1;
    List<string> techIdList;

    public TechWindow()
    {
        regist("TechWindow", "TechRender");
    }

    public override void ConstructFromXML(XML xml)
    {
        base.ConstructFromXML(xml);

        c1 = GetController("c1");
        techList.itemRenderer = updateRender;
    }

    void typeChange()
    {
        // Tab index 0 maps to type 1, so types are 1-based and passed to the dictionary as
        // strings.
        int type = c1.selectedIndex + 1;
        showTechList(type);
    }

    void showTechList(int type)
    {
        techIdList = DicMgr.getInstance().getTechIdByType(type.ToString());
        // Setting numItems makes the list call updateRender for each index, so techIdList must be
        // filled first.
        techList.numItems = techIdList.Count;
    }

    void updateRender(int index, GObject item)
    {
        (item as TechRender).updateUI(techIdList[index]);
    }

    public override void startup()
    {
        base.startup();
        c1.onChanged.Add(typeChange);
        c1.SetSelectedIndex(0);
        // Loads type 1 to match index 0, just selected above.
        showTechList(1);
        buildInfoPanel.showData(BuildType.TECH);
    }

    public override void reset()
    {
        base.reset();
        buildInfoPanel.hide();
        techList.RemoveChildren(0, -1, true);
        c1.onChanged.Remove(typeChange);
    }

}
