/*
 * Button subclass that adds no behaviour to GButton; its ConstructFromXML just calls the base.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

public class ImgButton:GButton
{
	public ImgButton()
	{
		
	}

	public override void ConstructFromXML(XML xml)
	{
		base.ConstructFromXML(xml);
	}
}
