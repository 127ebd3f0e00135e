/*
 * Module view built on CContainer. Building it hooks a child called "btnClose" to closeModule,
 * which sends CLOSE_MODULE with moduleName. Resetting it also removes it from its parent.
 */
using System;
using System.Reflection;
using FairyGUI;

public class CModule:CContainer{
	public string moduleName;
	public CModule(){
		
	}
	public virtual void regist(string pkgName,string resName){
		// The type is looked up by resName, so the class name has to match the package item's
		// name.
		Type type=this.GetType().Assembly.GetType(resName);
		UIObjectFactory.SetPackageItemExtension(UIPackage.GetItemURL(pkgName,resName),type);
	}

	public override void initConfig(object args=null){
		this.fairyBatching=true;
	}

	public override void ConstructFromXML(FairyGUI.Utils.XML xml){
		base.ConstructFromXML(xml);
		GButton closeBtn=GetChild("btnClose") as GButton;
		if (closeBtn!=null){
			closeBtn.onClick.Add(closeModule);
		}
	}

	public void closeModule(EventContext context=null){
		sendNotice(SystemEvent.CLOSE_MODULE,new object[]{moduleName});
	}

	public override void startup(){
		base.startup();
	}

	public override void reset(){
		base.reset();
		// Leaving the parent after hiding means that showing the module again needs it added back
		// first.
		if(parent!=null){
			parent.RemoveChild(this);
		}
	}
}
