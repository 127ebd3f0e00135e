/// <summary>
/// 兵种类型
/// </summary>
public class ArmyType
{
	public const int INFANTRY 	= 	1;// 步兵
	public const int ARCHER 	= 	2;// 弓兵
	public const int CAVALRY 	= 	3;// 骑兵
	public const int ARTILLERY 	= 	4;// 炮兵
	/// <summary>
	/// Type 100 matches the tower branch in AvatarVo.autoCreate.
	/// </summary>
	public const int TOWER		= 	100;// 箭塔
	public const int GATE		= 	101;// 城门
}
