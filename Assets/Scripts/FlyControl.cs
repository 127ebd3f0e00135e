/*
 * Flies a projectile from an attacker to its target along an arc and produces the hit report on
 * arrival. flyTo picks start and end heights by attacker type and starts the Shoot coroutine.
 * Shoot steps the object each frame until it is within 0.5 of the target, then reports the hit and
 * destroys the object.
 */
using UnityEngine;
using System.Collections;
using FairyGUI;

public class FlyControl : MonoBehaviour
{
	public Vector3 targetPos;
	private float distanceToTarget;
	public float speed = 15f;
    CAvatarMgr attMgr;
    CAvatarMgr defMgr;
    string attType;
	private bool move = true;
    
    public FlyControl()
    {
    }
        
    void Update()
    {

    }

    public void flyTo(CAvatarMgr attMgr,CAvatarMgr defMgr,string attType)
    {
        Vector3 fromPos = Vector3.zero;
        Vector3 toPos = Vector3.zero;
        this.attType = attType;
        this.attMgr = attMgr;
        this.defMgr = defMgr;

        // Only towers, archers and artillery set these points; any other attacker leaves both at
        // the origin. Towers launch from height 5, and artillery aims at ground level.
        if (attMgr.cAvatarData.armyType == ArmyType.TOWER)
        {
            fromPos = attMgr.selfTransform.position;
            fromPos.y = 5;
            toPos = defMgr.selfTransform.position;
            toPos.y = 2;
        }

        if (attMgr.cAvatarData.armyType == ArmyType.ARCHER)
        {
            fromPos = attMgr.selfTransform.position;
            fromPos.y = 2f;
            toPos = defMgr.selfTransform.position;
            toPos.y = 2;
        }

        if (attMgr.cAvatarData.armyType == ArmyType.ARTILLERY)
        {
            fromPos = attMgr.selfTransform.position;
            fromPos.y = 2f;
            toPos = defMgr.selfTransform.position;
            toPos.y = 0;
        }


        transform.LookAt(toPos);
		transform.position = fromPos;
		targetPos = toPos;
		distanceToTarget = Vector3.Distance(fromPos,toPos);
        StartCoroutine(Shoot());
    }

    IEnumerator Shoot()
	{
		// Each frame the projectile re-aims at the target and tilts upward by 45° times the
		// fraction of the distance still left, clamped to 42°. That gives 42° at launch and 22.5°
		// halfway, so the path flattens as it closes in.
		while (move)
		{	
			// 看向目标
			transform.LookAt (targetPos);
			
			// 抛物线的仰角随剩余距离的比例变化，最大为 45°
			float angle = Mathf.Min (1f, Vector3.Distance (transform.position, targetPos) / distanceToTarget) * 45;
			
			// 沿X轴上下旋转出仰角
			transform.rotation = transform.rotation * Quaternion.Euler (Mathf.Clamp(-angle, -42, 42f), 0, 0);
			
			// 判断距离是不是很近了
			float currentDist = Vector3.Distance (transform.position, targetPos);
			
			// Arrival triggers the report and Destroy, which Unity carries out at the end of the
			// frame. The forward step is capped at the remaining distance, so a frame cannot
			// overshoot.
			if (currentDist < 0.5f)
			{
				move = false;
				flyOver();
			}
			
			//沿自身Z轴方向前移
			transform.Translate(Vector3.forward * Mathf.Min(speed * Time.deltaTime, currentDist));

			yield return null;
		}
	}

	private void calculaterHit()
	{
		// Damage is resolved only here, from the stored attacker, defender and attack type.
		App.ins.utlMgr.skillUtl.produceReport(attMgr, defMgr, attType);
	}
    
    void flyOver()
    {
        calculaterHit();

        move = false;
        Destroy(gameObject);
    }

	public void OnDestroy()
	{
		StopCoroutine(Shoot());
	}


}
