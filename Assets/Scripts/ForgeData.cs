/*
 * Upgrades a weapon or gem one forge level at a time, up to level 10. Each step adds a random
 * bonus to att, def or hp. It also moves gems between the bag and a weapon's inlay slot through
 * BagData.
 */
using UnityEngine;

public class ForgeData : BaseData
{
    public ForgeData()
    {
    }

    /// <summary>
    /// Null input and any type other than WEAPON or GEM do nothing. At forgeLv 10 the call is a
    /// no-op. Example: forgeLv 9 becomes 10, and any later call changes nothing.
    /// </summary>
    public void forgeWeapon(ResVo value)
    {
        if(value == null)return;
        if(value.type == ItemType.WEAPON){
            WeaponResVo  resVo = value as WeaponResVo;
            if(resVo.forgeLv<10){
                resVo.forgeLv++;
                // A roll of 1 adds att, 2 adds def and 3 adds hp. Any other value still counts the
                // level and forgeSuc but adds no stat.
                int rand = App.ins.utlMgr.randomUtl.getInt(1,4);
                if(rand == 1){
                    resVo.addProperty.att += App.ins.utlMgr.randomUtl.getInt(1,6);
                }else if(rand == 2){
                    resVo.addProperty.def += App.ins.utlMgr.randomUtl.getInt(1,6);
                }else if(rand == 3){
                    resVo.addProperty.hp += App.ins.utlMgr.randomUtl.getInt(50,200);
                }
                forgeSuc++;
            }
            
        }else if(value.type == ItemType.GEM){
            GemResVo  resVo = value as GemResVo;
            if(resVo.forgeLv <10){
            resVo.forgeLv++;
                int rand = App.ins.utlMgr.randomUtl.getInt(1,4);
                 if(rand == 1){
                    resVo.addProperty.att += App.ins.utlMgr.randomUtl.getInt(1,6);
                }else if(rand == 2){
                    resVo.addProperty.def += App.ins.utlMgr.randomUtl.getInt(1,6);
                }else if(rand == 3){
                    resVo.addProperty.hp += App.ins.utlMgr.randomUtl.getInt(50,200);
                }
            forgeSuc++;
                }
            
        }
    }

    /// <summary>
    /// Any gem already inlaid goes back to the bag before the slot is overwritten, so it is not
    /// lost. The new gem leaves the bag.
    /// </summary>
    public void inlay(WeaponResVo weaponResVo,GemResVo gemResVo)
    {
        if(weaponResVo == null || gemResVo == null)return;
        if(weaponResVo.gemResVo != null){
            App.ins.dataMgr.bagData.pushToBag(weaponResVo.gemResVo);
        }
        App.ins.dataMgr.bagData.removeFrombag(gemResVo);
        weaponResVo.gemResVo = gemResVo;
    }

    public int forgeSuc
    {
        get{ return int.Parse(getProperty("forgeSuc").ToString());}
        set{ setProperty("forgeSuc",value,true);}
    }
}
