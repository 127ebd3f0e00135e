/// <summary>
/// 系统参数
/// </summary>
public class SysDef
{
	/// <summary>
	/// 定时器
	/// </summary>
	public const float TIMER_GAP = 0.02f;
	/// <summary>
	/// 攻击间隔
	/// </summary>
	public const float TREE_GAP = 0.2f;
	/// <summary>
	/// 待命
	/// </summary>
	public const float STAND_ADJUST = 0.3f;
	/// <summary>
	/// 攻城战-敌人数量
	/// </summary>
	public const int FIGTH_CITY_ENEMU_NUM = 10;
	/// <summary>
	/// 攻城战-产兵数量
	/// </summary>
	public const int FIGTH_CITY_PRODUCE_NUM = 5;
	/// <summary>
	/// 搜寻速度
	/// </summary>
	public const int SEARCH_SPEED = 5;
	/// <summary>
	/// 最多激活武将数
	/// </summary>
	public const int MAX_ACTIVE_GENERAL = 5;
}
