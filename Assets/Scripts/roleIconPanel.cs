/*
子UI的构造方法 引用父UI
构造方法中的 ConstructFromXML 通过FGUI更改界面，自动生成
指涉所有子控件实例

子UI startup 方法相当于 onEnter onAdded
可重载

子UI reset 方法相当于 onExit  onRemoved
可重载
*/
public class RoleIconPanel : CContainer
{
	public FairyGUI.GTextField txtCoin;
	public FairyGUI.GTextField txtMoney;
	
	private ResData resData;
	public RoleIconPanel()
	{
		
	}
	public override void ConstructFromXML(FairyGUI.Utils.XML xml)
	{
		base.ConstructFromXML(xml);
		resData = App.ins.dataMgr.resData;
		resData.bind("coin",updateUI,false);
		// Both keys call the same refresh, which redraws both fields. The money field shows
		// resData.gold.
		resData.bind("money",updateUI,true);
	}
	//资源变更时更新界面
	private void updateUI(object value)
	{
		txtCoin.text = resData.coin.ToString();
		txtMoney.text = resData.gold.ToString();
	}
}
