/*
 * Lets a plain object send and receive named notices through NoticeMgr: it registers the names
 * from hasListener when built, handles them in an overridden callListener, and unregisters the
 * same names in OnDestroy.
 */
using UnityEngine;
using System;
using System.Reflection;

[Serializable]
public class NoticeBase:INotice{
	public NoticeBase(){
		// Registers when built; OnDestroy must be called to unregister, since nothing here does it
		// otherwise.
		NoticeMgr.instance.registListener(this,hasListener());
	}
	/// <summary>
	/// Runs from the base constructor, so an override must not rely on fields set in a subclass
	/// constructor body.
	/// </summary>
	public virtual string[] hasListener(){
		return new string[]{};
	}

	public virtual void callListener(string noticeName,object[] args=null){
		
	}

	/// <summary>
	/// Unlike CContainer, args is not params, so callers pass an array or null.
	/// </summary>
	public void sendNotice(string noticeName,object[] args=null){
		NoticeMgr.instance.callListener(noticeName,args);
	}

	public void OnDestroy(){
		NoticeMgr.instance.removeListener(this,hasListener());
	}

	public void trace(string log,int type=1){
		sendNotice(NoticeEvent.TRACE,new object[]{log,type});
	}

	public object getValue(string proName){
		FieldInfo info=GetType().GetField(proName,BindingFlags.Public|BindingFlags.Instance);
		return info.GetValue(this);
	}
	public void setValue(string proName,object value){
		FieldInfo info=GetType().GetField(proName,BindingFlags.Public|BindingFlags.Instance);
		info.SetValue(this,value);
	}
}
