/*
 * List item for one office rank. It looks up the rank at level index+1 for the player's office
 * type and shows its name. It shows the complete mark once the player's office level has reached
 * that rank.
 */
using UnityEngine;
using FairyGUI;


/// <summary>
/// OfficeRender
/// </summary>
public class OfficeRender:CContainer
{
	//名称
	public GTextField txtName;
	//是否到达
	public GTextField txtComplete;
	public OfficeRender() : base()
	{
	}

	/// <summary>
	/// 显示队长等级对象
	/// </summary>
	/// <param name="index">Index.--状态</param>
	public void updateUI(int index)
	{
		//根据官职类型取对应等级的官职
		int officeType = App.ins.dataMgr.officeData.officeType;
		OfficeDicVo officeDicVo = App.ins.dicMgr.getOfficeByLevel(index + 1,officeType);
		// When no rank exists, the previous text is left as it was.
		if(officeDicVo != null)
		{
			//显示官职
			txtName.text = officeDicVo.name;
			txtComplete.visible = App.ins.dataMgr.officeData.officeLv >= officeDicVo.Lv ? true:false;
		}
	}
}
