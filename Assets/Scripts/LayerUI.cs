/*
 * Once built from resources, copies its five layer components into static Common fields so other
 * code can reach the scene, UI, fight, alert and top layers.
 */
using FairyGUI;



public class LayerUI : CModule
{
    public GComponent sceneLayer;
    public GComponent uiLayer;
    public GComponent fightLayer;
    public GComponent alertLayer;
    public GComponent topLayer;

	public LayerUI()
	{

	}
    public override void ConstructFromResource()
    {
        base.ConstructFromResource();

        Common.sceneLayer = sceneLayer;
        Common.uiLayer = uiLayer;
        Common.fightLayer = fightLayer;
        Common.alertLayer = alertLayer;
        Common.topLayer = topLayer;
    }
}
