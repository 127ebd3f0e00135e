using UnityEngine;
using Newtonsoft.Json;

/// <summary>
/// 枚举类型
/// </summary>
public class EnumType
{
	/// <summary>
	/// Holds no members; constructing it has no effect.
	/// </summary>
	public EnumType()
	{
	}

	
}
