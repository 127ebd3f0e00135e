/*
 * List item showing one technology's next level: name, level out of max, cost and info. At the
 * cap, the upgrade button is hidden and the max label is shown. A click upgrades through TechData
 * and, on success, redraws the item and plays a sound.
 */
using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;

public class TechRender : CContainer
{
    public GTextField txtName;
    public GTextField txtInfo;
    public GTextField txtCost;
    public GTextField txtLv;
    public GTextField txtMax;
    public GButton btnUp;

    private TechDicVo dicVo;
    private TechData techData;

    public TechRender()
    {
    }

    public override void ConstructFromXML(XML xml)
    {
        base.ConstructFromXML(xml);
        txtMax.visible = false;
        techData = App.ins.dataMgr.techData;
        btnUp.onClick.Add(clickHandler);
    }

    public void updateUI(string techId)
    {
        int lv = techData.getTechLv(techId);
        int maxLv = techData.getTechMaxLv(techId);
        // The row shown is the next level, held at the max once capped: level 0 shows 1, level 2
        // of 5 shows 3, and level 5 of 5 shows 5.
        int upLv = lv == 0 ? 1 : (lv >= maxLv) ? maxLv : lv + 1;
        dicVo = DicMgr.getInstance().getTechByIdAndLv(techId, upLv);
        // With no dictionary entry, the text fields keep what they showed before.
        if (dicVo == null) return;

        txtName.text = dicVo.name;
        txtLv.text = lv + "/" + maxLv;
        var resList = App.ins.utlMgr.resUtl.parseRes(dicVo.cost);
        txtCost.text = App.ins.language.getL("tech_0001") + App.ins.utlMgr.resUtl.getRewardShowStr(resList);
        txtInfo.text = dicVo.info;
        txtMax.visible = (lv >= maxLv) ? true : false;
        btnUp.visible = (lv >= maxLv) ? false : true;
    }

    /// <summary>
    /// Uses the dicVo that updateUI last looked up.
    /// </summary>
    void clickHandler()
    {
        if (techData.upgradeTech(dicVo.kId))
        {
            updateUI(dicVo.kId);
            App.ins.soundUtl.playSound(SoundName.SOUND_SUCCESS);
        }
    }

    public override void Dispose()
    {
        base.Dispose();

    }
}
