/*
 * Holds a string key and a position as three doubles.
 */
using UnityEngine;

public class HumanInfoVo : BaseVo
{
	public string key;
	public double x,y,z;
	public HumanInfoVo()
	{
	}
}
