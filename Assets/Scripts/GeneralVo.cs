/*
 * Builds a general's runtime stats from a dictionary row. It parses baseProperty into fields,
 * copies the troop count and chooses a formation from armyType.
 */
using System;
using AssemblyCSharp;

/// <summary>
/// 人物vo
/// </summary>
public class GeneralVo : BaseVo
{
	public GeneralDicVo generalDicVo;
	public int troops;
	public int att;
	public int def;
	public int hp;
	public int speed;
	public bool isActive;
	public string formationType = FormationType.BLOCK;
	public GeneralVo(GeneralDicVo generalDicVo)
	{
		this.generalDicVo = generalDicVo;
		//加载自身属性
		string[] props = generalDicVo.baseProperty.Split('#');
		for (int i = 0; i < props.Length; i++)
		{
			string[] temps = props[i].Split(':');
			for (int j = 0; j < temps.Length; j++)
			{
				setValue(temps[0], temps[1]);
			}
		}
		troops = generalDicVo.troops;
		// armyType 1 gets SHIELD and 3 gets ARROW. Types 2, 4 and any others end with BLOCK.
		if (generalDicVo.armyType == 1)
		{
			formationType = FormationType.SHIELD;
		}
		else if (generalDicVo.armyType == 2)
		{
			formationType = FormationType.BLOCK;
		}
		else if (generalDicVo.armyType == 3)
		{
			formationType = FormationType.ARROW;
		}
		else if (generalDicVo.armyType == 4)
		{
			formationType = FormationType.BLOCK;
		}
	}
}
