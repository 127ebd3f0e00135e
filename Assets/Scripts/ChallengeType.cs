/// <summary>
/// 挑战类型
/// </summary>
public class ChallengeType
{
	//世界-战斗
	public const string FIGHT = "fight";
	//世界-挑战
	public const string CHALLENGE = "challenge";
	//世界城市
	public const string FIGHT_CITY = "fightCity";
}
