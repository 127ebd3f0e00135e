/*
 * String keys for plug kinds, which plugEndcall sends back, and attack types passed to the skill
 * utility's attack effect. MOVE is shared by three move plugs, and HIT by the hit, stun and charge
 * knock-back plugs.
 */
using UnityEngine;

class PlugType
{
    public const string STAND = "STAND";
    public const string MOVE = "MOVE";
    public const string MOVE_FORMATION = "MOVE_FORMATION";
    public const string ATTACK = "ATTACK";
    public const string DEAD = "DEAD";
    public const string HIT = "HIT";
    public const string MATERIAL = "MATERIAL";
}

class AttType
{
    public const string NORMAL = "NORMAL";
    public const string CHARGE = "CHARGE";
}
