/*
 * An observable data store: values live in dataList under property names, and bindList holds the
 * callbacks for each name. setProperty stores a value and calls the callbacks bound to that name.
 * getProperty reads the stored value and converts it to the type of the public property with the
 * same name. saveData writes the whole object as JSON to a file named after its runtime class.
 */
using System;
using System.IO;
using System.Reflection;
using Newtonsoft.Json;
using System.Collections;
using System.Collections.Generic;

[JsonObject(MemberSerialization.OptOut)]
public class BaseData {
	public delegate void call(object value);
	private static string fileAddress=Common.saveDataPath+"/{0}.txt";
	protected HashMap bindList=new HashMap();
	protected HashMap dataList=new HashMap();
	public BaseData()
	{
	}
    public virtual void recoverData()
    {
    }
	public void bind(string propertyName,call call,bool nowCall=false){
		ArrayList list=bindList.getValueByKey(propertyName) as ArrayList;
		if(list==null){
			list=new ArrayList();
			bindList.addValueByKey(propertyName,list);
		}
        // The same delegate is never added twice, because delegate equality compares the target
        // and the method.
        if (list.IndexOf(call) == -1)
        {
            list.Add(call);
        }
		
		if(nowCall){
			// The callback gets the current value at once, so the subscriber can start in sync.
			call(getProperty(propertyName));
		}
	}
	public void unBind(string propertyName,call call){
		ArrayList list=bindList.getValueByKey(propertyName) as ArrayList;
		if(list==null){
			return;
		}
		list.Remove(call);
	}
	private void propertyChange(string propertyName,object value){
		if(bindList.getValueByKey(propertyName)==null){
			return;
		}
		ArrayList list=bindList.getValueByKey(propertyName) as ArrayList;
		for(int i=0;i<list.Count;i++){
			(list[i] as call)(value);
		}
	}
	protected void setProperty(string propertyName,object value,bool nowNotice=false){
        // The callbacks run when nothing is stored yet, when nowNotice is set, or when the new
        // object is not the stored reference.
        if (dataList.getValueByKey(propertyName) == null || nowNotice || dataList.getValueByKey(propertyName) != value)
        {
            dataList.addValueByKey(propertyName, value);
            propertyChange(propertyName, value);
        }
        else {
            dataList.addValueByKey(propertyName, value);
        }
    }

	protected virtual object getProperty(string propertyName){
        
		object args=dataList.getValueByKey(propertyName);
		// The subclass needs a public property named propertyName; otherwise propertyInfo is null
		// and the next line throws.
		PropertyInfo propertyInfo=this.GetType().GetProperty(propertyName);
		return App.ins.utlMgr.reflexUtil.changeValueType(args,propertyInfo.PropertyType);
	}

	public virtual void saveData(){
		string className=this.GetType().Name;
		// The path template holds {0}, which takes the class name, so each subclass saves to its
		// own file.
		string address=App.ins.utlMgr.replaceUtl.replace(fileAddress,className);
		App.ins.trace(address);
		string json = JsonConvert.SerializeObject(this);
		// Passing false overwrites the file instead of appending to it.
		StreamWriter sw = new StreamWriter(address, false);
		App.ins.trace("Ready Write");
		sw.Write(json);
		sw.Close();
        sw.Dispose();
		App.ins.trace("save "+className);
	}
}
