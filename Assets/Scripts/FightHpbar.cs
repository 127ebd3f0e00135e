/// <summary>
/// Fight status bar: updateState shows two state codes as text, and updateHp shows the name and
/// fills the bar from hp against maxHp, always with the BuBing icon from Res_Pic.
/// </summary>
public class FightHpbar : CContainer
{
  public FairyGUI.GLoader iconImg;
  public FairyGUI.GTextField txtName;
  public FairyGUI.GTextField txtState;
  public FairyGUI.GTextField txtState2;
  public FairyGUI.GProgressBar barHp;

  public FightHpbar()
  {
  }

  public override void ConstructFromXML(FairyGUI.Utils.XML xml)
  {
    base.ConstructFromXML(xml);
  }

  public void updateState(int state,int state2)
  {
    txtState.text = state.ToString();
    txtState2.text = state2.ToString();
  }

  public void updateHp(AvatarVo avatarVo)
  {
    iconImg.url = FairyGUI.UIPackage.GetItemURL("Res_Pic", "BuBing");
    txtName.text = avatarVo.name;
    barHp.value = avatarVo.hp;
    barHp.max = avatarVo.maxHp;
  }
}
