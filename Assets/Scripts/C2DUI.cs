/*
 * Creates a world-space FairyGUI "TitleBar" panel for one avatar and keeps it floating above that
 * avatar. The constructor builds the panel and fills it right away, then registers a repeating
 * timer that moves the bar each tick. updateState and updateHitUI pass the owning CAvatarMgr to
 * the TitleBar. clear must be called to unregister the timer.
 */
using UnityEngine;
using FairyGUI;

public class C2DUI
{
    private UIPanel uiPanel;
	private TitleBar titleBar;
	private Transform hpBarTransform;
	private CAvatarMgr avatarMgr;

	public C2DUI(CAvatarMgr avatarMgr)
	{
        this.avatarMgr = avatarMgr;
		createHpbar();
	}

	void createHpbar()
	{
		uiPanel = avatarMgr.gameObject.AddComponent<UIPanel>();
		uiPanel.packageName = "ComRender";
		uiPanel.componentName = "TitleBar";
        uiPanel.container.renderMode = RenderMode.WorldSpace;
		uiPanel.SetSortingOrder(1,true);
		uiPanel.CreateUI();
		titleBar = uiPanel.ui as TitleBar;

		// Find needs the child "TitleBar" that CreateUI has just made. After re-parenting to the
		// avatar's parent, the bar no longer follows the avatar, which is why the timer sets its
		// position.
		hpBarTransform = avatarMgr.selfTransform.Find("TitleBar").transform;
		hpBarTransform.SetParent(avatarMgr.selfTransform.parent);
		hpBarTransform.localScale = new Vector3(0.02f,0.02f,0.02f);
		hpBarTransform.localEulerAngles = new Vector3(45,0,0);
		updateState();
        // The handler stays registered until clear calls unRegist with this same delegate.
        App.ins.utlMgr.timerUtl.regist(SysDef.TIMER_GAP, -1, timerHandler, false);
	}

	void timerHandler(TimerVO value)
	{
		// Offsets are in world units from the avatar. A gate also gets a larger scale, 0.05
		// instead of 0.02, so a gate at (10,0,0) puts its bar at (8,9,1).
		if (hpBarTransform != null)
		{
			if (avatarMgr.cAvatarData.armyType == ArmyType.TOWER)
			{
				hpBarTransform.position = avatarMgr.selfTransform.position + new Vector3(-0.8f, 4.8f, 1);
			}else if(avatarMgr.cAvatarData.armyType == ArmyType.CAVALRY){
				hpBarTransform.position = avatarMgr.selfTransform.position + new Vector3(-0.8f, 3.1f, 1);
			}else if(avatarMgr.cAvatarData.armyType == ArmyType.GATE){	
				hpBarTransform.localScale = new Vector3(0.05f, 0.05f, 0.05f);
				hpBarTransform.position = avatarMgr.selfTransform.position + new Vector3(-2f, 9, 1);
			}else{
                hpBarTransform.position = avatarMgr.selfTransform.position + new Vector3(-0.8f, 2.6f, 1);
			}
		}

	}

	public void updateHitUI()
	{
		titleBar.updateHitUI(avatarMgr);
	}

	public void updateState()
	{
		titleBar.updateUI(avatarMgr);
	}

    public void hideTitleBar()
    {
        titleBar.visible = false;
    }

	public void clear()
	{
        App.ins.utlMgr.timerUtl.unRegist(timerHandler);
	}
}
