using System;
using UnityEngine;

/// <summary>
/// Unity-serializable component; holds no fields or behaviour yet.
/// </summary>
[Serializable]
public class NpcBirthVo:MonoBehaviour
{
  public NpcBirthVo()
  {

  }
    // Use this for initialization
    public void Start()
    {
    }
	
    // Update is called once per frame
    public void Update()
    {
    }

}
