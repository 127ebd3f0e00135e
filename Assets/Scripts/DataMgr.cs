/*
 * Owns every game-data object and handles creating, saving and loading them. newData replaces all
 * of them with fresh instances. deletAllData and loadData both call it and then start the new
 * TimerData. deletAllData first stops the old TimerData's handlers, and loadData overwrites fields
 * with deserialized objects. Each saved type maps to one text file named after the type, and that
 * file is JSON-deserialized back into the field of the same name.
 */
using UnityEngine;
using System.IO;
using Newtonsoft.Json;
using System;

public class DataMgr {

    public PlayerData playerData;
    public BagData bagData;
    public BuildData buildData;
    public ArmyData armyData;
    public TechData techData;
    public OfficeData officeData;
    public JoyStickData joyStickData;
    public SystemData systemData;
    public GeneralData generalData;
    public FormationData formationData;
    public WorldCityData worldCityData;
    public ResData resData;
    public ForgeData forgeData;
    public KeyData keyData;
    public TimerData timerData;
    public FightMgr fightMgr;
    
    public DataMgr()
    {
    }

    /// <summary>
    /// The old timer's handlers are unregistered before newData replaces timerData. Otherwise the
    /// old handlers would keep firing alongside the new timer's.
    /// </summary>
    public void deletAllData()
    {
        if(timerData != null)timerData.stop();
        newData();
        timerData.start();
        saveData();
    }

    private void newData()
    {
        resData = new ResData();
        playerData = new PlayerData();
        bagData = new BagData();
        buildData = new BuildData();
        armyData = new ArmyData();
        techData = new TechData();
        officeData = new OfficeData();
        systemData = new SystemData();
        generalData = new GeneralData();
        formationData = new FormationData();
        worldCityData = new WorldCityData();
        forgeData = new ForgeData();
        keyData = new KeyData();
        fightMgr = new FightMgr();
        timerData = new TimerData();
        joyStickData = new JoyStickData();
    }
 	
    /// <summary>
    /// Only these eleven objects persist. Timer, key, forge, joystick and fight state are recreated
    /// by newData but never saved here.
    /// </summary>
    public void saveData()
    {
        resData.saveData();
        playerData.saveData();
        bagData.saveData();
        buildData.saveData();
        armyData.saveData();
        techData.saveData();
        officeData.saveData();
        systemData.saveData();
        generalData.saveData();
        formationData.saveData();
        worldCityData.saveData();
    }

    /// <summary>
    /// The string argument is ignored. The method returns a new instance from T's public
    /// parameterless constructor, and Activator throws if T has none.
    /// </summary>
    public static T test<T>(string str)
    {
       return Activator.CreateInstance<T>();
    }

    /// <summary>
    /// Loading starts from fresh defaults and the running timer. Any type whose file is missing or
    /// fails to parse keeps that default instance.
    /// </summary>
    public void loadData()
    {
        newData();
        timerData.start();

        // For each type, the "{0}" in this template is replaced with its name, as in
        // ".../BuildData.txt".
        string path = Common.saveDataPath+"/{0}.txt";

        Type[] dataTypes = new Type[]{typeof(WorldCityData),
                                        typeof(PlayerData),
                                        typeof(BagData),
                                        typeof(BuildData),
                                        typeof(ArmyData),
                                        typeof(TechData),
                                        typeof(OfficeData),
                                        typeof(ResData),
                                        typeof(SystemData),
                                        typeof(GeneralData),
                                        typeof(FormationData)};

        foreach(Type t in dataTypes){
            string filePath = App.ins.utlMgr.replaceUtl.replace(path,t.Name);
            FileInfo fileInfo = new FileInfo(filePath);
            
            if(fileInfo.Exists){
                FileStream fileStream = new FileStream(filePath,FileMode.OpenOrCreate,FileAccess.Read);
                StreamReader reader = new StreamReader(fileStream);
                string str = reader.ReadToEnd();
                try{

                object vo =  JsonConvert.DeserializeObject(str,t);
                // An empty file gives null, and that type keeps its default state.
                if(vo != null){
                string valueName = t.Name;
                // The field name is the type name with its first letter lowercased, for example
                // WorldCityData becomes worldCityData. Adding a persisted type therefore needs a
                // DataMgr field with exactly that name.
                valueName = valueName.Substring(0,1).ToLower()+valueName.Substring(1);
                App.ins.utlMgr.reflexUtil.setValue(this,vo,valueName);
                // recoverData is called through reflection after the object has been stored in its
                // field.
                App.ins.utlMgr.reflexUtil.callFunction(vo,"recoverData",null);
                }

                }catch{
                    App.ins.trace("RecoverDataError: "+filePath);
                    
                }
                reader.Close();
                reader.Dispose();
                fileStream.Close();
            }
        }
    }
}
