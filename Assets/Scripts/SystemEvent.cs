/*
 * Event-name constants for scene, module, window, loading and save traffic; each value repeats its
 * constant name.
 */
using UnityEngine;

public class SystemEvent
{
    public const string ASYNC_LOAD_SCENE = "ASYNC_LOAD_SCENE";
    public const string OPEN_SCENE="OPEN_SCENE";
    public const string CLOSE_SCENE = "CLOSE_SCENE";
    public const string OPEN_MODULE = "OPEN_MODULE";
    public const string CLOSE_MODULE = "CLOSE_MODULE";
    public const string CLOSE_ALL_WINDOW = "CLOSE_ALL_WINDOW";
    public const string CLOSE_LAST_MODULE = "CLOSE_LAST_MODULE";

    public const string FGUI_RES_LOADER = "FGUI_RES_LOADER";

    /// <summary>
    /// GAME_LOAD and GAME_LOADED differ only by a suffix, so match each exactly.
    /// </summary>
    public const string GAME_SAVE = "GAME_SAVE";
    public const string GAME_LOAD = "GAME_LOAD";
    public const string GAME_LOADED = "GAME_LOADED";
    public const string GAME_LOG = "GAME_LOG";
}
