/*
 * Holds an action code, a position stored as doubles and a key. setData returns the same object,
 * and getPoint rebuilds a Vector3.
 */
using UnityEngine;
using AssemblyCSharp;

public class ActionVo : BaseVo
{
	public int type;
	public double x,y,z;
	public string key;
	
	public ActionVo()
	{
	}

	public ActionVo setData(int type, float x,float y, float z,string key)
	{
		this.type = type;
		this.x = x;
		this.y = y;
		this.z = z;
		this.key = key;
		return this;
	}

	public Vector3 getPoint()
	{
		return new Vector3((float)x,(float)y,(float)z);
	}
}
