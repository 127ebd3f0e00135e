/// <summary>
/// 资源
/// </summary>
public class ResName
{
	//金币
	public const string COIN = "coin";
	//侠义币 gold
	public const string GOLD = "gold";
	//功勋 officer
	public const string EXPLOIT = "exploit";
	//粮草
	public const string FOOD = "food";
	//木材
	public const string WOOD = "wood";
	//矿产
	public const string IRON = "iron";
	//门客
	public const string TOKEN = "token";
	//玩家经验
	public const string EXP = "exp";
	//属性加成

	/// <summary>
	/// 攻击
	/// </summary>
	public const string ATT = "att";
	/// <summary>
	/// 防御
	/// </summary>
	public const string DEF = "def";
	/// <summary>
	/// 血量
	/// </summary>
	public const string HP = "hp";
}
