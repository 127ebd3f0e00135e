/*
 * Log display module. While started, it listens to the player data "log" key, keeps the four
 * latest messages and shows them newest first.
 */
using UnityEngine;
using System.Collections.Generic;
using FairyGUI;

/// <summary>
/// 提示信息类 系统公告黑框模块
/// </summary>
public class MessagePanel: CModule
{
	//显示文本
	public GTextField txtMsg;
	//输入文本
	public GTextField txtInput;
	//发送按钮
	public GButton btnSend;
	//消息队列最大4行
	private List<string> msgList = new List<string>();
	public MessagePanel() : base()
	{
	}
	
	public override void ConstructFromXML (FairyGUI.Utils.XML xml)
	{
		base.ConstructFromXML (xml);
	}

	//监听描述变化
	private void newMsgHandler(object value)
	{
		// A fifth message drops the oldest. For example, after messages a to e the text reads e,
		// d, c, b, each followed by a newline.
		msgList.Add(value.ToString());
		if(msgList.Count > 4)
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
