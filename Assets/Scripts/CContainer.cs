/*
 * Base FairyGUI component for views. It registers with NoticeMgr for the notice names from
 * hasListener and removes itself in Dispose. After it is built from XML, public fields are filled
 * with the children whose names match. show and hide use isShow as a guard: show leads through
 * showEffect to startup, and hide leads through hideEffect or reset.
 */
using System.Reflection;
using FairyGUI;

public class CContainer:GComponent,INotice {
	public GComponent mainView;

	public bool isShow;
	public bool isInit;

	public CContainer(){
		// Calling the virtual hasListener from the constructor runs a subclass override before the
		// subclass constructor body, so its list must not depend on fields set there.
		NoticeMgr.instance.registListener(this,hasListener());
	}
	public override void ConstructFromXML(FairyGUI.Utils.XML xml){
		base.ConstructFromXML(xml);
		autoInitBySelf();
		isInit=true;
	}

	public virtual string[] hasListener(){
		return new string[]{};
	}

	public virtual void callListener(string noticeName,object[] args=null){
		
	}

	public void sendNotice(string noticeName,params object[] args){
		NoticeMgr.instance.callListener(noticeName,args);
	}

	public void trace(string log,int type=1){
		sendNotice(NoticeEvent.TRACE,new object[]{log,type});
	}

	public virtual void initConfig(object args=null){
		
	}
	public void autoInitBySelf(){
		for(int i=0;i<numChildren;i++){
			GObject item=GetChildAt(i);
			string itemName=item.name;
			// A child is stored only if a public instance field has exactly its name.
			FieldInfo filedInfo=this.GetType().GetField(itemName,BindingFlags.Instance|BindingFlags.Public);
			if(filedInfo!=null){
				filedInfo.SetValue(this,item);
			}
		}
	}
	public void setViewPoint(float x,float y){
		this.x=x;
		this.y=y;
	}

	public void showOrHide(){
		if(isShow){
			hide();
		}else{
			show();
		}
	}

	public void show(){
		if(!isShow)
        {
			isShow=true;
            showEffect();
        }
	}
	public virtual void showEffect(){
		
		startup();
	}
	public virtual void hideEffect(){
		reset();
	}
	public virtual void startup(){
		visible=true;
	}

	public void hide(){
        if (isShow)
        {
            hideEffect();
        }
        else {
            // A view that was never shown is still reset here, so it ends up hidden.
            reset();
        }
        isShow = false;
	}

	public virtual void reset(){
		visible=false;
	}

	public object getValue(string proName){
		FieldInfo info=GetType().GetField(proName,BindingFlags.Public|BindingFlags.Instance);
		return info.GetValue(this);
	}
	public void setValue(string proName,object value){
		FieldInfo info=GetType().GetField(proName,BindingFlags.Public|BindingFlags.Instance);
		info.SetValue(this,value);
	}

	public override void Dispose(){
		base.Dispose();
		// hasListener is called again here, so it must return the same names it gave at
		// registration.
		NoticeMgr.instance.removeListener(this,hasListener());
	}
}
