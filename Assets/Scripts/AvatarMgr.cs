/*
 * Acts as the root component of a unit. In Start it adds AvatarUI, AvatarAction and AvatarMonoVo
 * to the same GameObject, then copies its stored AvatarVo into AvatarMonoVo. updateData forwards
 * new data only after init, because before that Start does the copy. It passes combat reports on
 * to the UI and the attack cooldown, and passes order states on to AvatarAction. It also keeps
 * team membership: the team's leader (teamMgr.avatarMgr) destroys the team when leaving or being
 * destroyed, and any other member only removes itself.
 */
using UnityEngine;
using UnityEngine.AI;

public class AvatarMgr : MonoSprite
{

  public AvatarUI avatarUI;
  public AvatarAction avatarAction;
  public AvatarMonoVo avatarMonoVo;
  private AvatarVo avatarVo;
  //队员
  public TeamMgr teamMgr;


  public AvatarMgr()
  {
    
  }

  
  public override void Start()
  {
    base.Start();
    avatarUI = this.gameObject.AddComponent<AvatarUI>();
    avatarAction = this.gameObject.AddComponent<AvatarAction>();
    avatarMonoVo = this.gameObject.AddComponent<AvatarMonoVo>();
    updateUI();
  }

  public void setTeamMgr(TeamMgr value)
  {
    teamMgr = value;
    // Registers this avatar as the team's leader.
    teamMgr.avatarMgr = this;
  }

  public AvatarVo getAvatarVo()
  {
    return avatarMonoVo.avatarDataVo;
  }

  void Update()
  {
  }

  /// <summary>
  /// 改变数据
  /// </summary>
  /// <param name="value"></param>
  public void updateData(AvatarVo value)
  {
    avatarVo = value;
    if (isInited)
    {
      updateUI();
    }
  }

  public void updateUI()
  {
    avatarMonoVo.avatarDataVo = avatarVo;
  }

  /// <summary>
  /// 攻击
  /// </summary>
  /// <param name="reportVo"></param>
  public void hit(ReportVo reportVo)
  {
    // Each attack starts a 1.5 s cooldown before AvatarAction may strike again.
    avatarAction.resetAttCD(1.5f);
    avatarUI.playAttEffect(reportVo);
  }

  public void beHit(ReportVo reportVo)
  {
    avatarUI.playBeHitEffect(reportVo);
  }

  public void changeOrder(int state)
  {
    //出生状态
    if (avatarAction == null)
    {
      return;
    }
    avatarAction.state = state;
  }

  /// <summary>
  /// 改变队伍
  /// </summary>
  /// <param name="teamMgr"></param>
  public void changeTeam(TeamMgr teamMgr)
  {
    if (this.teamMgr == teamMgr)
    {
      return;
    }
    //如果自己是一个队伍的
    removeTeam();
    // With no team given, a new one is created with this avatar as leader.
    if (teamMgr == null)
    {
      //生成新的队伍
      teamMgr = new TeamMgr();
      teamMgr.startMgr();
      setTeamMgr(teamMgr);
    }
    else
    {
      this.teamMgr = teamMgr;
      teamMgr.addAvatar(this);
    }
  }

  public void removeTeam()
  {
    if (teamMgr.avatarMgr == this)
    {
      //删除队伍
      teamMgr.Destroy();
    }
    else
    {
      teamMgr.removeAvatar(this);
    }
  }

  public override void OnDestroy()
  {
    base.OnDestroy();
    // Same leader rule as removeTeam.
    if (teamMgr.avatarMgr == this)
    {
      //删除队伍
      teamMgr.Destroy();
    }
    else
    {
      teamMgr.removeAvatar(this);
    }
    teamMgr = null;
  }
}
