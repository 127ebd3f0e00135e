/*
 * Base MonoBehaviour that joins the notice system. Awake caches the transform and game object,
 * Start registers the names from hasListener with NoticeMgr, and OnDestroy removes them.
 * Subclasses override hasListener and callListener to receive notices.
 */
using UnityEngine;

public class MonoSprite : MonoBehaviour, INotice
{
    protected bool isInited;
    public Transform selfTransform;
    public GameObject selfGo;
    public MonoSprite() { }

    public virtual void Awake()
    {
        selfTransform = this.transform;
        selfGo = this.gameObject;
    }

    public virtual void Start()
    {

        isInited = true;
        // hasListener is called again on removal, so it should return the same names each time or
        // some registrations stay behind.
        NoticeMgr.instance.registListener(this, hasListener());
    }

    public virtual string[] hasListener() { return new string[] { }; }

    public virtual void callListener(string noticeName, object[] args = null) { }

    void Update()
    {
       
    }



    public virtual void OnDestroy()
    {
      
        NoticeMgr.instance.removeListener(this, hasListener());
    }
}
