/// <summary>
/// 建筑类型
/// </summary>
public class BuildType
{
	//兵营
	public const string ARMY = "army";
	//房屋
	public const string HOUSE = "house";
	//农场
	public const string FARM = "farm";
	//伐木
	public const string WOOD = "wood";
	//铁矿
	public const string IRON = "iron";
	//营地
	public const string PRODUCE = "produce";
	//兵工厂
	public const string TECH = "tech";
	//酒馆
	public const string TAVERN = "tavern";
	//官府
	public const string OFFICE = "office";
	//阵型
	public const string FORMATION = "formation";
	//收编
	public const string GENERAL = "general";
	//弓兵
	public const string ARCHER = "ARCHER";
	//骑兵
	public const string CAVALRY = "CAVALRY";
	//步兵
	public const string INFANTRY = "INFANTRY";
}
