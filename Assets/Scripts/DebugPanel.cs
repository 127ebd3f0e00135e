/*
 * Listens for TRACE notices. Every message is written to the Unity log, and messages whose second
 * argument is the int 2 are also kept in logList.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DebugPanel : MonoSprite
{
    IList logList = new ArrayList();

    public DebugPanel()
    {

    }

    public override void Start()
    {
        base.Start();

    }

    public override string[] hasListener()
    {
        return new string[] { NoticeEvent.TRACE };
    }

    public override void callListener(string noticeName, object[] args = null)
    {
        switch (noticeName)
        {
            case NoticeEvent.TRACE:
                // This is an unboxing cast, so args[1] must be a boxed int. Any other type throws
                // here.
                int type = (int)args[1];
                if (type == 2)
                {
                    logList.Add(args[0].ToString());
                }
                Debug.Log(args[0].ToString());

                break;

        }
    }
    void Update()
    {
    }

    void OnGUI()
    {
    }
}
