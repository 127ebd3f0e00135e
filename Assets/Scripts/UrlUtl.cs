/*
 * Builds resource paths: Resources prefab paths for each army type and for the skill folder, and
 * FairyGUI item URLs for images.
 */
using FairyGUI;
public class UrlUtl
{
    
    public UrlUtl()
    {
        
    }

    public string getModelUrl(int type){
        if(type == ArmyType.INFANTRY){
            return "Prefabs/Army/NpcInfantry";
        }else if(type == ArmyType.ARCHER){
            return "Prefabs/Army/NpcArcher";
        }else if(type == ArmyType.CAVALRY){
            return "Prefabs/Army/NpcCavalry";
        }else if(type == ArmyType.ARTILLERY){
            return "Prefabs/Army/NpcArtillery";
        }else if(type == ArmyType.TOWER){
            return "Prefabs/Army/TowerPrefab";
        }else if(type == ArmyType.GATE){
            return "Prefabs/Army/GatePrefab";
        }
        // An unmatched army type yields an empty path.
        return string.Empty;
    }
    public string getImgUrl(string resName, string pkgName = null) {
        // Only null selects the default package; an empty string is passed through unchanged.
        if (pkgName == null)
        {
            pkgName = "Res_Pic";
        }
        return UIPackage.GetItemURL(pkgName, resName);

	}


    public string getSkillModelUrl()
    {
        return "Prefabs/Skill";
    }
}
