/*
 * Serializable area row holding an id, a name and a description.
 */
using System;

[Serializable]
public class AreaDicVo
{
	public string id;
	public string name;
	public string des;
	public AreaDicVo()
	{
	}
}
