/*
 * Shows toast messages and alert dialogs on Common.alertLayer, reusing panels from two free lists
 * instead of creating one each time. A panel is taken from the front of its list or, when the list
 * is empty, created from the COM_RENDER package. recoverMsg puts a panel back in its list and
 * detaches it from the layer. Both alert methods draw from the same alert list.
 */
using FairyGUI;
using System;
using System.Collections.Generic;
using UnityEngine;

public class MsgUtl
{
    
    public MsgUtl()
    {
        
    }
    /// <summary>
    /// These lists hold free panels only; a shown panel is in neither list until recoverMsg returns
    /// it.
    /// </summary>
    List<MsgPanel> msgList = new List<MsgPanel>();
    List<AlertPanel> alertList = new List<AlertPanel>();

    
    public void showMsgById(string msgId)
    {
        this.showMsg(App.ins.language.getL(msgId));
    }

    
    public void showMsg(string msgStr)
    {
        MsgPanel panel = null;
        if (this.msgList.Count > 0)
        {
            panel = this.msgList[0];
            this.msgList.RemoveAt(0);
        }
        else
        {
            panel = UIPackage.CreateObject(ModuleName.COM_RENDER, "MsgPanel") as MsgPanel;
        }
        panel.showMsg(msgStr);
        Common.alertLayer.AddChild(panel);
    }

    
    public void showAlert(string msgStr, Action<string> callFun = null)
    {
        AlertPanel panel = null;
        if (this.alertList.Count > 0)
        {
            panel = this.alertList[0];
            this.alertList.RemoveAt(0);
        }
        else
        {
            panel = UIPackage.CreateObject(ModuleName.COM_RENDER, "AlertPanel") as AlertPanel;
        }
        panel.showData(msgStr, callFun);
        Common.alertLayer.AddChild(panel);
    }

    
    public void showAlertByArgs(string msg, Action<string, object> callFun2 = null, object args = null)
    {
        AlertPanel panel = null;
        if (this.alertList.Count > 0)
        {
            panel = this.alertList[0];
            this.alertList.RemoveAt(0);
        }
        else
        {
            panel = UIPackage.CreateObject(ModuleName.COM_RENDER, "AlertPanel") as AlertPanel;
        }
        // Uses the same pool as showAlert; this variant hands the two-argument callback and args
        // to the panel.
        panel.showData(msg, callFun2, args);
        Common.alertLayer.AddChild(panel);
    }

    public void recoverMsg(MsgPanel msgPanel)
    {
        this.msgList.Add(msgPanel);
        Common.alertLayer.RemoveChild(msgPanel);
    }

    
    public void recoverMsg(AlertPanel alertPanel)
    {
        this.alertList.Add(alertPanel);
        Common.alertLayer.RemoveChild(alertPanel);
    }
}
