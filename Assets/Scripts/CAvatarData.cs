/*
 * Holds one unit's combat stats and its battle state. autoCreate copies stats from the army
 * dictionary entry for the army type, and createPlayer sets fixed cavalry values. The field
 * initialisers only remain if neither is called.
 */
using UnityEngine;

public class CAvatarData
{
	public string name = string.Empty;
	public int hp;
	public int force;
	public int att = 30;
	public int def = 1;
	public float speed = 10.0f;
	public float attRange = 2.0f;
	public float attCd = 1;
	public int armyType;

	//state
	public int state;
	public CAvatarMgr targetAvatar;
	public int maxHp;
	public bool isDead;
	public bool isFirstAttack = true;
    public float lastAttackTime = 0;
    public string[] attShow;

	public CAvatarData()
	{
	}

	public void autoCreate(int armyType, int force)
	{
        this.armyType = armyType;
        this.force = force;
        var vo = App.ins.dicMgr.getArmyByType(armyType);
        name = vo.name;
        att = vo.att;
        def = vo.def;
        speed = vo.speed;
        attRange = vo.attRange;
        attCd = vo.attCd;
        hp = maxHp = vo.hp;
        // Split on '#', so an entry without '#' gives a one-element array.
        attShow = vo.attShow.Split('#');
	}

    public void createPlayer()
    {
        force = ForceType.SELF;
		name = App.ins.dataMgr.playerData.name;
		att = 60;
		def = 5;
		speed = 12;
		attRange = 5f;
		hp = maxHp = 100;
		armyType = ArmyType.CAVALRY;
    }

	public void clear()
	{
        
	}
}
