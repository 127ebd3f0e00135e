/// <summary>
/// 音效名
/// </summary>
public class SoundName
{
	/// <summary>
	/// 背景音乐-主城
	/// </summary>
	public const string BG_MAIN = "Bg_MainCity";
	/// <summary>
	/// 背景音乐-战斗
	/// </summary>
	public const string BG_FIGHT = "Bg_Fight";
	/// <summary>
	/// 背景音乐-挑战
	/// </summary>
	public const string BG_CHALLENGE = "Bg_Challenge";
	/// <summary>
	/// 声音-升级
	/// </summary>
	public const string SOUND_LEVEL = "S_Level";
	/// <summary>
	/// 声音-成功
	/// </summary>
	public const string SOUND_SUCCESS = "S_Success";
	/// <summary>
	/// 声音-攻击
	/// </summary>
	public const string SOUND_HUMAN_ATTACK = "S_Human_Attack";

}
