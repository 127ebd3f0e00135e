/*
 * Log display window with a six-message limit. It binds to the player data "log" key on startup
 * and unbinds on reset.
 */
using UnityEngine;
using System.Collections.Generic;
using FairyGUI.Utils;
using FairyGUI;

/// <summary>
/// MessageWindow
/// </summary>
public class MessageWindow:CModule
{
	public GComponent txtContainer;
	//显示文本
	public GTextField txtMsg;
	//输入文本
	public GTextField txtInput;
	//发送按钮
	public GButton btnSend;
	//消息队列最大6行
	private List<string> msgList = new List<string>();
	public MessageWindow():base()
	{
		
	}
	
	public override void ConstructFromXML (XML xml)
	{
		base.ConstructFromXML (xml);
		// The text field sits inside a child container, so it is looked up by name here.
		txtMsg = txtContainer.GetChild("txtMsg").asTextField;
	}
	
	private void newMsgHandler(object value)
	{
		msgList.Add(value.ToString());
		// Past six entries the oldest is removed, and the loop writes from the newest down to the
		// oldest.
		if(msgList.Count > 6)
		{
			msgList.RemoveAt(0);
		}
		string styleMsg = string.Empty;
		for(int i = msgList.Count - 1;i >= 0;i--)
		{
			styleMsg += msgList[i] + "\n";
		}
		txtMsg.text = styleMsg;
	}
	
	private void sendHandler(EventContext context)
	{
	}
	
	public override void startup ()
	{
		base.startup ();
		btnSend.onClick.Add(sendHandler);
		App.ins.dataMgr.playerData.bind("log",newMsgHandler);
	}
	
	public override void reset ()
	{
		base.reset ();
		btnSend.onClick.Remove(sendHandler);
		App.ins.dataMgr.playerData.unBind("log",newMsgHandler);
	}
}
