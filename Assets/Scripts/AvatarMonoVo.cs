/*
 * Holds a unit's AvatarVo on its GameObject so sibling components can fetch it with GetComponent.
 */
using UnityEngine;

public class AvatarMonoVo : MonoBehaviour
{
  private AvatarVo _avatarDataVo;

  public AvatarMonoVo()
  {
    
  }

  public AvatarVo avatarDataVo
  {
    get
    {
      return _avatarDataVo;
    }

    set
    {
      _avatarDataVo = value;
    }
  }
}
