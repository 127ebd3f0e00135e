/*
 * Base battle spawner. It keeps per-force lists of spawn points (birthPointHp) and living units
 * (armyHp), both keyed by ForceType. start resets this state, calls the overridable birthInit to
 * fill the spawn points, and registers autoAddAvatar on a repeating timer for subclasses to top up
 * armies. addTeam builds a formation around a spawn point and registers every unit in armyHp.
 * getNearlyEnemy, removeAvatar and stop work on those same lists, and the running flag keeps start
 * and stop from running twice.
 */
using UnityEngine;
using System.Collections.Generic;

public class BirthMgrBase{

	private Transform groundTransform;
	/// <summary>
	/// Maps a force type to a List&lt;Vector3&gt; of spawn positions, filled by birthInit.
	/// </summary>
	public HashMap birthPointHp;
	public Vector3 gatePos;
    /// <summary>
    /// Each force key holds a List&lt;CAvatarMgr&gt;. getNearlyEnemy, getAvatarNum and the
    /// subclasses' spawn checks read these lists.
    /// </summary>
    public HashMap armyHp;//存储当前士兵单位
	public List<Vector3> towerList;
	/// <summary>
	/// Guards start and stop so that each only runs once per start/stop cycle.
	/// </summary>
	private bool running;

    public float attAddPercent;//属性加成百分比
    public float defAddPercent;

    public BirthMgrBase()
    {
        birthPointHp = new HashMap();
        armyHp = new HashMap();
		towerList = new List<Vector3>();
    }
    /// <summary>
    /// A second start while already running returns at once, so the timer is not registered twice.
    /// </summary>
    public virtual void start(object args = null){
		if (running)
			return;
		
		running = true;
		this.calculateAddValue ();
        this.birthInit();
        // Both force lists are recreated empty here, which drops any units from a previous battle.
        // addAvatar and removeAvatar need these keys to exist.
        armyHp.clear();
        armyHp.addValueByKey(ForceType.SELF, new List<CAvatarMgr>());
        armyHp.addValueByKey(ForceType.ENEMY, new List<CAvatarMgr>());

		if (towerList != null)
			towerList.Clear ();
		this.towerList=new List<Vector3>();
		towerList.Add (new Vector3 (7.8f, 0f, 8.5f));
		towerList.Add (new Vector3 (7.8f, 0f, 0.5f));
        // A GameObject tagged "Ground" must exist in the scene, because every spawned unit is
        // parented to its transform.
        this.groundTransform = GameObject.FindGameObjectWithTag("Ground").transform;
		
		// From here on autoAddAvatar runs on the timer until stop unregisters it.
		App.ins.utlMgr.timerUtl.regist (1f, -1, this.autoAddAvatar, false);
	}
	/// <summary>
	/// Bonus is 10% per officer level above 1. For example, officeLv 3 gives (3 - 1) * 0.1 = 0.2
	/// for both attack and defence, which FightMgr.fight applies to SELF units.
	/// </summary>
	private void calculateAddValue()
	{
		this.attAddPercent = (App.ins.dataMgr.officeData.officeLv - 1) * 0.1f;
		this.defAddPercent = (App.ins.dataMgr.officeData.officeLv - 1) * 0.1f;
	}
    protected virtual void birthInit()
    {
        this.birthPointHp.clear();
    }

    /// <summary>
    /// Picks one of the force's registered spawn points at random. It needs birthInit to have
    /// stored a list for that force.
    /// </summary>
    public virtual Vector3 getBirthPoint(int forceType)
    {
        List<Vector3> posList = this.birthPointHp.getValueByKey(forceType) as List<Vector3>;
        int randomNum = App.ins.utlMgr.randomUtl.getInt(0, posList.Count);
        return posList[randomNum];
    }
    public virtual void addExploit(CAvatarData value)
    {
		App.ins.dataMgr.resData.addRes("exploit",5);
    }
    protected virtual void autoAddAvatar(TimerVO value)
    {

    }

    /// <summary>
    /// Convenience overload that chooses a random spawn point and discards the created team
    /// manager.
    /// </summary>
    public void addTeam(int armyType, int addNum, int forceType, GeneralVo generalVo = null)
    {
        Vector3 birthPoint = this.getBirthPoint(forceType);    //按轮回的
        this.addTeam(armyType, addNum, forceType, birthPoint, generalVo);
    }

    /// <summary>
    /// Units face right for SELF and left for ENEMY. Each unit is placed at birthPoint plus its
    /// formation offset from posList. Unit 0 becomes the team leader and carries the general.
    /// addNum must not exceed the length of posList.
    /// </summary>
    public CTeamMgr addTeam(int armyType, int addNum, int forceType, Vector3 birthPoint, GeneralVo generalVo = null)
    {
        
        string fromDirection = forceType == ForceType.SELF ? FormationForward.RIGHT : FormationForward.LEFT;
        CTeamMgr teamMgr = new CTeamMgr();
        int[] posList = FormationPosition.getPosList(teamMgr.formationData.formationType);

        for (int i = 0; i < addNum; i++)
        {
            Vector3 formationPoint = FormationPosition.getPosition(teamMgr.formationData.formationType, posList[i], fromDirection);
            CAvatarMgr avatarMgr = this.addAvatar(forceType, armyType, birthPoint + formationPoint);
            // ENEMY teams come from the left formation direction and are rotated to face -90
            // degrees on Y. SELF teams face +90.
            if (fromDirection == FormationForward.LEFT)
            {
                avatarMgr.selfTransform.eulerAngles = new Vector3(0, -90, 0);
            }
            else
            {
                avatarMgr.selfTransform.eulerAngles = new Vector3(0, 90, 0);
            }
            //set formation key
            avatarMgr.formationPosition = posList[i];
            if (i == 0)
            {
                teamMgr.leaderMgr = avatarMgr;
                teamMgr.generalVo = generalVo;
            }
            teamMgr.addAvatar(avatarMgr, (i == 0 ? true : false));
        }
        // The team is started only after every member has been added.
        teamMgr.startMgr();
        return teamMgr;
    }

    /// <summary>
    /// Loads the model prefab for the army type from Resources, instantiates it, and attaches a
    /// CAvatarMgr with fresh data for the force. It parents the object under the ground and appends
    /// it to that force's list in armyHp.
    /// </summary>
    private CAvatarMgr addAvatar(int forceType, int armyType, Vector3 startPoint)    //加载角色
    {
        GameObject modelObj = Resources.Load(App.ins.utlMgr.urlUtil.getModelUrl(armyType)) as GameObject;
        var go = GameObject.Instantiate(modelObj, startPoint, Quaternion.identity) as GameObject;
        CAvatarMgr avatarMgr = go.AddComponent<CAvatarMgr>();
        avatarMgr.createData(forceType, armyType);
        go.transform.SetParent(this.groundTransform);
        // Position is set again after reparenting so the unit stays at startPoint in world space.
        go.transform.position = startPoint;
        (this.armyHp.getValueByKey(forceType) as List<CAvatarMgr>).Add(avatarMgr);

        return avatarMgr;
    }

    /// <summary>
    /// Removes the unit from its own force's list, looked up by cAvatarData.force. A unit that is
    /// not in the list is ignored.
    /// </summary>
    public void removeAvatar(CAvatarMgr value)
    {
        List<CAvatarMgr> teamArr = this.armyHp.getValueByKey(value.cAvatarData.force) as List<CAvatarMgr>;
        if (teamArr.IndexOf(value) > -1)
        {
            teamArr.Remove(value);
        }
    }
    /// <summary>
    /// Searches the opposing force's list. Units with no data or with hp at or below zero are
    /// skipped. Returns null when the list is empty or has no living unit within the 99999 starting
    /// distance.
    /// </summary>
    public CAvatarMgr getNearlyEnemy(int selfForce, Vector3 selfPoint)
    {
        List<CAvatarMgr> teamArr = selfForce == ForceType.SELF ? this.armyHp.getValueByKey(ForceType.ENEMY) as List<CAvatarMgr> : this.armyHp.getValueByKey(ForceType.SELF) as List<CAvatarMgr>;
        if (teamArr.Count <= 0)
        {
            return null;
        }

        float nearlyDistance = 99999;
        float distance = 0f;
        CAvatarMgr targetMgr = null;
        for (int i = 0; i < teamArr.Count; i++)
        {
            if (teamArr[i].cAvatarData == null || teamArr[i].cAvatarData.hp <= 0)
            {
                continue;
            }
            distance = Vector3.Distance(selfPoint, teamArr[i].transform.position);
            if (distance < nearlyDistance)
            {
                nearlyDistance = distance;
                targetMgr = teamArr[i];
            }

        }

        return targetMgr;
    }

    public int getAvatarNum(int force)
    {
        List<CAvatarMgr> teamArr = this.armyHp.getValueByKey(force) as List<CAvatarMgr>;
        return teamArr.Count;
    }

    /// <summary>
    /// Disables each unit's component and stops its behaviour. The units stay in armyHp.
    /// </summary>
    private void stopArmyList(int force)
    {
        List<CAvatarMgr> teamArr = this.armyHp.getValueByKey(force) as List<CAvatarMgr>;
        for (int i = 0; i < teamArr.Count; i++)
        {
            teamArr[i].enabled = false;
            teamArr[i].stopBehavior();
        }
    }

	/// <summary>
	/// Stops the spawn timer first, so no new units appear while both armies are being halted.
	/// </summary>
	public virtual void stop(){
		if (running == false)
			return;
		
		running = false;
		App.ins.utlMgr.timerUtl.unRegist (autoAddAvatar);
		this.stopArmyList(ForceType.SELF);
		this.stopArmyList(ForceType.ENEMY);
	}

	public void sendNotice(string noticeName, object[] args=null)
	{
		NoticeMgr.instance.callListener(noticeName, args);
	}
}
