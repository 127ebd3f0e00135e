/*
 * Trigger volume for the hero's melee reach. When a collider tagged "Enemy" enters or leaves, it
 * passes the collider's parent object to FightMgr's attack-list methods and logs the list size. On
 * destroy it empties FightMgr's attack list.
 */
using UnityEngine;

public class HumanHitArea : MonoBehaviour {

	private FightMgr fightMgr;
	// Use this for initialization
	void Start () {
		fightMgr = App.ins.dataMgr.fightMgr;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	private void OnTriggerEnter(Collider other){
		FightMgr fightMgr = App.ins.dataMgr.fightMgr;
		if(other.gameObject.tag == "Enemy"){
			// The tagged collider is a child, so its parent is treated as the unit's root object.
			GameObject target = other.transform.parent.gameObject;
			fightMgr.addToAttList(target);
			App.ins.trace(other.gameObject.tag+" enter");
			App.ins.trace("Enemy numbert: "+fightMgr.canAttList.Count);
		}
	}

	private void OnTriggerExit(Collider other){
		FightMgr fightMgr = App.ins.dataMgr.fightMgr;
		if(other.gameObject.tag == "Enemy"){
			GameObject target = other.transform.parent.gameObject;
			fightMgr.removeAttList(target);
			App.ins.trace("Enemy leave");
			App.ins.trace("Enemy numbert: "+fightMgr.canAttList.Count);
		}
	}

	/// <summary>
	/// Uses the FightMgr cached in Start, so Start must have run before this object is destroyed.
	/// </summary>
	void OnDestroy(){
		fightMgr.removeAllAttList();
	}
}
