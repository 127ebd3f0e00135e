using FairyGUI;
public class UrlUtl
{
    
    public UrlUtl()
    {
        
    }

    /// <summary>
    /// 1 to 4 are soldier prefabs, 100 tower and 101 gate; any other number gives the empty string.
    /// </summary>
    public string getModelUrl(int type){
        if(type == 1){
            return "Prefabs/Army/NpcInfantry";
        }else if(type == 2){
            return "Prefabs/Army/NpcArcher";
        }else if(type == 3){
            return "Prefabs/Army/NpcCavalry";
        }else if(type == 4){
            return "Prefabs/Army/NpcArtillery";
        }else if(type == 100){
            return "Prefabs/Army/TowerPrefab";
        }else if(type == 101){
            return "Prefabs/Army/GatePrefab";
        }
        return string.Empty;
    }
    /// <summary>
    /// A null package means Res_Pic.
    /// </summary>
    public string getImgUrl(string resName, string pkgName = null) {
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
