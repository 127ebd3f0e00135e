/*
 * Holds no fields and no methods beyond an empty constructor.
 */
using UnityEngine;

public class FormationUtl{

	public FormationUtl(){
	}
}
