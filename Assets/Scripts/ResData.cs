/*
 * Keeps resource amounts in BaseData's property store and starts storage space at 1000. addRes and
 * getResNum reach the same store by name, so a name matches a typed property only when it is the
 * same key.
 */
using UnityEngine;

public class ResData : BaseData
{
    public ResData()
    {
        space = 1000;
    }

    /// <summary>
    /// The result is clamped at zero. Example: food 30 plus -50 stores 0.
    /// </summary>
    public void addRes(string name,int num)
    {
        int value = int.Parse(getProperty(name).ToString());
        value += num;
        if(value<0){
            value = 0;
        }
        setProperty(name,value,false);
    }

    public int getResNum(string name)
    {
        return int.Parse(getProperty(name).ToString());
    }

    public int food
    {
        get{ return int.Parse(getProperty("food").ToString());}
        set{ setProperty("food",value,true);}
    }

    public int wood
    {
        get{ return int.Parse(getProperty("wood").ToString());}
        set{ setProperty("wood",value,true);}
    }

    public int iron
    {
        get{ return int.Parse(getProperty("iron").ToString());}
        set{ setProperty("iron",value,true);}
    }

    public int space
    {
        get{ return int.Parse(getProperty("space").ToString());}
        set{ setProperty("space",value,true);}
    }

    public int coin
    {
        get{ return int.Parse(getProperty("coin").ToString());}
        set{ setProperty("coin",value,true);}
    }

    public int gold
    {
        get{ return int.Parse(getProperty("gold").ToString());}
        set{ setProperty("gold",value,true);}
    }

    public int exploit
    {
        get{ return int.Parse(getProperty("exploit").ToString());}
        set{ setProperty("exploit",value,true);}
    }

    public int token
    {
        get{ return int.Parse(getProperty("token").ToString());}
        set{ setProperty("token",value,true);}
    }

}
