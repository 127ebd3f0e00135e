/*
 * Destroys its object once the fixed time since Start exceeds delayTimer, checked on each physics
 * step.
 */
using UnityEngine;

public class DestroyUtl : MonoBehaviour
{
    private float birthTime;
    public float delayTimer = 5;
    void Start()
    {
        birthTime = Time.fixedTime;
    }
    void FixedUpdate()
    {
        if (Time.fixedTime - birthTime > delayTimer)
        {
            Destroy(gameObject);
        }

    }
}
