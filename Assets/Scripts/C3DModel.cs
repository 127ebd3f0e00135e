/*
 * Drives the visual and physical side of a challenge unit. The body mesh, animator and CAvatarMgr
 * arrive through setters; bodyTransform must come first, because both the cAvatarMgr setter and
 * Start's resetColor use bodyRender. updateState maps the unit's state code to an animation,
 * NavMeshAgent enablement and Rigidbody constraints. Attack reports play a hit animation and, for
 * armyType 4 and archers, fire a FlyControl projectile. A hit flashes the body red for 0.1 s; if
 * hp is then 0 or below, the body turns gray, plays Death and is removed after 2 s.
 */
using UnityEngine;
using UnityEngine.AI;

public class C3DModel : MonoSprite
{
  //The Avatar Class
  private CAvatarMgr _cAvatarMgr;
  //The MeshTransform
  private Transform _bodyTransform;
  //The Animator
  private Animator _animator;
  //The SkinnedMeshRenderer
  private SkinnedMeshRenderer bodyRender;
  //NavMeshAgent
  private NavMeshAgent navMeshAgent;

  //挑战管理
  private ChallengeMgr challengeData;
  //狗桩是否有动作
  public bool hasAni = true;
  //当前动作名
  private string actionAni = "Idle";

  public C3DModel()
  {
    
  }

  public override void Start()
  {
    base.Start();
    navMeshAgent = selfTransform.GetComponent<NavMeshAgent>();
    challengeData = App.ins.dataMgr.challengeMgr;

    resetColor();
  }

  public Transform bodyTransform
  {
    set
    {
      _bodyTransform = value;
      bodyRender = _bodyTransform.GetComponent<SkinnedMeshRenderer>();
    }
  }

  public Animator animator
  {
    set
    {
      _animator = value;
    }
  }

  public CAvatarMgr cAvatarMgr {
    set
    {
      _cAvatarMgr = value;
      if (_cAvatarMgr.cAvatarData.armyType == 4)
      {
        hasAni = false;
      }
      changeMaterial();
    }
  }

  public void updateState()
  {
    int state = _cAvatarMgr.cAvatarData.state;
    if (state == 22 || state == 2)
    {
      //移动或是移动攻击
      playAni("Run");
      // Only rotation is frozen, so physics still lets the unit move.
      selfTransform.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotation;
    }
    else if (state == 11)
    {
      //待命
      playAni("Idle");
      // The agent stays disabled while idle; moveTo turns it back on.
      navMeshAgent.enabled = false;
      selfTransform.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
    }
    else if (state == 1)
    {
      //刚出生
      playAni("Idle");
      navMeshAgent.enabled = false;
      selfTransform.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
    }
    else if (state == 4)
    {
      //死亡
      navMeshAgent.enabled = false;
      // Turns the collider off so the dead body no longer blocks or gets hit.
      selfTransform.GetComponent<BoxCollider>().enabled = false;
      selfTransform.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
    }
  }

  public void moveTo(Vector3 targetPosition, bool isTeamMove)
  {
    navMeshAgent.areaMask = -1;
    //攻击距离
    navMeshAgent.stoppingDistance = isTeamMove ? 8 : ((_cAvatarMgr.cAvatarData.attRange / 5f) * 4);
    navMeshAgent.acceleration = 1;
    //行走速度
    navMeshAgent.speed = isTeamMove ? 5 : _cAvatarMgr.cAvatarData.speed;

    navMeshAgent.enabled = true;
    navMeshAgent.SetDestination(targetPosition);
  }

  private void changeMaterial()
  {

    Material material = null;
    // A force that is neither SELF nor ENEMY leaves material null.
    if (_cAvatarMgr.cAvatarData.force == ForceType.SELF)
    {
      material = Resources.Load("Material/Solder1") as Material;
    }
    else if (_cAvatarMgr.cAvatarData.force == ForceType.ENEMY)
    {
      material = Resources.Load("Material/Solder2") as Material;
    }

    bodyRender.material = material;
  }

  private void resetColor()
  {
    bodyRender.material.color = Color.white;
  }

  public void playAttEffect(ReportVo reportVo)
  {
    playAni("Hit1");
    if (_cAvatarMgr.cAvatarData.armyType == 4)
    {
      Vector3 startPos = reportVo.attMgr.selfTransform.position;
      // Launch height 5 and impact height 2 give the shot an arc.
      startPos.y = 5;
      Vector3 endPos = reportVo.defMgr.selfTransform.position;
      endPos.y = 2;
      // Type 1 loads the Bullet prefab; any other type loads Arrow.
      produceBullet(startPos, endPos, 1);
    }

    if (_cAvatarMgr.cAvatarData.armyType == ArmyType.ARCHER)
    {

      Vector3 startPos = reportVo.attMgr.selfTransform.position;
      startPos.y = 2;
      Vector3 endPos = reportVo.defMgr.selfTransform.position;
      endPos.y = 2;
      produceBullet(startPos, endPos, 2);
    }



    if (!hasAni)
    {
      return;
    }
    if (_animator.runtimeAnimatorController != null)
    {
      // Length of the current layer-0 clip; it is used as the delay for attComplete.
      float time = _animator.GetCurrentAnimatorStateInfo(0).length;
      App.ins.utlMgr.timerUtl.regist(time, 1, attComplete, false);
    }
  }

  private void produceBullet(Vector3 startPos, Vector3 endPos, int type)
  {
    GameObject bullet;
    if (type == 1)
    {
      bullet = Resources.Load("Prefabs/Bullet") as GameObject;
    }
    else
    {
      bullet = Resources.Load("Prefabs/Arrow") as GameObject;
    }


    // Parented under the CAvatarMgr's transform.
    GameObject prefab = GameObject.Instantiate(bullet, _cAvatarMgr.transform);

    FlyControl flyControl = prefab.AddComponent<FlyControl>();

    flyControl.flyTo(startPos, endPos, type);
  }

  private void attComplete(TimerVO value)
  {

  }

  public void playBeHitEffect(ReportVo reportVo)
  {
    bodyRender.material.color = Color.red;
    App.ins.utlMgr.timerUtl.regist(0.1f, 1, colorChangeComplete,false);
  }

  private void colorChangeComplete(TimerVO value)
  {
    resetColor();
    // hp is checked only when the red flash ends, so death shows up 0.1 s after the killing hit.
    if (_cAvatarMgr.cAvatarData.hp <= 0)
    {
      bodyRender.material.color = Color.gray;
      float removeTime = 2;
      if (hasAni)
      {
        playAni("Death");
      }
      App.ins.utlMgr.timerUtl.regist(removeTime, 1, removeAvatar,false);
    }
  }

  public void playAni(string actionName)
  {
    if (!hasAni)
    {
      return;
    }
    if (actionName == "Hit1" || actionName == "Hit2")
    {
      // The hit plays on layer 1 from normalized time 0.1, while layer 0 goes back to Idle.
      _animator.Play(actionName, 1, 0.1f);
      _animator.Play("Idle", 0);
    }
    else
    {
      _animator.Play(actionName, 0);
    }
  }

  private void removeAvatar(TimerVO value)
  {
    Destroy(this.gameObject);
    // Destroy takes effect at the end of the frame, so this still runs with the object in place.
    challengeData.removeAttList(this.gameObject);
  }

  public override void OnDestroy()
  {
    base.OnDestroy();
    // Cancels pending timers so they do not fire on a destroyed object.
    App.ins.utlMgr.timerUtl.unRegist(colorChangeComplete);
    App.ins.utlMgr.timerUtl.unRegist(removeAvatar);
  }
}
