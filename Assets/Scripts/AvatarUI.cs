/*
 * Drives the visible side of one fighting avatar: a world-space hp bar that follows it, animator
 * cross-fades picked from its action state, projectiles for ranged attacks, a red hit flash, and
 * the death and removal sequence. Start must run first, because it caches the sibling
 * AvatarMonoVo, AvatarAction and AvatarMgr components and the Model and Model/Body children that
 * every other method uses. Effects are chained through the shared timer utility: playBeHitEffect
 * schedules colorChangeComplete 0.1 s later, which on zero hp plays Death and schedules
 * removeAvatar. OnDestroy unregisters these callbacks.
 */
using System;
using FairyGUI;
using UnityEngine;

public class AvatarUI : MonoSprite
{
  private FairyGUI.UIPanel uiPanel;
  private AvatarMonoVo avatarMonoVo;
  private AvatarAction avatarAction;
  private AvatarMgr avatarMgr;
  private SkinnedMeshRenderer bodyRender;
  private FightHpbar fightHpBar;
  private Transform hpBarTransform;
  private Animator animator;
  private FightData fightData;
  public bool useTrace;
  private string actionAni = "Idle";
  public bool hasAni = true;

  public override void Start()
  {
    base.Start();
    this.fightData = App.ins.dataMgr.fightData;
    this.avatarMonoVo = this.gameObject.GetComponent<AvatarMonoVo>();
    this.avatarAction = this.gameObject.GetComponent<AvatarAction>();
    this.avatarMgr = this.gameObject.GetComponent<AvatarMgr>();
    this.animator = this.transform.Find("Model").GetComponent<Animator>();
    this.bodyRender = this.transform.Find("Model/Body").GetComponent<SkinnedMeshRenderer>();
    this.createHpbar();
    this.resetColor();
    // Army type 4 (the type getArmyPrefab loads TowerPrefab for) gets no animation, so playAni,
    // the attack timer and the Death clip are all skipped for it.
    if (this.avatarMonoVo.avatarDataVo.armyType == 4)
      this.hasAni = false;
    // SELF avatars get Solder3 and every other force gets Solder4.
    Material material = this.avatarMonoVo.avatarDataVo.force != ForceType.SELF ? Resources.Load("Material/Solder4") as Material : Resources.Load("Material/Solder3") as Material;
    this.bodyRender.material = material;
  }

  private void Update()
  {
    // Null until createHpbar has run in Start, so frames before that change nothing.
    if (this.hpBarTransform == null)
      return;
    // Type 4 keeps its bar 3.8 units above its position, and every other type keeps it 2.5 units
    // above.
    if (this.avatarMonoVo.avatarDataVo.armyType == 4)
      this.hpBarTransform.position = this.avatarMgr.selfTransform.position + new Vector3(-0.8f, 3.8f, 1f);
    else
      this.hpBarTransform.position = this.avatarMgr.selfTransform.position + new Vector3(-0.8f, 2.5f, 1f);
  }

  private void createHpbar()
  {
    this.uiPanel = this.gameObject.AddComponent<FairyGUI.UIPanel>();
    this.uiPanel.packageName = "FightWindow";
    this.uiPanel.componentName = "FightHpbar";
    this.uiPanel.container.renderMode = RenderMode.WorldSpace;
    this.uiPanel.SetSortingOrder(1, true);
    this.uiPanel.CreateUI();
    this.fightHpBar = this.uiPanel.ui as FightHpbar;
    // The UIPanel creates a child named FightHpbar, which is moved to the avatar's parent. From
    // then on it no longer follows the avatar through the hierarchy, and Update places it in world
    // space each frame.
    this.hpBarTransform = this.transform.Find("FightHpbar").transform;
    this.hpBarTransform.SetParent(this.avatarMgr.transform.parent);
    // Shrinks the world-space UI, which is measured in UI units, down to scene scale.
    this.hpBarTransform.localScale = new Vector3(0.02f, 0.02f, 0.02f);
    this.hpBarTransform.localPosition = new Vector3(-0.4f, 2.5f, 1f);
    this.hpBarTransform.localEulerAngles = new Vector3(45f, 0.0f, 0.0f);
  }

  public void updateState()
  {
    // The hp bar receives both the team's state and the avatar's own state, then the animation is
    // picked: 1 and 11 play Idle, 2 and 22 play Run. Any other value, such as the attack state 3,
    // keeps the current clip.
    this.fightHpBar.updateState(this.avatarMgr.teamMgr.state, this.avatarAction.state);
    this.fightHpBar.updateHp(this.avatarMonoVo.avatarDataVo);
    switch (this.avatarAction.state)
    {
      case 1:
        this.playAni("Idle");
        break;
      case 2:
        this.playAni("Run");
        break;
      case 11:
        this.playAni("Idle");
        break;
      case 22:
        this.playAni("Run");
        break;
    }
  }

  public void playAni(string actionName)
  {
    if (!this.hasAni)
      return;
    // Without a controller nothing is played, but the trace below still runs when useTrace is set.
    if (this.animator.runtimeAnimatorController != null)
      this.animator.CrossFade(actionName, 0.1f);
    if (!this.useTrace)
      return;
    App.ins.trace(actionName);
  }

  public void playAttEffect(ReportVo reportVo)
  {
    // Type 4 fires a Bullet from height 5 down to height 2 on the defender, and an archer fires an
    // Arrow level at height 2.
    if (this.avatarMonoVo.avatarDataVo.armyType == 4)
    {
      Vector3 position = reportVo.attMgr1.selfTransform.position;
      position.y = 5f;
      Vector3 endPos = reportVo.defMgr1.selfTransform.position;
      endPos.y = 2f;
      this.produceBullet(position, endPos, 1);
    }
    if (this.avatarMonoVo.avatarDataVo.armyType == ArmyType.ARCHER)
    {
      Vector3 position = reportVo.attMgr1.selfTransform.position;
      position.y = 2f;
      Vector3 endPos = reportVo.defMgr1.selfTransform.position;
      endPos.y = 2f;
      this.produceBullet(position, endPos, 2);
    }
    // The attack-complete timer is armed only when an Animator controller exists, using the
    // Attack clip's length.
    if (!this.hasAni || this.animator.runtimeAnimatorController == null)
      return;
    // Defaults to 0 s when the controller has no clip named Attack.
    float length = this.clipLength("Attack", 0f);
    App.ins.utlMgr.timerUtl.regist(length, 1, new TimerUtl.timerCall(this.attComplete), false);
  }

  // The state info still holds the previous clip until the Animator updates, so a clip just
  // cross-faded to is looked up by name; defaultLength without a controller or such a clip.
  private float clipLength(string clipName, float defaultLength)
  {
    if (this.animator.runtimeAnimatorController == null)
      return defaultLength;
    foreach (AnimationClip clip in this.animator.runtimeAnimatorController.animationClips)
    {
      if (clip.name == clipName)
        return clip.length;
    }
    return defaultLength;
  }

  private void produceBullet(Vector3 startPos, Vector3 endPos, int type)
  {
    // Type 1 loads Bullet and any other type loads Arrow. The projectile is parented under this
    // avatar and FlyControl moves it.
    GameObject bulletPrefab = type != 1 ? Resources.Load("Prefabs/Arrow") as GameObject : Resources.Load("Prefabs/Bullet") as GameObject;
    GameObject bullet = GameObject.Instantiate<GameObject>(bulletPrefab, this.avatarMgr.transform);
    bullet.AddComponent<FlyControl>().flyTo(startPos, endPos, type);
  }

  private void attComplete(TimerVO value)
  {
  }

  public void playBeHitEffect(ReportVo reportVo)
  {
    // Tints the body red, and colorChangeComplete restores it after 0.1 s.
    this.bodyRender.material.color = Color.red;
    App.ins.utlMgr.timerUtl.regist(0.1f, 1, new TimerUtl.timerCall(this.colorChangeComplete), false);
  }

  private void colorChangeComplete(TimerVO value)
  {
    // The colour is reset before the hp check, so a surviving avatar simply returns to white.
    this.resetColor();
    if (this.avatarMonoVo.avatarDataVo.hp > 0)
      return;
    // A dead avatar turns grey and is marked dead. For example, with a 1.2 s Death clip removal
    // happens 1.2 s later; with no animation or no such clip it happens after 0.5 s.
    this.bodyRender.material.color = Color.grey;
    this.avatarAction.dead();
    float removeTime = 0.5f;
    if (this.hasAni)
    {
      this.playAni("Death");
      removeTime = this.clipLength("Death", removeTime);
    }
    App.ins.utlMgr.timerUtl.regist(removeTime, 1, new TimerUtl.timerCall(this.removeAvatar), false);
  }

  private void resetColor()
  {
    this.bodyRender.material.color = Color.white;
  }

  private void removeAvatar(TimerVO value)
  {
    // The object is destroyed only if FightData still listed it under this force; if it was
    // already removed, the object stays.
    if (!this.fightData.removeAvatar(this.avatarMonoVo.avatarDataVo.force, this.avatarMgr))
      return;
    UnityEngine.Object.Destroy(this.gameObject);
  }

  public override void OnDestroy()
  {
    base.OnDestroy();
    // Each delegate is built from the same method on this instance as the one that was registered.
    App.ins.utlMgr.timerUtl.unRegist(new TimerUtl.timerCall(this.colorChangeComplete));
    App.ins.utlMgr.timerUtl.unRegist(new TimerUtl.timerCall(this.removeAvatar));
    App.ins.utlMgr.timerUtl.unRegist(new TimerUtl.timerCall(this.attComplete));
  }
}
