/*
 * Stores the last key code in BaseData's property store, casting it back on read.
 */
using UnityEngine;
using Newtonsoft.Json;

public class KeyData :BaseData
{
    public KeyData()
    {
    }

    public KeyCode keyDown
    {
        get{ return (KeyCode)getProperty("keyDown");}
        set{setProperty("keyDown",value,true);}
    }
}
