/// <summary>
/// Saved per-city state; records are created by WorldCityData.changeCityProgress.
/// </summary>
public class WorldCityVo : BaseVo
{
	public bool isOccupy;
	public string cityId;
	/// <summary>
	/// 防御进度
	/// </summary>
	public float progress;//防御进度
	public int maxProgress;//防御最大进度
	/// <summary>
	/// 搜寻进度
	/// </summary>
	public float currentSearchProgress;//当前搜寻进度
	public int army1;//步兵
	public int army2;//弓兵
	public int army3;//骑兵

	public float addSpeed = 1;
	/// <summary>
	/// Cap on search progress; with only the flat rate of 1 per second it takes 1000 seconds.
	/// </summary>
	public int maxSearchProgress = 1000;
	public int addSpeed1 = 1;
	public int addSpeed2 = 3;
	public int addSpeed3 = 10;

	public WorldCityVo()
	{
	}
}
