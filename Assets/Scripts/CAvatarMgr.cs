/*
 * Unity component that owns one unit: its data, title bar, action controller, team link and
 * behaviour tree. Awake creates the data. Start fills it, then builds the UI and the action
 * controller, sends TEAM_INIT, and attaches a behaviour tree loaded from "Tree/TreeNormal". Both
 * methods do nothing until App.ins is initialised. OnDestroy clears the action, data and UI.
 */
using UnityEngine;

public class CAvatarMgr : MonoSprite 
{
	public C2DUI c2dUI;
	public CAvatarData cAvatarData;
	public CTeamMgr cTeamMgr;
	public CAvatarAction cAvatarAction;
	public BehaviorDesigner.Runtime.BehaviorTree behaviorTree;
	public int force = ForceType.SELF;
    private int armyType = ArmyType.CAVALRY;
	private FightMgr fightMgr;
	public int formationPosition = 5;
	public GameObject runPartical;

	public CAvatarMgr ()
	{

	}

	public override void Awake()
	{
		base.Awake();
		// Returning here leaves cAvatarData null, so Start needs the same guard.
		if (!App.ins.inited) return;
		cAvatarData = new CAvatarData ();
	}

	public override void Start()
	{
		base.Start();
		if (!App.ins.inited) return;
		initData();
		
		c2dUI = new C2DUI(this);
		cAvatarAction = new CAvatarAction(this);
		cAvatarAction.teamState = ActionType.TEAM_INIT;
		fightMgr = App.ins.dataMgr.fightMgr;
		cAvatarAction.init();

		behaviorTree = gameObject.AddComponent<BehaviorDesigner.Runtime.BehaviorTree>();
		behaviorTree.ExternalBehavior = Instantiate(Resources.Load("Tree/TreeNormal")) as BehaviorDesigner.Runtime.ExternalBehaviorTree;
		behaviorTree.RestartWhenComplete = true;
		behaviorTree.EnableBehavior();
	}

	public void setTeamMgr(CTeamMgr value)
	{
        if (value == null)
        {
            App.ins.trace("xxx");
        }
		cTeamMgr = value;
	}

	void initData()
	{
		// Friendly and enemy units both load dictionary stats for armyType. Any other force value
		// makes this unit the player.
		if(force == ForceType.SELF){
            cAvatarData.autoCreate(armyType, force);
		}else if(force == ForceType.ENEMY){
            cAvatarData.autoCreate(armyType,force);
		}else{
            cAvatarData.createPlayer();
		}
	}

    /// <summary>
    /// Called before Start it fills cAvatarData early, and Start's initData fills it again.
    /// </summary>
    public void createData(int forceType, int armyType)
    {
        force = forceType;
        this.armyType = armyType;
        initData();
    }

	public void beHit(ReportVo reportVo)
	{
		cAvatarAction.beHit(reportVo);
	}

	public void changeOrder(int state)
	{
		cAvatarAction.teamState = state;
	}

	/// <summary>
	/// A member counts as in place when it stands on its formation slot or is already attacking.
	/// hasAllFocused relies on this.
	/// </summary>
	public bool hasFocused()
	{
		if (cTeamMgr.isStandByFormationPos(formationPosition, selfTransform.position))
		{
			return true;
		}
		if (cAvatarAction.isAttack())
		{
			return true;
		}
        return false;
	}

    public void newTeam()
    {
        cTeamMgr = new CTeamMgr();
        cTeamMgr.leaderMgr = this;
		cTeamMgr.startMgr();
    }

    /// <summary>
    /// Only leaves the team. removeObj is the separate step that drops the unit from FightMgr and
    /// destroys its GameObject.
    /// </summary>
    public void removeTeam()
    {
        cTeamMgr.removeAvatar(this);
		
    }
    public void removeObj()
    {
        fightMgr.removeAvatar(this);
        if (selfGo != null) GameObject.Destroy(selfGo);
    }

	public void stopBehavior()
	{
		if(behaviorTree!=null){
			behaviorTree.enabled = false;
			cAvatarAction.stop();
		}		
	}

	public override void OnDestroy()
	{
		base.OnDestroy();
        cTeamMgr = null;
		cAvatarAction.clear();
		cAvatarData.clear();
		c2dUI.clear();
	}

	
}
