/// <summary>
/// 阵型类型
/// </summary>
public class FormationType
{
	/// <summary>
	/// This array is built from consts, so its order stays fixed: BLOCK, ARROW, SHIELD.
	/// </summary>
	public static string[] formationTypeList = new string[]{FormationType.BLOCK, FormationType.ARROW,FormationType.SHIELD };
	public const string BLOCK 	= "BLOCK";// 方阵
	public const string ARROW 	= "ARROW";//箭阵
	public const string SHIELD 	= "SHIELD";//盾阵
}
