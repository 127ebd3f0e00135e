/*
 * Battle coordinator held in the data layer. It owns one spawner per battle type and routes
 * spawning, target search and unit removal to the one chosen by start. fight computes damage
 * between two units, applying the officer bonus to SELF units, and credits exploit on predicted
 * kills for the active battle type. The remaining properties are counters and results stored in
 * the BaseData property store, raised by the spawners.
 */
using UnityEngine;
using System.Collections.Generic;

public class FightMgr : BaseData{

	public FightCityMgr fightCityMgr;
	public ChallengeBirth challengeBirth;
	public FightBirth fightBirth;
	/// <summary>
	/// Set by start. Before the first start it is null, so stop and fight need start to have run,
	/// while the other forwarding methods check for null.
	/// </summary>
	public BirthMgrBase currentMgr;
	private List<GameObject> _canAttList = new List<GameObject> ();
	private string fightType = string.Empty;

	public FightMgr(){
		challengeBirth = new ChallengeBirth();
		fightBirth = new FightBirth();
		fightCityMgr = new FightCityMgr();
	}

	/// <summary>
	/// Only CHALLENGE, FIGHT and FIGHT_CITY select a spawner. Any other type leaves currentMgr at
	/// its previous value.
	/// </summary>
	public void start(string fightType,object args = null){
		this.fightType = fightType;
		if (fightType == ChallengeType.CHALLENGE) {
			currentMgr = challengeBirth;
		} else if(fightType == ChallengeType.FIGHT){
			currentMgr = fightBirth;
		} else if(fightType == ChallengeType.FIGHT_CITY){
			currentMgr = fightCityMgr;
		}
		currentMgr.start (args);
	}

	public void stop(){
		currentMgr.stop();
	}

	public CAvatarMgr getNearlyEnemy(int selfForce, Vector3 selfPoint){
		if (currentMgr != null) {
			return currentMgr.getNearlyEnemy(selfForce,selfPoint);
		}
		return null;
	}
		//加载角色vo
	public void addSelfSolider(int armyType, int addNum)
	{
		ArmyData aData = App.ins.dataMgr.armyData;
		if (aData.addArmyNum(armyType, -addNum))
			this.addTeam(armyType, addNum, ForceType.SELF);
	}
	
	public void addTeam(int armyType, int addNum, int forceType,GeneralVo generalVo = null){
		if (currentMgr != null) {
			currentMgr.addTeam(armyType,addNum,forceType,generalVo);
		}
	}

	public List<GameObject> canAttList{
		get{
			return _canAttList;
		}
	}

	/// <summary>
	/// Damage is attack minus defence with a floor of 1. For example, a SELF attacker with att 20,
	/// formation att 5 and a 0.2 bonus gives 25 + 5 = 30. Against def 12 with no bonus, hit is 18.
	/// A hit of 0 or less becomes 1.
	/// </summary>
	public ReportVo fight(CAvatarMgr avatarA,CAvatarMgr avatarB,int attType = 1){
		int selfHit = avatarA.cAvatarData.att + avatarA.cTeamMgr.formationData.propertyVo.att;
		if(avatarA.force == ForceType.SELF){
			selfHit +=  System.Convert.ToInt32(selfHit*currentMgr.attAddPercent);
		}
		int targetDef = avatarB.cAvatarData.def + avatarB.cTeamMgr.formationData.propertyVo.def;
		if (avatarB.force == ForceType.SELF) {
			targetDef += System.Convert.ToInt32(targetDef*currentMgr.defAddPercent);
		}
		int hit = selfHit - targetDef;
		if (hit <= 0) {
			hit = 1;
		}

		ReportVo reportVo = new ReportVo ();
		reportVo.hit = hit;
		reportVo.attMgr = avatarA;
		reportVo.defMgr = avatarB;

		checkAddExploit (reportVo);
		return reportVo;
	}

	/// <summary>
	/// A kill is judged before damage is applied, by comparing hit with the defender's current hp.
	/// Only FIGHT battles credit exploit here.
	/// </summary>
	private void checkAddExploit(ReportVo reportVo){
		//1:人族进攻 2： 兽族进攻
		if (reportVo.defMgr.force == ForceType.ENEMY && reportVo.hit >= reportVo.defMgr.cAvatarData.hp)
		{
			if(fightType == ChallengeType.FIGHT)
			{
				this.currentMgr.addExploit (reportVo.defMgr.cAvatarData);
			}
		}
	}

	/// <summary>
	/// Same check as checkAddExploit, but credited only in CHALLENGE battles. HumanControl calls it
	/// for the player's melee hits.
	/// </summary>
	public void humanKillAddExploit(ReportVo reportVo){
		//1:人族进攻 2： 兽族进攻
		if(reportVo.defMgr.force == ForceType.ENEMY && reportVo.hit >= reportVo.defMgr.cAvatarData.hp){
			if(fightType == ChallengeType.CHALLENGE){
				this.currentMgr.addExploit (reportVo.defMgr.cAvatarData);
			}
		}
	}

	public void addToAttList(GameObject value){
	}

	public void removeAttList(GameObject value){
	}

	public void removeAllAttList(){
		canAttList.Clear ();
	}
	public void removeAvatar(CAvatarMgr value){
		if (currentMgr != null) {
			currentMgr.removeAvatar (value);
		}
	}

	/// <summary>
	/// Each counter is stored as an object and read back by parsing its string form. The spawners'
	/// ++ is therefore a read followed by a setProperty write.
	/// </summary>
	public int fightPrepare{
		get{
			return int.Parse(getProperty ("fightPrepare").ToString ());
		}
		set{
			setProperty ( "fightPrepare", value, true);
		}
	}

	public int npcBirth{
		get{
			return int.Parse(getProperty ("npcBirth").ToString ());
		}
		set{
			setProperty ( "npcBirth", value, true);
		}
	}

	public int fightWin{
		get{
			return int.Parse(getProperty ("fightWin").ToString ());
		}
		set{
			setProperty ( "fightWin", value, true);
		}
	}

	public int nextGuanKa{
		get{
			return int.Parse(getProperty ("nextGuanKa").ToString ());
		}
		set{
			setProperty ( "nextGuanKa", value, true);
		}
	}

	public int  changeView{
		get{
			return int.Parse(getProperty ("changeView").ToString ());
		}
		set{
			setProperty ( "changeView", value, true);
		}
	}

	public List<ResVo> fightReward{
		get{
			return  getProperty ("fightReward") as List<ResVo>;
		}
		set{
			setProperty ( "fightReward", value, true);
		}
	}

	public int killScoreAdd{
		get{
			return int.Parse (getProperty ("killScoreAdd").ToString ());
		}
		set{
			setProperty ("killScoreAdd", value, true);
		}

	}
}
