/// <summary>
/// Flat attack, defense and health bonuses, all starting at zero.
/// </summary>
public class AddPropertyVo
{
	public int att;
	public int def;
	public int hp;

	public AddPropertyVo()
	{
	}
}
