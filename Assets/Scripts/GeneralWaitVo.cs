/// <summary>
/// Food for a waiting general. armyFood is hp times troops, so hp 50 with 20 troops gives 1000, and
/// resetTime sets both counters to it.
/// </summary>
public class GeneralWaitVo
{
	public GeneralVo generalVo;
	//计时
	public int readyFood;
	public int armyFood = 20;
	public GeneralWaitVo(GeneralVo generalVo)
	{
		this.generalVo = generalVo;
		this.readyFood = 0;
		this.armyFood = this.generalVo.hp * this.generalVo.troops;
	}

	public void resetTime()
	{
		this.armyFood = this.readyFood = this.generalVo.hp  * this.generalVo.troops;
	}
}
