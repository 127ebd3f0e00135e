/*
 * Thin wrapper on UnityEngine.Random.Range: the int form excludes end, and the float form includes
 * it.
 */
using UnityEngine;

public class RandomUtl : MonoBehaviour
{
	public RandomUtl()
    {

    }

    public float getFloat(float start, float end)
    {
        return Random.Range(start, end);
    }
    public int getInt(int start, int end)
    {
        return Random.Range(start, end);
    }
}
