/*
 * A BaseData subclass that adds no state of its own.
 */
using UnityEngine;

public class GemData : BaseData
{
    public GemData()
    {
        
    }
}
