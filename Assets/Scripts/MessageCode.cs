/// <summary>
/// Message type names for chat, human add, key setting, position sync and action sync.
/// </summary>
public class MessageCode
{
	public const string CHAT_TALK = "MCChatTalkVo";
	public const string HUMAN_ADD = "MCHumanAddVo";
	public const string HUMAN_SET_KEY = "MCHumanKeyVo";
	public const string HUMAN_SYNCHRO = "MCHumanSynchroVo";
	public const string HUMAN_SYNCHRO_ACTION = "MCHumanSynchroActionVo";
}
