public class ItemType
{
	/// <summary>
	/// Unused by the constants below; it is a mutable static that is separate from ResVo.key.
	/// </summary>
	public static int key;
	/// <summary>
	/// 道具
	/// </summary>
	public const string ITEM = "item";
	/// <summary>
	/// 武器
	/// </summary>
	public const string WEAPON = "weapon";
	/// <summary>
	/// 宝石
	/// </summary>
	public const string GEM = "gem";
}
