/*
 * Serializable NPC row: id, name, combat stats and a reward string.
 */
using System;

[Serializable]
public class NpcDicVo
{
	public string id;
	public string name;
	public int att;
	public int def;
	public int hp;
	public string reward;

	public NpcDicVo()
	{
	}
}
