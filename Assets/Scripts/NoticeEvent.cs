/*
 * Event-name constants for notices sent between modules; each value equals its constant name, so
 * the string and the identifier read alike.
 */
using UnityEngine;

public class NoticeEvent
{
	public const string TRACE = "TRACE";
    public const string OPEN_AREA = "OPEN_AREA";
    public const string BUILD_CHANGE = "BUILD_CHANGE";
    public const string BUILD_ADJUST = "BUILD_ADJUST";
    public const string BUILD_ADJUST_COMPLETE = "BUILD_ADJUST_COMPLETE";
    public const string ARMY_RECRUIT = "ARMY_RECRUIT";
    public const string ARMY_NUM_CHANGE = "ARMY_NUM_CHANGE";
    public const string LOADING_START = "LOADING_START";
    public const string LOADING_COMPLETE = "LOADING_COMPLETE";
    public const string FORMATION_GENERAL_CHANGE = "FORMATION_GENERAL_CHANGE";

    /// <summary>
    /// The GENERL prefix is part of both the name and the value; match it exactly.
    /// </summary>
    public const string GENERL_OPEN_FORMATION_PANEL = "GENERL_OPEN_FORMATION_PANEL";
    public const string GENERL_RECRUIT_GENERAL = "GENERL_RECRUIT_GENERAL";
    public const string GENERL_GIFT_RECRUIT_GENERAL = "GENERL_GIFT_RECRUIT_GENERAL";

    /// <summary>
    /// Spelled ENENY in the name and the value alike.
    /// </summary>
    public const string FIGHT_CITY_NEW_ENENY_BIRTH = "FIGHT_CITY_NEW_ENENY_BIRTH";
    public const string FIGHT_CITY_ADD_GENERAL = "FIGHT_CITY_ADD_GENERAL";

    public const string POP_MSG = "POP_MSG";

}
