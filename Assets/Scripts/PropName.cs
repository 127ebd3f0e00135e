/// <summary>
/// 属性名
/// </summary>
public class PropName
{
	///<summary>
	///攻击
	/// </summary>
	public const string ATT = "att";
	///<summary>
	///防御
	/// </summary>
	public const string DEF = "def";
	///<summary>
	///血量
	/// </summary>
	public const string HP = "hp";
	///<summary>
	///速度
	/// </summary>
	public const string SPEED = "speed";
	///<summary>
	///攻击百分比
	/// </summary>
	public const string ATTP = "attp";
	///<summary>
	///防御百分比
	/// </summary>
	public const string DEFP = "defp";
}
