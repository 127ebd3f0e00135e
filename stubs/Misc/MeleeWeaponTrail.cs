// Stand-in for the MeleeWeaponTrail script (a sword-swing trail effect): HumanControl only switches its
// Emit on and off; with no renderer here the flag is just kept.
using UnityEngine;

public class MeleeWeaponTrail : MonoBehaviour
{
    public bool Emit;
}
