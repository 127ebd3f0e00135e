/*
 * Switches between two child cameras when the fight manager raises "changeView", and keeps the
 * second camera trailing the "Model" child. Start finds the children and binds the event, and
 * OnDestroy unbinds it.
 */
using UnityEngine;

public class CameraControl : MonoSprite
{
	public Camera camer1, camer2;
	public Transform bodyTransform;
    public Vector3 startPos;
	FightMgr fightMgr;

	bool isShowCamer1 = true;

    public CameraControl()
    {

    }

    void Awake()
    {
        
    }

	public override void Start()
	{
		base.Start();
		if (!App.ins.inited) return;
		camer1 = selfTransform.Find("HumanCamera1").GetComponent<Camera>();
		camer2 = selfTransform.Find("HumanCamera2").GetComponent<Camera>();
		// The starting local offset is kept so it can be swung around the vertical axis every
		// physics step.
		startPos = camer2.transform.localPosition;
		bodyTransform = selfTransform.Find("Model").transform;
		fightMgr = App.ins.dataMgr.fightMgr;

		fightMgr.bind("changeView", changeViewHandler);
		showCamer();
	}

	void showCamer()
	{
		camer1.enabled = isShowCamer1;
		camer2.enabled = !isShowCamer1;
	}

    private void  FixedUpdate()
    {

        // The yaw is read before the rotation is blended, so the offset follows the previous
        // step's heading.
        Vector3 angles = camer2.transform.eulerAngles;
        // Each physics step turns the follow camera 60% of the way toward the model's rotation,
        // the short way round.
        camer2.transform.rotation = Quaternion.Lerp(camer2.transform.rotation, bodyTransform.rotation, 0.6f);
        camer2.transform.localPosition = Quaternion.AngleAxis(angles.y, Vector3.up) * startPos;

    }

	private void changeViewHandler(object value)
	{
		isShowCamer1 = !isShowCamer1;
		showCamer();
	}

	public override void OnDestroy()
	{
		base.OnDestroy();
		if(fightMgr!=null){
			fightMgr.unBind("changeView", changeViewHandler);
		}
	}

}
