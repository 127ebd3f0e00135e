/*
 * Moves values between objects by member name using reflection. getValue reads a public property,
 * or else a field, and normalises int, float and string through changeValueType. setValue writes a
 * value by name, and getInstance chains the two to build a new object of a given type from another
 * object's members of the same name. callFunction invokes a public method by name, and
 * getTypeByName resolves a type name across the loaded assemblies.
 */
using UnityEngine;
using System;
using System.Reflection;

//反射函数的封装 1.对象的反射 2.函数反射 3.根据字符串创建类型
public class ReflexUtl
{
    #region 1.3 对app对象的访问以及相关方法的改装
    /// <summary>
    /// Holds the method found by the latest callFunction call; it is cleared at the start of each
    /// call.
    /// </summary>
    private MethodInfo toObjetMethod; //反射调用的方法
    Type typeInt = typeof(int);
    Type typeFloat = typeof(float);
    Type typeString = typeof(string);
    Type typeBaseVo = typeof(BaseVo);
    #endregion

    public ReflexUtl()
    {

    }

    //获得某个数据的值 1.config数据，2.数据字段名
    public object getValue(object value, string proName)
    {
        Type rType = value.GetType();
        // A property takes precedence over a field with the same name.
        PropertyInfo proInfo = rType.GetProperty(proName);
        if (proInfo != null)
        {
            // The raw value is converted to the member's declared type, so an int property stored
            // as text comes back as an int.
            return this.changeValueType(proInfo.GetValue(value, null), proInfo.PropertyType); //转自动类型
        }
        FieldInfo filInfo = rType.GetField(proName);
        if (filInfo != null)
        {
            return this.changeValueType(filInfo.GetValue(value), filInfo.FieldType); //转自动类型
        }
        // Returned when the source has no such member; getInstance still passes this null on to
        // setValue.
        return null;
    }


    //将他的属性复制到另一个实例中
    public object getInstance(object value, Type type)
    {
        // Activator.CreateInstance needs the type to have a public parameterless constructor,
        // otherwise it throws.
        object result = Activator.CreateInstance(type);
        PropertyInfo[] properties = type.GetProperties();
        for (int i = 0; i < properties.Length; i++)
        {
            // Each target property is looked up by name on the source, whatever the source's type,
            // so the two types only need to share member names.
            object propertyValue = this.getValue(value, properties[i].Name);
            this.setValue(result, propertyValue, properties[i].Name);
        }
        // Fields are copied after the properties.
        FieldInfo[] fields = type.GetFields();
        for (int i = 0; i < fields.Length; i++)
        {
            object fieldValue = this.getValue(value, fields[i].Name);
            this.setValue(result, fieldValue, fields[i].Name);
        }
        return result;
    }

    //给实例的某个属性或字段赋值
    public void setValue(object instance, object value, string proName)
    {
        // A null instance is ignored; an unknown member name is only logged through App.ins.trace,
        // never thrown.
        if (instance == null)
        {
            return;
        }
        Type rType = instance.GetType();
        PropertyInfo proInfo = rType.GetProperty(proName);
        if (proInfo != null)
        {
            proInfo.SetValue(instance, value, null);
            return;
        }
        FieldInfo filInfo = rType.GetField(proName);
        if (filInfo != null)
        {
            filInfo.SetValue(instance, value);
            return;
        }
        App.ins.trace("proName not exist!  proName: " + proName + " instance:" + instance);
    }

    //转变变量类型，对应成同一类型
    public object changeValueType(object value, Type type)
    {
        // Null becomes 0 for int and float and string.Empty for string. Other values go through
        // ToString and Parse, so "12" becomes 12 and "abc" throws a FormatException.
        if (type == typeInt)
        {
            if (value == null)
            {
                return 0;
            }
            else
            {
                return int.Parse(value.ToString());
            }
        }
        else if (type == typeFloat)
        {
            if (value == null)
            {
                return 0;
            }
            else
            {
                return float.Parse(value.ToString());
            }
        }
        else if (type == typeString)
        {
            if (value == null)
            {
                return string.Empty;
            }
            else
            {
                return value.ToString();
            }
        }

        // Values of any other type are returned unchanged.
        return value;
    }


    //根据名字调用函数
    public void callFunction(object instance, string functionName, string args)
    {
        // Overloads are not told apart: the first public method with a matching name is used.
        MethodInfo[] methodInfos = instance.GetType().GetMethods();
        this.toObjetMethod = null;
        for (int i = 0; i < methodInfos.Length; i++)
        {
            if (methodInfos[i].Name == functionName)
            {
                this.toObjetMethod = methodInfos[i];
                break;
            }
        }
        // An instance without that method is left alone.
        if (this.toObjetMethod == null)
        {
            return;
        }
        // A null args invokes the method with no arguments; otherwise it passes the single string.
        // A parameter count that does not match makes Invoke throw.
        if (args == null)
        {
            this.toObjetMethod.Invoke(instance, new object[]{ });
        }
        else
        {
            this.toObjetMethod.Invoke(instance, new object[]{
                args
            });
        }
    }

    /// <summary>
    /// Searches every loaded assembly and returns the first match; typeName must include its
    /// namespace; null if none has it.
    /// </summary>
    public Type getTypeByName(string typeName) {
        Type type = null;
        Assembly[] asmArray = AppDomain.CurrentDomain.GetAssemblies(); //获取存在类
        foreach (Assembly item in asmArray)
        {
            // Assembly.GetType returns null when the type is absent, so the loop moves on to the
            // next assembly.
            type = item.GetType(typeName);
            if (type != null) {
                break;
            }
        }
        return type;
    }

}
