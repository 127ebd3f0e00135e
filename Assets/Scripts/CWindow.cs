using FairyGUI;
using UnityEngine;

public class CWindow:CModule{
	KeyData keyData;
	public CWindow(){
		
	}
	public override void ConstructFromXML(FairyGUI.Utils.XML xml){
		base.ConstructFromXML(xml);
		keyData=App.ins.dataMgr.keyData;
		// Escape closes the window through the shared key data binding.
		keyData.bind("keyDown",keyDown);
	}

	void keyDown(object value){
		// Only an open window closes; a closed one stays bound until Dispose but ignores the key.
		if((KeyCode)value==KeyCode.Escape && isShow){
			closeModule();
		}
	}

	public override void Dispose(){
		base.Dispose();
		keyData.unBind("keyDown",keyDown);
	}

	public override void showEffect(){
		base.showEffect();
		// Starts fully transparent and fades in over 0.3 seconds.
		this.alpha=0;
		this.TweenFade(1f,0.3f);
	}
}
