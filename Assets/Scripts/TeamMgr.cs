/*
 * Steers a group of avatars as one unit: a leader avatarMgr plus the followers in teamList. After
 * startMgr, a 0.5 s timer runs a state machine where 1 searches, 2 moves and 3 checks attack
 * range, with a forced re-search every third tick. Each state change is copied to every follower's
 * own TeamMgr and sent as an order to all members through changeOrder. Destroy detaches followers
 * and stops the timer.
 */
using System.Collections.Generic;
using UnityEngine;

public class TeamMgr
{
  private int _state = 1;
  public static int keyId = 0;
  public int id;
  private int _type;
  public AvatarMgr avatarMgr;
  public AvatarMgr targetMgr;
  private List<AvatarMgr> teamList;
  private FightData fightData;
  private int count;
  private int reSearch;

  public TeamMgr()
  {
    // Ids come from a static counter that the shown code never resets.
    this.id = TeamMgr.keyId++;
    this.teamList = new List<AvatarMgr>();
    this.fightData = App.ins.dataMgr.fightData;
    this.reSearch = 3;
  }

  public void startMgr()
  {
    App.ins.utlMgr.timerUtl.regist(0.5f, -1, new TimerUtl.timerCall(this.timerHandler), false);
  }

  private void timerHandler(TimerVO value = null)
  {
    ++this.count;
    --this.reSearch;
    // count is reset on every tick, so actionHandler runs every 0.5 s.
    if (this.count >= 1)
    {
      this.count = 0;
      this.actionHandler();
    }
    // reSearch counts 3, 2, 1, 0, so a search is forced every third tick, about every 1.5 s.
    if (this.reSearch <= 0)
    {
      this.searchEnemy();
      this.reSearch = 3;
    }
    // Within 2 units of a live target the team switches to state 3, whatever its attRange.
    if (!this.targetIsAlive() || Vector3.Distance(this.avatarMgr.selfTransform.position, this.targetMgr.selfTransform.position) >= 2.0)
      return;
    this.state = 3;
  }

  public int type
  {
    get
    {
      return this._type;
    }
    set
    {
      this._type = value;
    }
  }

  public int state
  {
    get
    {
      return this._state;
    }
    set
    {
      // Setting the same value does nothing, so orders are not re-sent.
      if (this._state == value)
        return;
      this._state = value;
      int index = 0;
      while (index < this.teamList.Count)
      {
        this.teamList[index].teamMgr.state = this._state;
        ++index;
      }
      this.sendOrder();
    }
  }

  private void actionHandler()
  {
    switch (this.state)
    {
      case 1:
        this.searchEnemy();
        // Resets the periodic counter so a second search does not follow straight after.
        this.reSearch = 3;
        break;
      case 2:
        this.move();
        break;
      case 3:
        this.checkOutOfRange();
        break;
    }
  }

  private void searchEnemy()
  {
    this.targetMgr = this.fightData.getNearlyEnemy(this.avatarMgr.getAvatarVo().force, this.avatarMgr.selfTransform.position);
    if (this.targetIsAlive())
      this.move();
    else
      this.state = 1;
  }

  private void checkOutOfRange()
  {
    if (!this.targetIsAlive())
    {
      this.state = 1;
    }
    else
    {
      // The team stays in state 3 while the distance is at most attRange.
      if (Vector3.Distance(this.avatarMgr.selfTransform.position, this.targetMgr.selfTransform.position) <= this.avatarMgr.getAvatarVo().attRange)
        return;
      this.state = 1;
    }
  }

  private void move()
  {
    if (!this.targetIsAlive())
    {
      this.state = 1;
    }
    else if (Vector3.Distance(this.avatarMgr.selfTransform.position, this.targetMgr.selfTransform.position) < this.avatarMgr.getAvatarVo().attRange)
    {
      this.state = 3;
      this.actionHandler();
    }
    else if (this.avatarMgr.getAvatarVo().armyType == 4)
    {
      this.state = 11;
    }
    else
    {
      this.state = 2;
      this.moveToTarget();
    }
  }

  private void moveToTarget()
  {
    this.avatarMgr.avatarAction.moveToTeamTarget(this.targetMgr.selfTransform.position);
    for (int index = 0; index < this.teamList.Count; ++index)
      this.teamList[index].avatarAction.moveToTeamTarget(this.targetMgr.selfTransform.position);
  }

  private bool targetIsAlive()
  {
    // A destroyed Unity transform compares equal to null, so a removed target counts as not alive.
    if (this.targetMgr != null)
      return this.targetMgr.selfTransform != null;
    return false;
  }

  private void sendOrder()
  {
    this.avatarMgr.changeOrder(this._state);
    for (int index = 0; index < this.teamList.Count; ++index)
      this.teamList[index].changeOrder(this._state);
  }

  public void addAvatar(AvatarMgr avatarMgr)
  {
    // Duplicates are ignored. A new member is switched to this team and given the current order.
    if (this.teamList.IndexOf(avatarMgr) != -1)
      return;
    this.teamList.Add(avatarMgr);
    avatarMgr.changeTeam(this);
    avatarMgr.changeOrder(this._state);
  }

  public void addAvatar(List<AvatarMgr> value)
  {
    for (int index = 0; index < value.Count; ++index)
      this.addAvatar(value[index]);
  }

  public void removeAvatar(AvatarMgr avatarMgr)
  {
    if (this.teamList.IndexOf(avatarMgr) < 0)
      return;
    this.teamList.Remove(avatarMgr);
  }

  public void removeAllAvatar()
  {
    // Clears each follower's team reference before the list is emptied.
    for (int index = 0; index < this.teamList.Count; ++index)
      this.teamList[index].changeTeam(null);
    this.teamList.Clear();
  }

  public void Destroy()
  {
    this.removeAllAvatar();
    this.avatarMgr = null;
    App.ins.utlMgr.timerUtl.unRegist(new TimerUtl.timerCall(this.timerHandler));
  }
}
