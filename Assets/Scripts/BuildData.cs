/*
 * Tracks the level and construction state of ten fixed buildings. buildAdd starts an upgrade by
 * paying its cost and recording a target level and an end time. The periodic timerHandler finishes
 * an upgrade once the system time reaches that end time. After a completion, buildLvChange is
 * incremented so readers can notice it. Worker counts on the house, farm, wood and iron buildings
 * determine how many people are still free.
 */
using UnityEngine;

public class BuildData : BaseData
{
    public BuildingVo armyBuildingVo;
    public BuildingVo houseBuildingVo;
    public BuildingVo farmBuildingVo;
    public BuildingVo woodBuildingVo;
    public BuildingVo ironBuildingVo;
    public BuildingVo techBuildingVo;
    public BuildingVo officeBuildingVo;
    public BuildingVo tarvenBuildingVo;
    public BuildingVo formationBuildingVo;
    public BuildingVo generalBuildingVo;
    public BuildData()
    {        
        armyBuildingVo = new BuildingVo(BuildType.ARMY);
        houseBuildingVo = new BuildingVo(BuildType.HOUSE);
        farmBuildingVo = new BuildingVo(BuildType.FARM);
        woodBuildingVo = new BuildingVo(BuildType.WOOD);
        ironBuildingVo = new BuildingVo(BuildType.IRON);
        techBuildingVo = new BuildingVo(BuildType.TECH);
        officeBuildingVo = new BuildingVo(BuildType.OFFICE);
        tarvenBuildingVo = new BuildingVo(BuildType.TAVERN);
        formationBuildingVo = new BuildingVo(BuildType.FORMATION);
        generalBuildingVo = new BuildingVo(BuildType.GENERAL);
        registList();
    }

    /// <summary>
    /// This array holds the ten BuildingVo references as they were when registList ran, so
    /// timerHandler can loop over them. Assigning a new object to one of the fields afterwards does
    /// not change the array.
    /// </summary>
    private BuildingVo[] list;
    private void registList()
    {
        list = new BuildingVo[]{armyBuildingVo,houseBuildingVo,farmBuildingVo,woodBuildingVo
        ,ironBuildingVo,techBuildingVo,officeBuildingVo,tarvenBuildingVo,formationBuildingVo,generalBuildingVo};
    }
    public override void recoverData()
    {
        base.recoverData();
    }

    /// <summary>
    /// Each call finishes every building whose end time is set and already reached. Example: with
    /// buildEndTime 1060, systemTime 1060 and targetLv 4, buildLv becomes 4, and both targetLv and
    /// buildEndTime go back to 0. A buildEndTime of 0 means nothing is under construction.
    /// </summary>
    public void timerHandler()
    {
        for(int i=0;i<list.Length;i++){
            BuildingVo tempVo = list[i];
            if(tempVo.buildEndTime > 0 && App.ins.systemTime >= tempVo.buildEndTime){
                tempVo.buildLv = tempVo.targetLv;
                tempVo.targetLv = 0;
                tempVo.buildEndTime = 0;
                buildLvChange++;
            }
        }
    }
    /// <summary>
    /// Free people are the house's workers minus the workers in the farm, wood and iron buildings,
    /// clamped at zero. Example: 30 - 25 gives 5, while 20 - 25 gives 0.
    /// </summary>
    public int freePeople
    {
        get{
            int people = houseBuildingVo.worker - getWorkPeople();
            return people>0?people:0;
        }
    }

    /// <summary>
    /// An unrecognised buildType returns null, so callers must check the result.
    /// </summary>
    public BuildingVo getBuildingVo(string buildType)
    {
        if(buildType == BuildType.ARMY){
           return armyBuildingVo;
        }else if(buildType == BuildType.HOUSE){
           return houseBuildingVo;
        }
        else if(buildType == BuildType.FARM){
           return farmBuildingVo;
        }
        else if(buildType == BuildType.WOOD){
           return woodBuildingVo;
        }
        else if(buildType == BuildType.IRON){
           return ironBuildingVo;
        }else if(buildType == BuildType.TECH){
           return techBuildingVo;
        }else if(buildType == BuildType.OFFICE){
           return officeBuildingVo;
        }else if(buildType == BuildType.TAVERN){
           return tarvenBuildingVo;
        }else if(buildType == BuildType.FORMATION){
           return formationBuildingVo;
        }else if(buildType == BuildType.GENERAL){
           return generalBuildingVo;
        }
        return null;
    }

    /// <summary>
    /// An unrecognised buildType gives level 0.
    /// </summary>
    public int getBuildingLv(string buildType)
    {
        if(buildType == BuildType.ARMY){
           return armyBuildingVo.buildLv;
        }else if(buildType == BuildType.HOUSE){
           return houseBuildingVo.buildLv;
        }
        else if(buildType == BuildType.FARM){
           return farmBuildingVo.buildLv;
        }
        else if(buildType == BuildType.WOOD){
           return woodBuildingVo.buildLv;
        }
        else if(buildType == BuildType.IRON){
           return ironBuildingVo.buildLv;
        }else if(buildType == BuildType.TECH){
           return techBuildingVo.buildLv;
        }else if(buildType == BuildType.OFFICE){
           return officeBuildingVo.buildLv;
        }else if(buildType == BuildType.TAVERN){
           return tarvenBuildingVo.buildLv;
        }else if(buildType == BuildType.FORMATION){
           return formationBuildingVo.buildLv;
        }else if(buildType == BuildType.GENERAL){
           return generalBuildingVo.buildLv;
        }
        return 0;
    }

    /// <summary>
    /// A building that is still under construction cannot start another upgrade. The cost and build
    /// time come from the dictionary entry for the current level. Example: at lv 3 with buildTime
    /// 60 and systemTime 1000, targetLv becomes 4 and buildEndTime becomes 1060. If reduceRes
    /// fails, the building is left unchanged and the method returns false.
    /// </summary>
    public bool buildAdd(string buildType)
    {
        BuildingVo buildingVo = getBuildingVo(buildType);
        if(buildingVo == null){
            return false;
        }

       

        if(buildingVo.buildEndTime > 0){
            App.ins.msgUtl.showMsgById("sys_build_0001");
            return false;
        }
        BuildDicVo buildDicVo = App.ins.dicMgr.getBuildByKeyAndLv(buildType,buildingVo.buildLv);
        
        if(App.ins.utlMgr.resUtl.reduceRes(buildDicVo.cost)){   
            buildingVo.targetLv = buildDicVo.lv+1;
            buildingVo.buildEndTime = App.ins.systemTime +  buildDicVo.buildTime;
            return true;
        }
        return false;
    }

    /// <summary>
    /// The office type comes from OfficeData, while the level is taken from the argument. When no
    /// dictionary entry matches, desc is returned untouched.
    /// </summary>
    public string getOfficeBuildDes(int officeLv,string desc)
    {
        int officeType = App.ins.dataMgr.officeData.officeType;
        OfficeDicVo officeDicVo = DicMgr.getInstance().getOfficeByLevel(officeLv,officeType);
        if(officeDicVo!=null){
            return App.ins.utlMgr.replaceUtl.replace(desc,officeDicVo.name);
        }
        return desc;
    }

    public int getWorkPeople()
    {
        return farmBuildingVo.worker+woodBuildingVo.worker+ironBuildingVo.worker;
    }  

    /// <summary>
    /// This counter is incremented by timerHandler each time a building finishes.
    /// </summary>
    public int buildLvChange
    {
        get{ return int.Parse(getProperty("buildLvChange").ToString());}
        set{ setProperty("buildLvChange",value,true);}
    }
}
