/// <summary>
/// 战报vo
/// </summary>
public class ReportVo
{
	/// <summary>
	/// hit is stored as a rate next to the two combatants of one exchange.
	/// </summary>
	public int hit;// 命中率
	public CAvatarMgr attMgr;
	public CAvatarMgr defMgr;
	public ReportVo()
	{

	}

}
