/*
 * Holds a team's formation type and facing. Setting the type recomputes the formation bonus
 * properties, and getPosByIndex turns a slot index into a scaled local offset.
 */
using UnityEngine;

/// <summary>
/// 英雄阵型数据
/// </summary>
public class CAvatarFormationData
{
	public string type = "1";
	public string forward = FormationForward.LEFT;
	public PropertyVo propertyVo;

	private string _formationType;
	private float gap = 2;

	public CAvatarFormationData()
	{
		propertyVo = new PropertyVo();
		// This goes through the property, so calcualtProperty runs and construction already needs
		// App.ins data.
		formationType = FormationType.BLOCK;
	}


	public string formationType
	{
		set{
			_formationType = value;
			calcualtProperty();
		}get{
			return _formationType;
		}
	}

	private void calcualtProperty()
	{
		var lv = App.ins.dataMgr.formationData.getFormationLv(formationType);
		var vo = App.ins.dicMgr.getFormation(formationType,lv);
		propertyVo.parseVo(vo.add);
	}


	public Vector3 getPosByIndex(int position)
	{
		Vector3 pos = FormationPosition.getPosition(formationType, position,forward);
		// BLOCK slot 4 is (1,0,0); facing LEFT flips it to (-1,0,0), and gap 2 makes it (-2,0,0).
		pos *= gap;
		return pos;
	}


}
