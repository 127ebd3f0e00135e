/*
 * Spawns effect prefabs and starts attack effects. getSKill loads a prefab from the skill folder
 * under Resources, parents it, and can schedule its removal through DestroyUtl. playAttEffect
 * sends a projectile with a fire child for towers, artillery and archers, then hands both sides
 * and the attack type to FlyControl.flyTo. Other attackers resolve at once through produceReport,
 * which asks FightMgr for a report and plays a charge knockback or a hit on the defender.
 */
using UnityEngine;

public class SkillUtl
{
    public SkillUtl()
    {

    }
    public GameObject getSKill(string skillName, Transform parent, Vector3 position, float destroyTime = 0)
    {
        string skillUrl = App.ins.utlMgr.urlUtil.getSkillModelUrl();
        GameObject skillRes = Resources.Load(skillUrl + "/" + skillName) as GameObject;
        GameObject skill = GameObject.Instantiate(skillRes, parent);
        skill.transform.localPosition = position;
        // A destroyTime of zero or less keeps the effect until something else removes it.
        if(destroyTime > 0) {
            DestroyUtl destroy = skill.AddComponent<DestroyUtl>();
            destroy.delayTimer = destroyTime;
        }
        return skill;

    }

    public void playAttEffect(CAvatarMgr attMgr, CAvatarMgr defMgr, string attType = AttType.NORMAL)
    {
        int attArmyType = attMgr.cAvatarData.armyType;
        GameObject projectile;
        if (attArmyType == ArmyType.TOWER || attArmyType == ArmyType.ARTILLERY) {
            projectile = App.ins.utlMgr.skillUtl.getSKill("Bullet", attMgr.selfTransform, Vector3.zero, 0);

        }
        else if (attArmyType == ArmyType.ARCHER) {
            projectile = App.ins.utlMgr.skillUtl.getSKill("Arrow", attMgr.selfTransform, Vector3.zero, 0);
        }
        else {
            this.produceReport(attMgr, defMgr, attType);
            return;
        }

        GameObject bullectFire = App.ins.utlMgr.skillUtl.getSKill("Fire", projectile.transform, Vector3.zero, 0);
        // The fire child is scaled to three times its size relative to the projectile.
        bullectFire.transform.localScale = new Vector3(3, 3, 3);

        FlyControl fly = projectile.AddComponent<FlyControl>();
        fly.flyTo(attMgr, defMgr, attType);

    }
    public void produceReport(CAvatarMgr attMgr, CAvatarMgr defMgr, string attType) { 
		if (attMgr == null || defMgr == null) {
			return;
		}
        FightMgr fightMgr = App.ins.dataMgr.fightMgr;
        ReportVo report = fightMgr.fight(attMgr, defMgr, 1);
        //播放被击效果
        if (attType == AttType.CHARGE) {
            // Points from defender to attacker: with the attacker at the origin and the defender
            // at (3,0,4), this gives (-0.6,0,-0.8) after Normalize. If both share a position, it
            // falls back to the defender's backward direction.
            Vector3 normalAtt = attMgr.selfTransform.position - defMgr.selfTransform.position;
            if (normalAtt == Vector3.zero) {
                normalAtt = defMgr.selfTransform.forward*-1;
            }
            normalAtt.Normalize();
            report.defMgr.cAvatarAction.beCharge(normalAtt, report);
        }
        else {
            defMgr.cAvatarAction.beHit(report);
        }
    }
}
