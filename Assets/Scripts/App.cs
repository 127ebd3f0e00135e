/*
 * Holds one lazily built App whose init creates the utility, data, message and sound managers and
 * takes the language singleton. Other scripts reach these through App.ins. inited stays false
 * until Core finishes loading, and Core's FixedUpdate runs no timers before then.
 */
using UnityEngine;

public class App
{
    static App _instance;
    public DataMgr dataMgr;
    public UtlMgr utlMgr;
    public LanguageMgr language;
    public MsgUtl msgUtl;
    public SoundUtl soundUtl;
    public bool isRelease = false;
    public bool inited = false;

    public static App ins
    {
        get
        {
            if (_instance == null)
            {
                // _instance is assigned before init runs, so any App.ins read made during a
                // manager's construction returns this same object instead of building a second
                // one.
                _instance = new App();
                _instance.init();
            }
            return _instance;
        }
    }

    public void init()
    {
        utlMgr = new UtlMgr();
        dataMgr = new DataMgr();
        language = LanguageMgr.instance;
        msgUtl = new MsgUtl();
        soundUtl = new SoundUtl();
    }

    public DicMgr dicMgr
    {
        get
        {
            return DicMgr.getInstance();
        }
    }
    public float systemTime
    {
        get
        {
            return ins.dataMgr.systemData.gameTime;
        }
    }

    public void trace(string context)
    {
        Debug.Log(context);
        if (ins.dataMgr != null)
        {
            // Each trace overwrites the previous log on player data, so only the latest message is
            // kept there.
            ins.dataMgr.playerData.log = context;
        }
    }

    public void mapTrace(string context)
    {
        trace(context);
    }
}
