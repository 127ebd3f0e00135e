/// <summary>
/// String names for scenes, UI windows, info bars and UI packages, kept as constants so that
/// callers share one spelling. MsgUtl passes COM_RENDER to UIPackage.CreateObject as the package
/// name. RES_PIC holds the same text that UrlUtl falls back to for images.
/// </summary>
public class ModuleName
{
    public const string SCENE_LOADING = "Loading";
    /// <summary>
    /// The scene value is "Main", which is distinct from MAIN_CITY's "MainCity" below.
    /// </summary>
    public const string SCENE_MAINCITY = "Main";
    public const string SCENE_FIGHT = "Fight";
    public const string SCENE_CHALLENGE = "Challenge";
    public const string SCENE_FIGHT_CITY = "FightCity";

    public const string LAYER_UI = "LayerUI";
    public const string GAME_UI = "GameUI";
    public const string ROLE_WINDOW = "RoleWindow";
    public const string BAG_WINDOW = "BagWindow";
    public const string SYSTEM_WINDOW = "SystemWindow";
    public const string FORGE_WINDOW = "ForgeWindow";
    public const string GEM_WINDOW = "GemWindow";
    public const string MAP_WINDOW = "MapWindow";
    public const string ARMY_WINDOW = "ArmyWindow";
    public const string FIGHT_WINDOW = "FightWindow";
    /// <summary>
    /// Referenced as CHALLENEG_WINDOW; its value is "ChallengeWindow".
    /// </summary>
    public const string CHALLENEG_WINDOW = "ChallengeWindow";
    public const string BUILD_WINDOW = "BuildWindow";
    public const string TECH_WINDOW = "TechWindow";
    public const string OFFICE_WINDOW = "OfficeWindow";
    public const string TAVERN_WINDOW = "TavernWindow";
    public const string GENERAL_WINDOW = "GeneralWindow";
    public const string FORMATION_WINDOW = "FormationWindow";
    /// <summary>
    /// The value is "Joystick", without the Window suffix that the neighbouring values carry.
    /// </summary>
    public const string JOYSTICK_WINDOW = "Joystick";
    public const string FIGHT_CITY_WINDOW = "FightCityWindow";
    public const string MESSAGE_WINDOW = "MessageWindow";



    public const string MAIN_CITY = "MainCity";

    public const string LOADING_WINDOW = "LoadingWindow";
	public const string LOADING_BAR_WINDOW = "LoadingBarWindow";

	/// <summary>
	/// The value is spelled "InforBar"; anything that matches by string must use that spelling.
	/// </summary>
	public const string INFO_BAR = "InforBar";
    public const string WEAPON_INFO = "WeaponInfo";
    public const string TECH_INFO = "TechInfo";
    public const string SEARCH_INFO = "SearchInfo";




    /// <summary>
    /// Package names, not windows; some callers write these same strings out literally.
    /// </summary>
    public const string RES_ANI = "Res_Ani";
    public const string RES_PIC = "Res_Pic";
	public const string COM_RENDER = "ComRender";

}
