/*
 * Shows the detail of one formation: its name, level, layout, current bonus, next-level bonus and
 * upgrade cost. updateUI maps a list index to a formation type through
 * FormationType.formationTypeList. updateShow then reads the level from formationData and the
 * dictionary entries for that level and the next. The upgrade button asks formationData to
 * upgrade. Only when that returns true does the panel refresh, play the success sound and show a
 * message.
 */
using System;
/*
子UI的构造方法 引用父UI
构造方法中的 ConstructFromXML 通过FGUI更改界面，自动生成
指涉所有子控件实例

子UI startup 方法相当于 onEnter onAdded
可重载

子UI reset 方法相当于 onExit  onRemoved
可重载
*/
public class FormationDetailPanel : CContainer
{
	public FairyGUI.GTextField txtName;
	public FairyGUI.GTextField txtLv;
	public FairyGUI.GTextField txtFormation;
	
	public FairyGUI.GButton btnUpgrade;
	public FairyGUI.GTextField txtEffect1;
	public FairyGUI.GTextField txtEffect2;
	public FairyGUI.GTextField txtCost;
	
	/// <summary>
	/// This is set only by updateUI, so updateUI must run before the upgrade button is used.
	/// </summary>
	private String formationType;
	private FormationData formationData;
	public FormationDetailPanel()
	{
		
	}
	public override void ConstructFromXML(FairyGUI.Utils.XML xml)
	{
		base.ConstructFromXML(xml);
		formationData = App.ins.dataMgr.formationData;
	}
	public void updateUI(int index)
	{
		formationType = FormationType.formationTypeList[index];
		updateShow();
		
	}

	private void updateShow()
	{
		int formationLv = formationData.getFormationLv(formationType);
		FormationDicVo formationDicVo = App.ins.dicMgr.getFormation(formationType ,formationLv);
		// When no dictionary entry exists for the current level, the method stops and the earlier
		// texts stay on screen.
		if(formationDicVo == null)
		{
			return;
		}
		txtName.text = formationDicVo.name ;
		txtFormation.text = FormationPosition.getFormationDes(formationType);
		
		txtLv.text = "Lv."+formationData.getFormationLv(formationType);
		//当前
		
		PropertyVo addProperty = PropertyVo.getVo(formationDicVo.add) ;
		// Only attack and defence are shown, whatever other properties the add string holds.
		string proDes = addProperty.getPropertyShow(PropName.ATT) +" "+addProperty.getPropertyShow(PropName.DEF) ;
		txtEffect1.text = App.ins.language.getL("formation_0001",proDes);
		// At the maximum level the next-level bonus, the cost and the upgrade button are all
		// cleared.
		if(formationDicVo.isMax == 1)
		{
			txtEffect2.text = string.Empty;
			btnUpgrade.visible = false;
			txtCost.text = string.Empty;
		}
		else
		{
			btnUpgrade.visible = true;
			//下一级
			FormationDicVo nextFormationDicVo = App.ins.dicMgr.getFormation(formationType ,formationLv+1);
			if(nextFormationDicVo == null)
			{
				return;
			}
			addProperty = PropertyVo.getVo(nextFormationDicVo.add) ;
			proDes = addProperty.getPropertyShow(PropName.ATT) +" "+addProperty.getPropertyShow(PropName.DEF) ;
			txtEffect2.text = App.ins.language.getL("formation_0002",proDes);
			// The cost shown is the current level's cost, taken from formationDicVo rather than
			// from the next level's entry.
			txtCost.text = App.ins.language.getL("formation_0003",App.ins.utlMgr.resUtl.getRewardShowStr(formationDicVo.cost))	;
		}
	}

	//升级
	private void upgradeHandler()
	{
		// The display updates only after a successful upgrade. A failed attempt changes nothing
		// here.
		if(formationData.upgradeFormation(formationType))
		{
			updateShow();
			App.ins.soundUtl.playSound(SoundName.SOUND_SUCCESS);
			App.ins.msgUtl.showMsgById("formation_0004");
		}
	}
	//启动容器方法，继承方法
	public override void startup()
	{
		base.startup();
		btnUpgrade.onClick.Add(upgradeHandler);
	}
	//关闭容器方法，继承方法
	public override void reset()
	{
		base.reset();
		btnUpgrade.onClick.Remove(upgradeHandler);
	}
}
