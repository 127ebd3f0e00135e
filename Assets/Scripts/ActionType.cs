/// <summary>
/// Integer action codes. Team actions use 1–5, self actions use 11, 22 and 33, death is 10, and
/// skill effects start at 100.
/// </summary>
public class ActionType
{
	public const int ZERO = 0;

	public const int TEAM_STAND = 1;
	public const int TEAM_MOVE = 2;
	public const int TEAM_ATTACK = 3;
	public const int TEAM_FOCUS = 4;
	public const int TEAM_INIT = 5;//部队布局

	public const int SELF_STAND 	= 11;
	public const int SELF_MOVE 		= 22;
	public const int SELF_ATTACK 	= 33;

	//死亡
	public const int DEAD = 10;

	//技能被 
	public const int SKILL_BE_CHARGE = 100;//冲锋
	public const int SKILL_BE_Vertigo = 101;//眩晕
}
