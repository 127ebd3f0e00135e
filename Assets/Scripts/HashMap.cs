/*
 * Serializable map built from three lists: values, keys, and keysToValue. keysToValue[i] is the
 * index in values of the value stored under keys[i]. addValue can add values without a key, so a
 * key's position and its value's index can differ. Removing a value shifts later values down, so
 * stored indexes above it are decremented. Lookups are linear and use Equals.
 */
using System;
using System.Collections.Generic;
[Serializable]
public class HashMap{
	
	[UnityEngine.SerializeField]
	public List<System.Object> values=new List<System.Object>();
	[UnityEngine.SerializeField]
	public List<System.Object> keys=new List<System.Object>();
	[UnityEngine.SerializeField]
	public List<int> keysToValue=new List<int>();

	public HashMap(){}

	public int Count{
		get{return values.Count;}
	}

	/// <summary>
	/// A value added this way has no key and can be reached only by index or through removeValue.
	/// </summary>
	public void addValue(Object value){
		values.Add(value);
	}

	public void removeValue(Object value){
		int index=values.IndexOf(value);
		if(index>=0){
			values.Remove(value);
			int indexKey=keysToValue.IndexOf(index);
			if(indexKey>=0){
				keysToValue.RemoveAt(indexKey);
				keys.RemoveAt(indexKey);
			}
			for(int i=0;i<keysToValue.Count;i++){
				if(keysToValue[i]>index){
					keysToValue[i]--;
				}
			}
		}
	}

	public void addValueByKey(Object key,Object value){
        // Removing the key first keeps each key unique, and an existing key's value moves to the
        // end.
        removeValueByKey(key);
        values.Add(value);
        keys.Add(key);
        // The new value's index is the last index in values.
        keysToValue.Add(values.Count-1);
	}
	
	public void removeValueByKey(Object key){
		int indexKey=keys.IndexOf(key);
		if(indexKey==-1)return;
		keys.Remove(key);
		int index=keysToValue[indexKey];
		values.RemoveAt(index);
		keysToValue.RemoveAt(indexKey);
		for(int i=0;i<keysToValue.Count;i++){
			// Fixes up value indexes above the removed one.
			if(keysToValue[i]>index){
				keysToValue[i]--;
			}
		}
	}

	public Object getValueByIndex(int index){
		if(index>=values.Count){
			return null;
		}
		return values[index];
	}

	public Object getValueByKey(Object key){
		int index=keys.IndexOf(key);
		if(index==-1){
			return null;
		}
		index=keysToValue[index];
		// Returns null instead of throwing on a mapping past the end.
		if(index>=values.Count){
			return null;
		}
		return values[index];
	}

	public void clear(){
		values.Clear();
		keys.Clear();
		keysToValue.Clear();
	}
}
