/// <summary>
/// Animation state names: idle, run, death, two hit variants and attack.
/// </summary>
public class AniName
{
	public const string IDLE = "Idle";
	public const string RUN = "Run";
	public const string DEADTH = "Death";
	public const string HIT1 = "Hit1";
	public const string HIT2 = "Hit2";
	public const string ATTACK = "Attack";
}
