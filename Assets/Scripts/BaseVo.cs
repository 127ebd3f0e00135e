/*
 * Value object filled through reflection on public fields. setValue sets one named field, turning
 * the value into a string, int or float when the field has that type. initData copies every public
 * field of a source object into the field with the same name here.
 */
using System;
using System.Reflection;

public class BaseVo{
	public BaseVo(){
		
	}
	public void setValue(string propertyName,object value){
		Type type=this.GetType();
		FieldInfo fieldInfo=type.GetField(propertyName);
		// Names that have no matching field are ignored without an error.
		if(fieldInfo==null){
			return;
		}
		if(fieldInfo.FieldType==typeof(string)){
			fieldInfo.SetValue(this,value.ToString());
		}else if(fieldInfo.FieldType==typeof(int)){
			// The value is parsed from its text, so "12" gives 12, and text that is not a number
			// throws.
			fieldInfo.SetValue(this,int.Parse(value.ToString()));
		}else if(fieldInfo.FieldType==typeof(float)){
			fieldInfo.SetValue(this,float.Parse(value.ToString()));
		}else{
			fieldInfo.SetValue(this,value);
		}
		
	}
	public virtual void initData(object value){
		if(value==null){
			return;
		}
		Type valueType=value.GetType();
		Type voType=this.GetType();
		FieldInfo[] fieldArr=valueType.GetFields();
		
		foreach(FieldInfo info in fieldArr){
			string proName=info.Name;
			// Each source field needs a field with the same name here; otherwise targetInfo is
			// null and this throws.
			FieldInfo targetInfo=voType.GetField(proName);
			Type targetType=targetInfo.FieldType;
			if(targetType==typeof(int)){
				targetInfo.SetValue(this,int.Parse(getValue(value,proName).ToString()));
			}else if(targetType==typeof(float)){
				targetInfo.SetValue(this,float.Parse(getValue(value,proName).ToString()));
			}else if(targetType==typeof(BaseVo)){
			}else{
				// Any other field type gets the source value as a string, so that field must
				// accept a string.
				targetInfo.SetValue(this,getValue(value,proName).ToString());
			}
		}
		
	}
	private object getValue(object value, string proName)
	{
		Type type = value.GetType();
		FieldInfo fieldInfo = type.GetField(proName);
		return fieldInfo.GetValue(value);
	}
}
