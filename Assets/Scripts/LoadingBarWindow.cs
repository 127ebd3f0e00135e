/*
 * Loading curtain window where showEffect slides graph1 from -360 to 0 and graph2 from 720 to 360
 * over 0.3 s, closing the screen. While open, a repeating 0.1 s timer traces the progress of the
 * AsyncOperation received with LOADING_START. LOADING_COMPLETE closes the module. hideEffect waits
 * 0.5 s, then slides both halves back out over 0.5 s and calls reset when graph2 finishes, which
 * unregisters both timers.
 */
using FairyGUI;
using DG.Tweening;
using UnityEngine;

public class LoadingBarWindow : CWindow
{
    public GGraph graph1;
    public GGraph graph2;

    private Tween tween1;
    private Tween tween2;

    private AsyncOperation async;

    public LoadingBarWindow()
    {

    }

    public override void ConstructFromXML(FairyGUI.Utils.XML xml)
    {
        base.ConstructFromXML(xml);
    }

    public override void initConfig(object args)
    {
        base.initConfig(args);
    }

    public override string[] hasListener()
    {
        return new string[] { 
            NoticeEvent.LOADING_START,
            NoticeEvent.LOADING_COMPLETE
        };
    }

    public override void callListener(string noticeName, object[] args)
    {
        switch (noticeName)
        {
            case NoticeEvent.LOADING_START:
                async = args[0] as AsyncOperation;
                break;
            case NoticeEvent.LOADING_COMPLETE:
                closeModule();
                break;
        }
    }

    private void timerHandler(TimerVO value)
    {
        if (async != null)
        {
            // progress runs from 0 to 1, so it is traced as a percentage; 0.45 prints 45.
            App.ins.trace((async.progress * 100).ToString());
        }
    }

    public override void showEffect()
    {
        base.startup();

        // Earlier tweens are killed so a reopen during the exit slide does not leave two tweens
        // moving the same y.
        if (tween1 != null)
        {
            tween1.Kill(false);
        }

        if (tween2 != null)
        {
            tween2.Kill(false);
        }

        graph1.y = -360;
        tween1 = graph1.TweenMoveY(0, 0.3f);

        graph2.y =  720;
        tween2 = graph2.TweenMoveY(360, 0.3f);
    }

    public override void hideEffect()
    {
        App.ins.utlMgr.timerUtl.regist(0.5f, 1, delayHide);
    }

    private void delayHide(TimerVO value)
    {
        if (tween1 != null)
        {
            tween1.Kill(false);
        }

        if (tween2 != null)
        {
            tween2.Kill(false);
        }

        graph1.y = 0;
        tween1 = graph1.TweenMoveY(-360, 0.5f);

        graph2.y = 360;
        tween2 = graph2.TweenMoveY(720, 0.5f).OnComplete(reset);
    }

    public override void startup()
    {
        base.startup();
        App.ins.utlMgr.timerUtl.regist(0.1f, -1, timerHandler);
    }

    public override void reset()
    {
        base.reset();
        App.ins.utlMgr.timerUtl.unRegist(timerHandler);
        App.ins.utlMgr.timerUtl.unRegist(delayHide);
    }
}
