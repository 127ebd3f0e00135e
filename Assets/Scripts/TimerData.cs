/*
 * Drives the periodic simulation with two timers. The fast timer, at SysDef.TIMER_GAP, advances
 * game time, increments three counters and lets buildings and world cities process elapsed time.
 * The slow timer, at interval 2, adds food, wood, iron, people and coin, and triggers a save every
 * 31st tick. Each handler re-reads the data objects from DataMgr, so it uses whatever objects
 * loadData or deletAllData installed last.
 */
using UnityEngine;

public class TimerData : BaseData
{
    ArmyData armyData;
    BuildData buildData;
    ResData resData;
    SystemData systemData;
    WorldCityData worldCityData;
    private int saveTime = 0;

    private int infantryCd = 0;
    private int archerCd = 0;
    private int cavalryCd = 0;
    public TimerData()
    {
    }

    /// <summary>
    /// stop must be called on the same instance, because unRegist needs the same handler delegates.
    /// </summary>
    public void start()
    {
        App.ins.utlMgr.timerUtl.regist(2,-1,slowTimerHandler,false);
        App.ins.utlMgr.timerUtl.regist(SysDef.TIMER_GAP,-1,fastTimerHandler,false);
    }

    public void stop()
    {
        App.ins.utlMgr.timerUtl.unRegist(slowTimerHandler);
        App.ins.utlMgr.timerUtl.unRegist(fastTimerHandler);
    }

    void fastTimerHandler(TimerVO value)
    {
        armyData = App.ins.dataMgr.armyData;
        buildData = App.ins.dataMgr.buildData;
        resData = App.ins.dataMgr.resData;
        systemData = App.ins.dataMgr.systemData;
        worldCityData = App.ins.dataMgr.worldCityData;
        systemData.enterTime();
        infantryCd++;
        archerCd ++;
        cavalryCd ++;
        buildData.timerHandler();
        worldCityData.timerHandler();
    }

    void slowTimerHandler(TimerVO value)
    {
        armyData = App.ins.dataMgr.armyData;
        buildData = App.ins.dataMgr.buildData;
        resData = App.ins.dataMgr.resData;
        addFood();
        addWood();
        addIcon();
        addPeople();
        addCoin();
        saveTime ++;
        // saveTime must exceed 30, so the save runs on the 31st slow tick and the counter then
        // restarts.
        if(saveTime>30){
            saveTime = 0;
            App.ins.dataMgr.saveData();
        }
    }

    private void addCoin()
    {
        // Integer division applies here: 25 house workers add 2 coin.
        resData.coin += buildData.houseBuildingVo.worker/10;
    }
    /// <summary>
    /// Growth is at most 2 per tick and at most the house's free space. Example: free space 1 adds
    /// 1 worker, and free space 0 adds 0.
    /// </summary>
    private void addPeople()
    {
        int free = buildData.houseBuildingVo.getFreeSpace();
        if(free<0)return ;
        int growth = 2;
        growth = Mathf.Min(growth,free);
        buildData.houseBuildingVo.worker += growth;
    }

    private void addFood()
    {
        resData.addRes(ResName.FOOD,buildData.farmBuildingVo.getProduce());
    }

    private void addWood()
    {
        resData.addRes(ResName.WOOD,buildData.woodBuildingVo.getProduce());
    }

    /// <summary>
    /// This adds iron from the iron building's output.
    /// </summary>
    private void addIcon()
    {
        resData.addRes(ResName.IRON,buildData.ironBuildingVo.getProduce());
    }
}
