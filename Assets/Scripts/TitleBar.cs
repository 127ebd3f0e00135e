/*
 * Overhead bar for a fight avatar. updateUI takes the name and icon from the team's general or
 * from the army dictionary, hides them for gates, colours the HP bar by force, and fills in HP and
 * state. updateHitUI also shows the HP bar and registers a one-shot 0.5 second timer that hides it
 * again. The HP bar and both state labels start hidden after construction.
 */
using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;

public class TitleBar:CContainer
{
	public GLoader iconImg;
	public GTextField txtName;
	public GTextField txtState;
	public GTextField txtState2;
	public GProgressBar barHp;

	public TitleBar()
	{
		
	}

	public override void ConstructFromXML(XML xml)
	{
		base.ConstructFromXML(xml);
		barHp.visible = false;
		txtState.visible = false;
		txtState2.visible = false;
	}

	public void updateHitUI(CAvatarMgr value)
	{
		updateUI(value);
		barHp.visible = true;
		App.ins.utlMgr.timerUtl.regist(0.5f,1,hideHpBar);
	}

	void hideHpBar(System.Object value)
	{
		barHp.visible = false;
	}

	public void updateUI(CAvatarMgr value)
	{
		ArmyDicVo armyDicVo = App.ins.dicMgr.getArmyByType(value.cAvatarData.armyType);
		if (value.cTeamMgr!=null && value.cTeamMgr.generalVo!=null) {
			// The team leader shows the general's name alone; other members show the general's
			// name, a dot and the army name.
			if(value.cTeamMgr.leaderMgr==value) {
				txtName.text = value.cTeamMgr.generalVo.generalDicVo.name;
			}else{
				txtName.text = value.cTeamMgr.generalVo.generalDicVo.name + "."+ armyDicVo.name;
			}
			iconImg.url = App.ins.utlMgr.resUtl.getPic(value.cTeamMgr.generalVo.generalDicVo.key);
		} else {
			iconImg.url = App.ins.utlMgr.resUtl.getPic(armyDicVo.icon);
			txtName.text = armyDicVo.name;
		}

		// Gates hide both icon and name.
		if (value.cAvatarData.armyType == ArmyType.GATE) {
			iconImg.visible = false;
			txtName.visible = false;
		}

		if (value.force == ForceType.SELF) {
			// Own units get a blue bar, and every other force a red one.
			barHp.GetChild("bar").asGraph.color = Color.blue;
		} else {
			barHp.GetChild("bar").asGraph.color = Color.red;
		}
		barHp.value = value.cAvatarData.hp;
		barHp.max = value.cAvatarData.maxHp;

		txtState.text = value.cAvatarData.state.ToString ();
		txtState2.visible = false;
	}
}
