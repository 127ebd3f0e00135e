using FairyGUI;
using FairyGUI.Utils;

/// <summary>
/// A toast on the alert layer: shows a message, then hides by itself and goes back to MsgUtl for
/// reuse.
/// </summary>
public class MsgPanel : CContainer
{
	public GTextField txtInfo;

	public MsgPanel()
	{
	}

	public void showMsg(string msg)
	{
		txtInfo.text = msg;
		x = (Common.width - width) / 2f;
		y = (Common.height - height) / 2f;
		show();
		App.ins.utlMgr.timerUtl.regist(2f, 1, hideMsg);
	}

	void hideMsg(TimerVO value)
	{
		hide();
		App.ins.msgUtl.recoverMsg(this);
	}
}
