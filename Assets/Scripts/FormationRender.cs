/*
 * One formation row maps its list index to a formation type and shows that type's description. On
 * click it sends FORMATION_GENERAL_CHANGE carrying the type, which GeneralWindow handles.
 */
using FairyGUI;
using DG.Tweening;

public class FormationRender : CContainer
{
    public GButton btnChange;
    public GTextField txtFormation;

    private string formationType = string.Empty;

    public FormationRender()
    {

    }

    public void updateUI(int index)
    {
        // An index other than 0, 1 or 2 leaves formationType unchanged, which is the empty string
        // on a new row.
        if (index == 0)
        {
            formationType = FormationType.BLOCK;
        }
        else if (index == 1)
        {
            formationType = FormationType.ARROW;
        }
        else if (index == 2)
        {
            formationType = FormationType.SHIELD;
        }


        txtFormation.text = FormationPosition.getFormationDes(formationType);

        btnChange.onClick.Add(clickHandler);
    }

    private void clickHandler()
    {
        sendNotice("FORMATION_GENERAL_CHANGE", new object[] { formationType });
    }

    public override void reset()
    {
        base.reset();
        btnChange.onClick.Remove(clickHandler);
    }
}
