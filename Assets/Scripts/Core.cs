/*
 * Startup MonoBehaviour. On the first Awake it loads dictionary and language data in two parallel
 * coroutines. Whichever finishes second loads player data, sets up FairyGUI and its packages, and
 * begins game entry. Once App.inited is set, FixedUpdate steps the shared timer utility used by
 * the plugs. Entry waits 0.5 on that timer and then asks NoticeMgr to open the loading scene.
 * Scene changes arrive as ASYNC_LOAD_SCENE notices and run as async loads.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using FairyGUI;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;


public class Core : MonoSprite
{
    public static Core instance = null;
    /// <summary>
    /// Static, so it survives scene loads and marks loading as already started.
    /// </summary>
    public static bool isLoad = false;
    bool isLoadDic = false;
    bool isLoadLanguage = false;

    public Core()
    {
    }

    public override string[] hasListener()
    {
        return new string[] { SystemEvent.ASYNC_LOAD_SCENE };
    }

    public override void callListener(string noticeName, object[] args)
    {
        switch (noticeName)
        {
            case SystemEvent.ASYNC_LOAD_SCENE:
                // args[0] is the scene name. args[1] is passed through unchanged to the
                // LOADING_COMPLETE notice.
                loadScene(args[0].ToString(), args[1]);
                break;
        }
    }

    public void Awake()
    {
        // A later Core, for example one in a newly loaded scene, only adds keyboard control and
        // skips all loading.
        if (isLoad)
        {
            addComponent();
            return;
        }

        isLoad = true;
        instance = this;
        StartCoroutine(loadDic());
        StartCoroutine(loadLanguage());
    }

    private IEnumerator loadDic()
    {
        yield return StartCoroutine(DicMgr.LoadDic());
        isLoadDic = true;
        Common.dicMgr = DicMgr.getInstance();
        allLoadComplete();
    }

    private IEnumerator loadLanguage()
    {
        yield return StartCoroutine(LanguageMgr.LoadLanguage());
        isLoadLanguage = true;
        Common.lang = LanguageMgr.instance;
        allLoadComplete();
    }

    private void loadData()
    {
        App.ins.dataMgr.loadData();

    }

    private void allLoadComplete()
    {
        // Both coroutines call this, and the rest runs once, when the second of them has set its
        // flag.
        if (!isLoadDic || !isLoadLanguage)
        {
            return;
        }

        // gameLoading must come last because it sets inited, which lets FixedUpdate start ticking
        // timers.
        loadData();
        init();
        gameLoading();
    }

    void FixedUpdate()
    {
        if (!App.ins.inited)
        {
            return;
        }

        // Until gameLoading sets inited, no timer ticks, so the 0.5 delay registered there only
        // starts counting afterward.
        App.ins.utlMgr.timerUtl.fixedTimer();
    }

    private void init()
    {
        Application.targetFrameRate = 60;
        UIConfig.defaultFont = "Font/kaiti";
        UIContentScaler ucs = Stage.inst.gameObject.GetComponent<UIContentScaler>();
        // Scaling matches width to the 1280×760 design size, so UI coordinates stay in design
        // units at any screen width.
        ucs.screenMatchMode = UIContentScaler.ScreenMatchMode.MatchWidth;
        GRoot.inst.SetContentScaleFactor(Common.desWidth, Common.desHeight, UIContentScaler.ScreenMatchMode.MatchWidth);
        UIPackage.AddPackage("UI/GameUI");
        UIPackage.AddPackage("UI/Res_Pic");
        UIPackage.AddPackage("UI/Res_Ani");
        UIPackage.AddPackage("UI/ComRender");
        UIPackage.AddPackage("UI/Res_Component");
        UIPackage.AddPackage("UI/LoadingBarWindow");
        UIPackage.AddPackage("UI/FightCommon");
        UIPackage.AddPackage("UI/Sound");
        // The sound object survives scene loads, and its component replaces the SoundUtl that
        // App.init created.
        GameObject go = new GameObject("Sound");
        App.ins.soundUtl = go.AddComponent<SoundUtl>();
        DontDestroyOnLoad(go);

        UIConfig.buttonSound = (AudioClip)UIPackage.GetItemAssetByURL("ui://nicbasqakwen1");
        // Each extension maps a package item URL to a custom class, so FairyGUI builds those items
        // as that class. The mapping must be in place before such items are created.
        UIObjectFactory.SetPackageItemExtension(UIPackage.GetItemURL("Res_Component", "BagItemRender"),
            typeof(BagItemRender));

        UIObjectFactory.SetPackageItemExtension(UIPackage.GetItemURL("Res_Component", "ImgButton"),
            typeof(ImgButton));

        UIObjectFactory.SetPackageItemExtension(UIPackage.GetItemURL("ComRender", "TitleBar"),
            typeof(TitleBar));
        UIObjectFactory.SetPackageItemExtension(UIPackage.GetItemURL("ComRender", "MsgPanel"),
            typeof(MsgPanel));
        UIObjectFactory.SetPackageItemExtension(UIPackage.GetItemURL("ComRender", "BuildInfoPanel"),
            typeof(BuildInfoPanel));
        UIObjectFactory.SetPackageItemExtension(UIPackage.GetItemURL("ComRender", "AlertPanel"),
            typeof(AlertPanel));
        UIObjectFactory.SetPackageItemExtension(UIPackage.GetItemURL("FightCommon", "FightGeneralPanel"),
            typeof(FightGeneralPanel));
        UIObjectFactory.SetPackageItemExtension(UIPackage.GetItemURL("FightCommon", "FightWaitRender"),
            typeof(FightWaitRender));
        UIObjectFactory.SetPackageItemExtension(UIPackage.GetItemURL("FightCommon", "FightResultPanel"),
            typeof(FightResultPanel));

        // Read after the content scale is set, so the size is in scaled UI units.
        Common.width = GRoot.inst.width;
        Common.height = GRoot.inst.height;
        UIManager.init();

        // Touches App.ins so the App instance exists.
        App app = App.ins;

        addComponent();
    }

    private void addComponent()
    {
        this.gameObject.AddComponent<KeyBoardControl>();
    }

    private void gameLoading()
    {
        App.ins.inited = true;
        // A one-shot 0.5 timer delays game entry.
        App.ins.utlMgr.timerUtl.regist(0.5f, 1, enterGameLater, false);
    }

    private void enterGameLater(TimerVO value)
    {
        gameEnter();
    }

    public void gameEnter()
    {
        NoticeMgr.instance.callListener(SystemEvent.OPEN_SCENE, new object[] { ModuleName.SCENE_LOADING });
    }

    private void loadScene(string sceneName, object args)
    {
        // The load runs as a coroutine on this component.
        StartCoroutine(asyncLoad(sceneName, args));
        
      
    }

    private IEnumerator asyncLoad(string sceneName, object args)
    {
        AsyncOperation async = SceneManager.LoadSceneAsync(sceneName);
        // LOADING_COMPLETE fires once the scene has loaded; completed still calls it after this
        // scene's Core has gone with the old scene.
        async.completed += op => NoticeMgr.instance.callListener(NoticeEvent.LOADING_COMPLETE, new object[] { sceneName, args });
        yield return async;
    }


    public override void OnDestroy()
    {
        base.OnDestroy();
    }
}
