/// <summary>
/// Button that shows an area's name and, on click, sends OPEN_AREA with the area id; it does
/// nothing until updateUI supplies an AreaDicVo.
/// </summary>
public class CityBtnRender:CContainer
{
  public FairyGUI.GButton btnCity;
  private AreaDicVo dicVo;

  public CityBtnRender()
  {
  }

  public override void ConstructFromXML(FairyGUI.Utils.XML xml)
  {
    base.ConstructFromXML(xml);

    btnCity.onClick.Add(openCity);
  }

  private void openCity(FairyGUI.EventContext context)
  {
    if(dicVo==null)
    {
      return;
    }

    if(context.sender== btnCity)
    {
      sendNotice(NoticeEvent.OPEN_AREA, dicVo.id);
    }
  }

  public void updateUI(AreaDicVo value)
  {
    dicVo = value;
    btnCity.text = value.name;
  }
}
