/**
 * 阵型坐标数据
*/
using UnityEngine;

/// <summary>
/// Static slot tables for three formations. Each has nine cells on the x-z plane with y always 0,
/// indexed by slot 0–8, plus an ordering list and a text diagram.
/// </summary>
public class FormationPosition
{
	//3个阵型
    public static Vector3[] BLOCK = {
        new Vector3(0,0,1),new Vector3(1,0,1),new Vector3(2,0,1),
        new Vector3(0,0,0),new Vector3(1,0,0),new Vector3(2,0,0),
        new Vector3(0,0,-1),new Vector3(1,0,-1),new Vector3(2,0,-1)};
    
    /// <summary>
    /// Each POS_LIST names every slot index 0–8 exactly once.
    /// </summary>
    public static int[] BLOCK_POS_LIST = { 3, 0, 6, 1, 7, 4, 2, 8, 5 };

	/// <summary>
	/// ARROW narrows from five cells at x 0 to a single cell at x 2.
	/// </summary>
	public static Vector3[] ARROW = {
        new Vector3(0,0,2),
        new Vector3(0,0,1),new Vector3(1,0,1),
        new Vector3(0,0,0),new Vector3(1,0,0),new Vector3(2,0,0),
        new Vector3(0,0,-1),new Vector3(1,0,-1),
        new Vector3(0,0,-2)};
	
    public static int[] ARROW_POS_LIST = { 3, 1, 6, 2, 7, 0, 8, 4, 5 };

	/// <summary>
	/// SHIELD is two columns at x 0 and 1, with the middle row holding only slot 4, at the origin.
	/// </summary>
	public static Vector3[] SHIELD = {new Vector3(0,0,2), new Vector3(1,0,2),
        new Vector3(0,0,1),new Vector3(1,0,1),
        new Vector3(0,0,0),
        new Vector3(0,0,-1),new Vector3(1,0,-1),
        new Vector3(0,0,-2),new Vector3(1,0,-2)};

    public static int[] SHIELD_POS_LIST = { 4, 2, 5, 0, 7, 3, 6, 1, 8 };

	
	public FormationPosition()
	{
	}

    /// <summary>
    /// Unknown types give an empty string.
    /// </summary>
    public static string getFormationDes(string formationType)
    {
        if (formationType == FormationType.BLOCK)
        {
            return "     \n2 4 7\n1 6 9\n3 5 8\n     \n";
        }
        else if (formationType == FormationType.ARROW)
        {
            return "6    \n2 4  \n1 8 9\n3 5  \n7    \n";
        }
        else if (formationType == FormationType.SHIELD)
        {
            return "4 8\n2 6\n1  \n3 7\n5 9\n";
        }
        return string.Empty;
    }

    /// <summary>
    /// Unknown types fall back to the BLOCK order.
    /// </summary>
    public static int[] getPosList(string formationType)
    {
        if (formationType == FormationType.BLOCK)
        {
            return BLOCK_POS_LIST;
        }
        else if (formationType == FormationType.ARROW)
        {
            return ARROW_POS_LIST;
        }
        else if (formationType == FormationType.SHIELD)
        {
            return SHIELD_POS_LIST;
        }
        return BLOCK_POS_LIST;
    }

    public static Vector3 getPosition(string formationType, int position, string formationForward = FormationForward.LEFT)
    {
        Vector3[] fp = null;
        if (formationType == FormationType.BLOCK) {
            fp = BLOCK;
        }
        else if (formationType == FormationType.ARROW) {
            fp = ARROW;
        }
        else if (formationType == FormationType.SHIELD) {
            fp = SHIELD;
        }
        // There is no fallback here: an unknown type leaves fp null and indexing throws, as does a
        // position outside 0–8.
        Vector3 returnData = fp [position];
        // LEFT mirrors the cell through the origin, so ARROW slot 0 at (0,0,2) becomes (0,0,-2).
        if (formationForward == FormationForward.LEFT) {
            returnData *= -1;
        }
        return returnData;
    }
}
