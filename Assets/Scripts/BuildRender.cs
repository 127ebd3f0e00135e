/*
 * Drives a FairyGUI panel for one building type, chosen in updateUI by index: house, farm, wood,
 * iron or produce. updateByType hides the worker controls, fills the texts through the matching
 * show method, then recomputes limits through timerHandler. timerHandler also runs on a 0.2 s
 * timer to refresh free space and people counts. The slider assigns workers up to maxPeople; the
 * confirm button writes that count into BuildData and sends BUILD_CHANGE, which any panel
 * listening for it answers by redrawing. Level changes arrive through the bound buildLvChange
 * event.
 */
using FairyGUI;
using System.Collections.Generic;

public class BuildRender:CContainer
{
  public GTextField txtFree;
  public GTextField txtPeople;
  public GTextField txtLv;
  public GTextField txtName;
  public GTextField txtCost;
  public GButton btnBuild;
  public GButton btnSure;
  public GButton btnMin;
  public GButton btnMax;
  public GSlider slider;
  /// <summary>
  /// Building key; null until updateUI. With an unknown key no show method runs, and maxPeople
  /// keeps its last value.
  /// </summary>
  private string type;
  public GTextField txtDes;
  /// <summary>
  /// Workers now assigned to the shown building.
  /// </summary>
  private int curPeople;
  /// <summary>
  /// Upper limit for the slider: capacity, or current workers plus free people, whichever is
  /// smaller.
  /// </summary>
  private int maxPeople;
  /// <summary>
  /// Capacity, which is building level times 10.
  /// </summary>
  private int maxBuildNum;

  private ResData resData;
  private BuildData buildData;

  public BuildRender()
  {
    
  }

  public override void ConstructFromXML(FairyGUI.Utils.XML xml)
  {
    base.ConstructFromXML(xml);
    buildData = App.ins.dataMgr.buildData;
    resData = App.ins.dataMgr.resData;

    buildData.bind("buildLvChange", buildLvChange, false);

    slider.onChanged.Add(sliderChange);
    btnSure.onClick.Add(changePeopleHandler);
    btnBuild.onClick.Add(buildHandler);
    btnMin.onClick.Add(minHandler);
    btnMax.onClick.Add(maxHandler);

    // Timer with count -1; it is removed in Dispose.
    App.ins.utlMgr.timerUtl.regist(0.2f, -1, timerHandler, false);
  }

  public override string[] hasListener()
  {
    return new string[] { "BUILD_CHANGE" };
  }

  public override void callListener(string noticeName, object[] args)
  {
    if (noticeName == "BUILD_CHANGE")
    {
      updateByType();
    }
  }

  public void updateUI(int index)
  {
    switch (index)
    {
      case 0:
        type = "HOUSE";
        break;
      case 1:
        type = "FARM";
        break;
      case 2:
        type = "WOOD";
        break;
      case 3:
        type = "IRON";
        break;
      case 4:
        type = "PRODUCE";
        break;
    }

    updateByType();
  }

  private void updateByType()
  {
    // Resets the controls; only the worker buildings make them visible again.
    btnMax.visible = btnMin.visible = slider.visible = false;
    btnSure.visible = false;

    if (type == "HOUSE")
    {
      showHouse();
    }
    else if (type == "FARM")
    {
      showFarm();
    }
    else if (type == "WOOD")
    {
      showWood();
    }
    else if (type == "IRON")
    {
      showIron();
    }
    else if (type == "PRODUCE")
    {
      showProduce();
    }

    timerHandler();
  }

  private void timerHandler(TimerVO value = null)
  {
    //计算可以用的人
    if (type == "FARM")
    {
      // Example: capacity 20, curPeople 15. With 3 free, 3 > 5 is false, so the result is 18; with
      // 8 free it is 20. HOUSE leaves maxPeople as it was.
      maxPeople = buildData.freePeople > (maxBuildNum - curPeople) ? maxBuildNum : (curPeople + buildData.freePeople);
    }
    else if (type == "WOOD")
    {
      maxPeople = buildData.freePeople > (maxBuildNum - curPeople) ? maxBuildNum : (curPeople + buildData.freePeople);
    }
    else if (type == "IRON")
    {
      maxPeople = buildData.freePeople > (maxBuildNum - curPeople) ? maxBuildNum : (curPeople + buildData.freePeople);
    }
    else if (type == "PRODUCE")
    {
      maxPeople = buildData.freePeople > (maxBuildNum - curPeople) ? maxBuildNum : (curPeople + buildData.freePeople);
    }

    txtFree.text = App.ins.language.getL("farm_0002", resData.space);
    txtPeople.text = App.ins.language.getL("farm_0003", buildData.freePeople, buildData.totalPeople);
  }

  private void sliderChange()
  {
    // slider.max is the capacity, so this clamp keeps the slider within the free workers as well.
    if (slider.value > maxPeople)
    {
      slider.value = maxPeople;
    }

    btnSure.visible = true;
  }

  private void changePeopleHandler(EventContext context)
  {
    // Rounds the slider's double value to a whole number of workers.
    int changeNum = System.Convert.ToInt16(slider.value);
    if (type == "FARM")
    {
      buildData.farmPeople = changeNum;
    }
    if (type == "WOOD")
    {
      buildData.woodPeople = changeNum;
    }
    if (type == "IRON")
    {
      buildData.ironPeople = changeNum;
    }
    if (type == "PRODUCE")
    {
      buildData.producePeople = changeNum;
    }

    updateByType();
    // Lets other panels redraw with the new free-people count.
    sendNotice("BUILD_CHANGE");

  }

  private void minHandler()
  {
    slider.value = 0;
    sliderChange();
  }

  private void maxHandler()
  {
    slider.value = maxPeople;
    sliderChange();
  }


  private void buildHandler(EventContext context)
  {
    // Asks BuildData to build one level of the current type.
    buildData.build(type, 1);
  }

  private void buildLvChange(object value)
  {
    updateByType();
  }

  private void showHouse()
  {
    txtLv.text = "Lv." + buildData.houseBuildLv;
    txtName.text = App.ins.language.getL("house_0001");
    txtDes.text = App.ins.language.getL("house_0002");
    // Cost shown is level times 10.
    txtCost.text = App.ins.language.getL("house_0003", buildData.houseBuildLv * 10);
  }

  private void showFarm()
  {
    txtLv.text = "Lv." + buildData.farmBuildLv;
    txtName.text = App.ins.language.getL("farm_0001");
    txtDes.text = App.ins.language.getL("farm_0004");

    btnMax.visible = btnMin.visible = slider.visible = true;
    curPeople = buildData.farmPeople;
    // Example: level 2 gives a capacity of 20 workers.
    maxBuildNum = buildData.farmBuildLv * 10;
    slider.value = curPeople;
    slider.max = maxBuildNum;
    txtCost.text = App.ins.language.getL("house_0003", buildData.farmBuildLv * 10);
  }

  private void showWood()
  {
    txtLv.text = "Lv." + buildData.woodBuildLv;
    txtName.text = App.ins.language.getL("wood_0001");
    txtDes.text = App.ins.language.getL("wood_0002");

    btnMax.visible = btnMin.visible = slider.visible = true;
    curPeople = buildData.woodPeople;
    maxBuildNum = buildData.woodBuildLv * 10;
    slider.value = curPeople;
    slider.max = maxBuildNum;
    txtCost.text = App.ins.language.getL("house_0003", buildData.woodBuildLv * 10);
  }

  private void showIron()
  {
    txtLv.text = "Lv." + buildData.ironBuildLv;
    txtName.text = App.ins.language.getL("iron_0001");
    txtDes.text = App.ins.language.getL("iron_0002");

    btnMax.visible = btnMin.visible = slider.visible = true;
    curPeople = buildData.ironPeople;
    maxBuildNum = buildData.ironBuildLv * 10;
    slider.value = curPeople;
    slider.max = maxBuildNum;
    txtCost.text = App.ins.language.getL("house_0003", buildData.ironBuildLv * 10);
  }

  private void showProduce()
  {
    txtLv.text = "Lv." + buildData.produceBuildLv;
    txtName.text = App.ins.language.getL("produce_0001");
    txtDes.text = App.ins.language.getL("produce_0002");

    // timerHandler sets this text again right after, through updateByType.
    txtFree.text = App.ins.language.getL("farm_0002", resData.space);


    btnMax.visible = btnMin.visible = slider.visible = true;
    curPeople = buildData.producePeople;
    maxBuildNum = buildData.produceBuildLv * 10;
    slider.value = curPeople;
    slider.max = maxBuildNum;
    txtCost.text = App.ins.language.getL("house_0003", buildData.produceBuildLv * 10);
  }

  public override void Dispose()
  {
    base.Dispose();
    slider.onChanged.Remove(sliderChange);
    btnSure.onClick.Remove(changePeopleHandler);
    btnBuild.onClick.Remove(buildHandler);
    buildData.unBind("buildLvChange", buildLvChange);
    App.ins.utlMgr.timerUtl.unRegist(timerHandler);
  }
}
