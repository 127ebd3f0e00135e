/*
 * Confirm dialog: a caller passes a message and one of two callback shapes through showData, and
 * the OK or CANCEL button reports the matching constant to that callback before hiding. Handlers
 * are attached in startup and detached in reset. Reset also clears the callbacks and passes the
 * panel to App.ins.msgUtl.recoverMsg. ConstructFromXML shows the stored message once the layout
 * exists, and later showData calls redraw only when isInit is set.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

public class AlertPanel:CContainer
{
	public const string OK="OK";
	public const string CANCEL="CANCEL";

	public GTextField txtTitle;
	public GTextField txtInfo;
	public GButton btnSure;
	public GButton btnCancel;

	string msgStr=string.Empty;
	System.Action<string> callFun;
	System.Action<string,object> callFun2;
	object args;

	public AlertPanel()
	{
		
	}

	public override void ConstructFromXML(XML xml)
	{
		base.ConstructFromXML(xml);
		showEffect();
	}

	public void showData(string msg, System.Action<string> callFun=null)
	{
		msgStr = msg;
		this.callFun = callFun;
		// Each overload clears the other callback shape, so a button press fires only the callback
		// given last.
		this.callFun2 = null;
		this.args = null;
		if (isInit) {
			showEffect();
		}
	}

	public void showData(string msg, System.Action<string,object> callFun2=null, object args=null)
	{
		msgStr = msg;
		this.callFun = null;
		this.callFun2 = callFun2;
		this.args = args;
		if (isInit) {
			showEffect();
		}
	}

	void showEffect()
	{
		txtInfo.text = msgStr;
		
		// Centers the panel on the Common screen size; e.g. width 1136 with a 400 wide panel gives
		// x = 368.
		x = (Common.width - width) / 2f;
		y = (Common.height - height) / 2f;

		show();
	}

	void sureHandler()
	{
		if (callFun != null) {
			callFun(OK);
		}
		if (callFun2 != null) {
			callFun2(OK, args);
		}
		hide();
	}

	void cancelHandler()
	{
		if (callFun != null) {
			callFun(CANCEL);
		}
		if (callFun2 != null) {
			callFun2(CANCEL, args);
		}
		hide();
	}

	public override void startup()
	{
		base.startup();
		btnSure.onClick.Add(sureHandler);
		btnCancel.onClick.Add(cancelHandler);
	}

	public override void reset()
	{
		base.reset();
		btnSure.onClick.Remove(sureHandler);
		btnCancel.onClick.Remove(cancelHandler);
		callFun = null;
		callFun2 = null;
		args = null;
		App.ins.msgUtl.recoverMsg(this);
	}
}
