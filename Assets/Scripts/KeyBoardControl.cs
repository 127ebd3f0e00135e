using UnityEngine;

//键盘控制类
public class KeyBoardControl : MonoSprite
{
    private KeyData keyData;

    public KeyBoardControl()
    {

    }

    public override void Start()
    {
        base.Start();
        // If App is not ready when Start runs, keyData stays null and Escape is ignored.
        if (!App.ins.inited)
        {
            return;
        }
        keyData = App.ins.dataMgr.keyData;

    }

    void Update()
    {
        // GetKey is true on every frame the key is held, so keyDown is written again each frame.
        if (Input.GetKey(KeyCode.Escape) && keyData != null)
        {
            keyData.keyDown = KeyCode.Escape;
        }
    }
}
