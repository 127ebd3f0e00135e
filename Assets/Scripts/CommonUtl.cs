/*
 * Helpers for ground-plane distance and clock-style time text.
 */
using UnityEngine;
using Newtonsoft.Json;

public class CommonUtl
{
    public CommonUtl()
    {

    }
    public float distanceV2(Vector3 point1, Vector3 point2)
    {
        // Drops y, so a point directly above another is 0 away.
        return Vector2.Distance(new Vector2(point1.x, point1.z), new Vector2(point2.x, point2.z));
    }

    //通过传入的timer 转出 小时：分：秒  字符串
    public string getTimeStr(float timer)
    {
        // 3725 gives 01:02:05; hours wrap at 24, so 90000 seconds shows 01:00:00.
        string hourStr = ((int)(timer / 3600 % 24)).ToString();
        string minuteStr = ((int)(timer % 3600 / 60)).ToString();
        string secondStr = ((int)(timer % 60)).ToString();
        if (hourStr.Length == 1)
        {
            hourStr = "0" + hourStr;
        }
        if (minuteStr.Length == 1)
        {
            minuteStr = "0" + minuteStr;
        }
        if (secondStr.Length == 1)
        {
            secondStr = "0" + secondStr;
        }
        return hourStr + ":" + minuteStr + ":" + secondStr;

    }


}
