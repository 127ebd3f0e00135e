/*
 * Serializable gem row with flat attack, defense and health bonuses and a part string.
 */
using System;

[Serializable]
public class GemDicVo
{
	public string id;
	public string name;
	public int addAtt;
	public int addDef;
	public int addHp;
	public string part;

	public GemDicVo()
	{
	}
}
