/*
 * Base for the avatar's action plugs (stand, move, attack, hit, stun, death). The constructor
 * caches the avatar's data and transform, its NavMeshAgent, the Animator on the "Model" child and
 * the renderer on "Model/Body", then calls initPlug so subclasses can set their key. A controller
 * registers a callback through registCall, each start begins an action, and plugEndcall hands the
 * plug's key back when it ends. The shared helpers cover animation and the run particle,
 * navigation toggling, distance checks, body tint and attack effects. clear drops the cached
 * component references.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.AI;

public class BasePlug
{
    public string key = string.Empty;
    public CAvatarMgr selfAvatarMgr;
    public CAvatarData selfAvatarData;
    public Transform selfTransform;
    public NavMeshAgent navMeshAgent;
    public Transform modelTransform;
    public Animator animator;
    public SkinnedMeshRenderer bodyRender;
    private System.Action<string> callFun;

    public BasePlug(CAvatarMgr avatarMgr)
    {
        selfAvatarMgr = avatarMgr;
        selfAvatarData = selfAvatarMgr.cAvatarData;
        selfTransform = avatarMgr.selfTransform;
        navMeshAgent = selfTransform.GetComponent<NavMeshAgent>();
        modelTransform = selfTransform.Find("Model");
        bodyRender = selfTransform.Find("Model/Body").GetComponent<SkinnedMeshRenderer>();
        animator = selfTransform.Find("Model").GetComponent<Animator>();
        // initPlug runs inside the base constructor, before any subclass constructor body, so
        // overrides should only set fields such as key that need nothing from the subclass
        // constructor.
        initPlug();
    }

    public virtual void initPlug()
    {
    }

    public virtual void start(object args = null)
    {
    }

    /// <summary>
    /// Two-argument form used by the move-to plugs. A call with one argument resolves to the
    /// overload above, because that one needs no default value filled in.
    /// </summary>
    public virtual void start(object args1, object args2 = null)
    {
    }

    public void registCall(System.Action<string> callFun)
    {
        this.callFun = callFun;
    }

    public virtual void plugEndcall()
    {
        if (callFun != null)
        {
            // The callback receives key, which each subclass sets in initPlug.
            callFun(key);
        }
    }

    public void playAni(string actionName)
    {
        if (animator == null)
        {
            return;
        }

        // Hit animations play on layer 1 from 0.1 normalized time while layer 0 is set to idle, so
        // the hit reaction overlays the base pose instead of replacing it.
        if (actionName == AniName.HIT1 || actionName == AniName.HIT2)
        {
            animator.Play(actionName, 1, 0.1f);
            animator.Play(AniName.IDLE, 0);
        }
        else
        {
            animator.Play(actionName, 0);
        }

        if (actionName == AniName.RUN)
        {
            // The run particle is created once per avatar and stored on the avatar manager, where
            // every plug of that avatar shares it. Artillery gets it at double scale.
            if (selfAvatarMgr.runPartical == null)
            {
                selfAvatarMgr.runPartical =
                    App.ins.utlMgr.skillUtl.getSKill("Run", selfAvatarMgr.selfTransform, Vector3.zero, 0f);
                if (selfAvatarMgr.cAvatarData.armyType == ArmyType.ARTILLERY)
                {
                    selfAvatarMgr.runPartical.transform.localScale=new Vector3(2,2,2);
                }
               
            }

            selfAvatarMgr.runPartical.gameObject.SetActive(true);
        }
        else if (selfAvatarMgr.runPartical != null)
        {
            selfAvatarMgr.runPartical.gameObject.SetActive(false);
        }
    }

    public bool targetIsAlive(CAvatarMgr avatarMgr)
    {
        // The target counts as dead if its manager is null, its transform is gone, or its hp is at
        // or below 0.
        if (avatarMgr == null || avatarMgr.selfTransform == null || avatarMgr.cAvatarData.hp <= 0)
        {
            return false;
        }

        return true;
    }

    public bool isMoveEnd(Vector3 endPoint, float distance)
    {
        float dis = App.ins.utlMgr.commonUtl.distanceV2(endPoint, selfTransform.position);
        if (dis <= distance)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    public void lookWithLeader()
    {
        selfAvatarMgr.selfTransform.rotation = selfAvatarMgr.cTeamMgr.leaderMgr.selfTransform.rotation;
    }

    public bool arriveAttRange(CAvatarMgr slefAvatarMgr, CAvatarMgr targetAvatarMgr)
    {
        float dis = App.ins.utlMgr.commonUtl.distanceV2(slefAvatarMgr.selfTransform.position,
            targetAvatarMgr.selfTransform.position);
        // Gates count as 4 nearer: a gate 9 away is treated as 5 away, which is inside an attack
        // range of 6.
        if (targetAvatarMgr.cAvatarData.armyType == ArmyType.GATE)
        {
            dis -= 4;
        }

        return dis < selfAvatarMgr.cAvatarData.attRange;
    }

    //开启导航
    public void startNavMeshAgent()
    {
        if (navMeshAgent != null)
        {
            navMeshAgent.enabled = true;
        }
    }

    /// <summary>
    /// Enables the agent before setting the destination, speed and stopping distance. The stopping
    /// distance falls back to 0 when none is given.
    /// </summary>
    public void startNavMeshAgent(Vector3 position, float speed, float stoppingDistance = 0)
    {
        if (navMeshAgent != null)
        {
            navMeshAgent.enabled = true;
            this.navMeshAgent.SetDestination(position);
            this.navMeshAgent.speed = speed;
            this.navMeshAgent.stoppingDistance = stoppingDistance;
        }
    }

    public void stopNavMeshAgent()
    {
        if (navMeshAgent != null)
        {
            navMeshAgent.enabled = false;
        }
    }

    //改变颜色
    public void changeBodyColor(Color color)
    {
        if (bodyRender != null)
        {
            // Renderer.material gives this renderer its own material instance, so the tint does
            // not spread to other objects sharing the material.
            bodyRender.material.color = color;
        }
    }

    //播放攻击特效
    public void playAttEffect(CAvatarMgr attMgr,CAvatarMgr defMgr,string attType=AttType.NORMAL)
    {
        string[] atts = attMgr.cAvatarData.attShow;
        // Picks one of the attacker's attShow animation names at random through randomUtl.
        string att = atts[App.ins.utlMgr.randomUtl.getInt(0, attMgr.cAvatarData.attShow.Length)];
        playAni(att);
        // The attacker turns to face the defender before the skill utility plays the effect.
        attMgr.selfTransform.LookAt(defMgr.selfTransform);
        App.ins.utlMgr.skillUtl.playAttEffect(attMgr,defMgr,attType);
    }

    public virtual void clear()
    {
        // Only the component references are dropped here. Subclasses that register timers
        // unregister them in their own clear.
        this.navMeshAgent = null;
        this.bodyRender = null;
        this.animator = null;
        this.modelTransform = null;
    }
}
