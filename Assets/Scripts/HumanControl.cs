/*
 * Player-controlled hero. Update turns keyboard or joystick input into a facing and velocity, and
 * records attack presses. FixedUpdate runs the attack cooldown and combo timers, picking the Hit1
 * or Hit2 animation and toggling the weapon trail. fire damages every enemy in FightMgr.canAttList
 * that is within 3 units and a 45-degree cone of the body's facing, and credits kills for
 * challenge exploit.
 */
using UnityEngine;

public class HumanControl : MonoSprite {

	private Rigidbody selfRigidbody;
	private Transform bodyTransform;
	private Animator animator;
	private CAvatarMgr cAvatarMgr;
	/// <summary>
	/// Counts down each physics step. It sets both the attack cooldown and the window for chaining
	/// into the second hit.
	/// </summary>
	private float lastHitTime = 0;
	public MeleeWeaponTrail trail;
	/// <summary>
	/// Counts down each physics step, and the trail turns off once it drops to 0.1.
	/// </summary>
	public float emitTime = 0f;
	private bool fireDown;

	private FightMgr fightMgr;
	// Use this for initialization
	public override void Start () {
		base.Start ();
		selfRigidbody = this.selfTransform.gameObject.AddComponent<Rigidbody>();
		selfRigidbody.constraints = RigidbodyConstraints.FreezeRotation;
		bodyTransform = selfTransform.Find ("Model").transform;
		animator = selfTransform.Find ("Model").GetComponent<Animator> ();
		cAvatarMgr = selfTransform.GetComponent<CAvatarMgr> ();

		fightMgr = App.ins.dataMgr.fightMgr;
	}
	
	// Update is called once per frame
	void Update () {
		// A press is kept until the next physics step takes it, so none is lost or counted twice.
		if (Input.GetButtonDown ("Fire1")) {
			fireDown = true;
		}
		// Only one direction is used per frame, with priority W, S, A, D, then joystick. Releasing
		// a key stops the hero on that frame.
		if (Input.GetKey (KeyCode.W)) {
			turnRun(360);
		} else if(Input.GetKeyUp(KeyCode.W)){
			aniStop();
		} else 	if (Input.GetKey (KeyCode.S)) {
			turnRun(180);
		} else if(Input.GetKeyUp(KeyCode.S)){
			aniStop();
		}else if (Input.GetKey (KeyCode.A)) {
			turnRun(270);
		} else if(Input.GetKeyUp(KeyCode.A)){
			aniStop();
		}else 	if (Input.GetKey (KeyCode.D)) {
			turnRun(90);
		} else if(Input.GetKeyUp(KeyCode.D)){
			aniStop();
		}else if(App.ins.dataMgr.joyStickData.isRunning){
			float degree = App.ins.dataMgr.joyStickData.degree;
			App.ins.trace(degree.ToString());
			turnRun( degree);
		}else{
			aniStop();
		}
	}

	void FixedUpdate(){
		// Both timers drop by the fixed TIMER_GAP per physics step rather than by measured time.
		emitTime -= SysDef.TIMER_GAP;
		lastHitTime -= SysDef.TIMER_GAP;
		if (fireDown) {//left 
			fireDown = false;
			// A press while lastHitTime is between 0 and 0.2 chains into Hit2, unless Hit2 is
			// already playing on layer 1; a press before that is ignored.
			if (lastHitTime <= 0.2f && lastHitTime > 0f) {
				if (animator.GetCurrentAnimatorStateInfo (1).IsName ("Hit2") == false) {
					animator.Play ("Hit2", 1, 0f);
					lastHitTime = 0.5f;
					trail.Emit = true;
					emitTime = 0.6f;
					fire ();
					return;
				}
			}

			// A fresh Hit1 starts only once the cooldown has run out. It sets 0.7, so after 0.5 of
			// countdown the timer reaches the 0.2 chain window for Hit2.
			if (lastHitTime <= 0f) {
				animator.Play ("Hit1", 1, 0f);
				lastHitTime = 0.7f;
				trail.Emit = true;
				emitTime = 0.6f;
				fire ();
			}
		} 

		// emitTime starts at 0.6 on each attack, so the trail stays on for about 0.5 of countdown.
		if (emitTime <= 0.1f) {
			trail.Emit = false;
		}
	}

	/// <summary>
	/// The hit sound plays on every call, whether or not any enemy was struck.
	/// </summary>
	private void fire(){
		System.Collections.Generic.List<GameObject> attList = fightMgr.canAttList;

		for (int i = 0; i < attList.Count; i++) {
			CAvatarMgr avatarMgr = attList[i].GetComponent<CAvatarMgr>();
			if(avatarMgr.cAvatarData.force == ForceType.SELF){
				continue;
			}
			float distance = Vector3.Distance(attList[i].transform.position,selfTransform.position);
			if(distance > 3 ){
				continue;
			}
			// Rotates the root's forward by the Model's yaw, giving the direction the body faces
			// after turnRun.
			Vector3 selfDir = Quaternion.AngleAxis(bodyTransform.eulerAngles.y, new Vector3(0,1,0)) * selfTransform.forward;            //获得目标的位置（敌我）
			Vector3 otherDir = attList[i].transform.position - selfTransform.position;
			selfDir.Normalize();
			otherDir.Normalize();
			
			// The dot product of two unit vectors is the cosine of the angle between them, so acos
			// yields that angle in radians.
			float value = Mathf.Acos(Vector3.Dot(selfDir, otherDir));        //根据角度公式算出，我和目标的朝向的角度。
			
			value *= 57.29578f;//弧度转角度
			
			// Targets more than 45 degrees off the facing are skipped, giving a 90-degree attack
			// cone.
			if(value > 45){
				continue;
			}

			if(avatarMgr){
				if(avatarMgr.cAvatarData.hp > 0){
					ReportVo reportVo =  fightMgr.fight(cAvatarMgr,avatarMgr);
					reportVo.defMgr.beHit(reportVo);
					fightMgr.humanKillAddExploit(reportVo);
				}
			}
		}
		App.ins.soundUtl.playSound(SoundName.SOUND_HUMAN_ATTACK);
	}

	/// <summary>
	/// Angle is a yaw around world up, where 360 or 0 means +Z, 90 means +X, 180 means -Z and 270
	/// means -X. The body turns to it and the hero moves that way at speed 10.
	/// </summary>
	private void turnRun(float angle){
		Quaternion q = Quaternion.AngleAxis(angle,Vector3.up);// (q.x,q.z)
		bodyTransform.eulerAngles = q.eulerAngles;

		Vector3 newDir = q*Vector3.forward;
		selfRigidbody.velocity = newDir * 10;
		animator.Play("Run");
	}

	/// <summary>
	/// Stops all movement, including any vertical velocity, and returns to the idle animation.
	/// </summary>
	private void aniStop(){
		selfRigidbody.velocity = Vector3.zero;
		animator.Play("Idle");
	}
}
