/// <summary>
/// 阵营类型
/// </summary>
public class ForceType
{
	/// <summary>
	/// 己方
	/// </summary>
	public const int SELF = 1;
	/// <summary>
	/// 敌方
	/// </summary>
	public const int ENEMY = 2;
}
