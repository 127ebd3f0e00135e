/*
 * Container that shows itself once it is built from XML and hides itself before it is disposed.
 */
using FairyGUI;

public class CRender:CContainer {
	public CRender(){
		
	}
	public override void ConstructFromXML(FairyGUI.Utils.XML xml){
		base.ConstructFromXML(xml);
		show();
	}

	public override void Dispose(){
		hide();
		base.Dispose();
	}
}
