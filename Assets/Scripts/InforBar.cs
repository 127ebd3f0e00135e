/*
 * Top information bar where five buttons share one click handler. The handler sends OPEN_MODULE
 * through NoticeMgr with the module name matching the clicked button. Two text fields follow
 * player exp and coin through data bindings made once in ConstructFromXML, not in startup.
 */
using FairyGUI;

public class InforBar : CModule 
{
    public GButton btnRole;
    public GButton btnWeapon;
    public GButton btnSkill;
    public GButton btnBag;
    public GButton btnSearch;

    public GTextField txtExp;
    public GTextField txtCoin;

    private PlayerData playerData;
    private ResData resData;

	public InforBar()
	{

	}

	public override void ConstructFromXML(FairyGUI.Utils.XML xml)
	{
		base.ConstructFromXML(xml);
        btnRole.onClick.Add(onClickHander);
        btnWeapon.onClick.Add(onClickHander);
        btnSkill.onClick.Add(onClickHander);
        btnBag.onClick.Add(onClickHander);
        btnSearch.onClick.Add(onClickHander);

        playerData = App.ins.dataMgr.playerData;
        playerData.bind("exp", expChangeHandler,true);

        resData = App.ins.dataMgr.resData;
        resData.bind("coin", coinChangeHandler, true);
    }

    /// <summary>
    /// Shows the bound value's string form, so the value passed by the binding must not be null.
    /// </summary>
    private void expChangeHandler(object value)
    {
        txtExp.text = value.ToString();
    }

    private void coinChangeHandler(object value)
    {
        txtCoin.text = value.ToString();
    }

    /// <summary>
    /// Dispatch compares context.sender against each button in turn; a sender matching none sends
    /// nothing.
    /// </summary>
    private void onClickHander(EventContext context)
    {
        if (context.sender == btnRole)
        {
            NoticeMgr.instance.callListener(SystemEvent.OPEN_MODULE, new object[] { ModuleName.ROLE_WINDOW });
        }
        else if(context.sender == btnWeapon)
        {
            NoticeMgr.instance.callListener(SystemEvent.OPEN_MODULE, new object[] { ModuleName.WEAPON_INFO });
        }
        else if(context.sender == btnSkill)
        {
            NoticeMgr.instance.callListener(SystemEvent.OPEN_MODULE, new object[] { ModuleName.TECH_INFO });
        }
        else if (context.sender == btnBag)
        {
            NoticeMgr.instance.callListener(SystemEvent.OPEN_MODULE, new object[] { ModuleName.BAG_WINDOW });
        }
        else if (context.sender == btnSearch)
        {
            NoticeMgr.instance.callListener(SystemEvent.OPEN_MODULE, new object[] { ModuleName.SEARCH_INFO });
        }
    }

	public override void startup()
	{
		base.startup();
	}
}
