/*
 * Static globals shared across scripts. They hold the screen size that Core fills in from GRoot,
 * the 1280×760 design resolution used for UI scaling, storage paths, the loaded dictionary and
 * language managers, version values, the data file name, player config, and the FairyGUI layers
 * for scene, UI, fight, alerts, top and fight effects.
 */
using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;

public class Common
{
    public static float width;
    public static float height;

    public static int desWidth = 1280;
    public static int desHeight = 760;
    /// <summary>
    /// Builds a jar:file URL into the assets folder inside the application archive, the form
    /// Android packages use.
    /// </summary>
    public static readonly string dataPath = "jar:file://" + Application.dataPath + "!/assets/";
    public static readonly string streamingAssetsPath = Application.streamingAssetsPath;
    public static readonly string saveDataPath = Application.persistentDataPath;
    public static LanguageMgr lang;
    public static string dicVersion = "2";
    public static DicMgr dicMgr;
    public static int version = 3;
    public static int tag = 1;
    public static string dataCenterUrl = "GameData11.dat";
    public static PlayerConfig config;

    public static bool isDebug = true;
    public static GComponent sceneLayer;
    public static GComponent uiLayer;
    public static GComponent fightLayer;
    public static GComponent alertLayer;
    public static GComponent topLayer;
    public static GComponent fightEffectLayer;
}
