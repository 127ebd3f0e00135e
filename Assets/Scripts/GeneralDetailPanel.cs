/*
 * Detail view for one general, where showData fills stats, icon, formation, troop pips, token
 * balance, upgrade cost and active state from a GeneralVo. The buttons act on that same stored vo.
 * Upgrading redraws through showData only when updateGeneralTroops returns true. The formation
 * button only sends a notice for GeneralWindow to open the formation panel. Up and down only call
 * activeGeneral and do not redraw here.
 */
using FairyGUI;

public class GeneralDetailPanel : CContainer
{
    public GLoader imgIcon;
    public GTextField txtName;
    public GTextField txtAtt;
    public GTextField txtDef;
    public GTextField txtHp;
    public GTextField txtSpeed;
    public GTextField txtState;
    public GButton btnUp;
    public GButton btnDown;
    public GButton btnFormation;
    public GTextField txtFormation;

    public GTextField txtCost;
    public GTextField txtNum;
    public GButton btnUpgrade;

    /// <summary>
    /// The general last passed to showData; the button handlers read its key, so showData must run
    /// before any button is clicked.
    /// </summary>
    private GeneralVo generalVo;

    private GeneralData generalData;

    public GeneralDetailPanel()
    {

    }

    public override void ConstructFromXML(FairyGUI.Utils.XML xml)
    {
        base.ConstructFromXML(xml);
        generalData = App.ins.dataMgr.generalData;
    }

    public void showData(GeneralVo generalVo)
    {
        this.generalVo = generalVo;
        txtName.text = generalVo.generalDicVo.name;
        txtAtt.text = generalVo.att.ToString();
        txtDef.text = generalVo.def.ToString();
        txtHp.text = generalVo.hp.ToString();
        txtSpeed.text = generalVo.speed.ToString();
        imgIcon.url = App.ins.utlMgr.resUtl.getPic(generalVo.generalDicVo.key);

        txtFormation.text = FormationPosition.getFormationDes(generalVo.formationType);
        // Nine troop pips, imgDun1 to imgDun9, where pip i is hidden above maxTroops, grayed above
        // the current troops and normal otherwise. For example, maxTroops 5 and troops 3 leaves
        // pips 1-3 lit, 4-5 gray and 6-9 hidden.
        for (int i = 1; i <= 9; i++)
        {
            GImage img = GetChild("imgDun" + i).asImage;
            if (generalVo.generalDicVo.maxTroops >= i)
            {
                if (generalVo.troops >= i)
                {
                    img.grayed = false;
                }
                else
                {
                    img.grayed = true;
                }
                img.visible = true;
            }
            else
            {
                img.visible = false;
            }
        }

        txtNum.text = App.ins.dataMgr.resData.getResNum(ResName.TOKEN).ToString();
        string str = App.ins.utlMgr.resUtl.getRewardShowStr(generalVo.generalDicVo.upgradeCost);
        // The formatted reward string fills the placeholder of text key general_0001.
        txtCost.text = App.ins.language.getL("general_0001", new object[] { str });

        // Only one of the up and down buttons is visible, chosen by whether the general is active.
        if (generalVo.isActive)
        {
            txtState.text = App.ins.language.getL("general_0005");
            btnDown.visible = true;
            btnUp.visible = false;
        }
        else
        {
            btnDown.visible = false;
            btnUp.visible = true;
            txtState.text = App.ins.language.getL("general_0006");
        }
    }

    private void upgradeHandler()
    {
        if (generalData.updateGeneralTroops(generalVo.generalDicVo.key))
        {
            showData(generalVo);
            App.ins.msgUtl.showMsgById("general_0003");
        }
    }

    private void changeFormation()
    {
        sendNotice("GENERL_OPEN_FORMATION_PANEL");
    }

    private void upHandler()
    {
        generalData.activeGeneral(generalVo.generalDicVo.key, true);
    }

    private void downHandler()
    {
        generalData.activeGeneral(generalVo.generalDicVo.key, false);
    }

    public override void startup()
    {
        base.startup();
        btnFormation.onClick.Add(changeFormation);
        btnUpgrade.onClick.Add(upgradeHandler);
        btnUp.onClick.Add(upHandler);
        btnDown.onClick.Add(downHandler);
    }

    public override void reset()
    {
        base.reset();
        btnFormation.onClick.Remove(changeFormation);
        btnUpgrade.onClick.Remove(upgradeHandler);
        btnUp.onClick.Remove(upHandler);
        btnDown.onClick.Remove(downHandler);
    }
}
