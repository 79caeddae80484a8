using System;
using UnityEngine;

/// <summary>
/// The online parameters of the channel, as the SDK holds them. Once they are in, the screens
/// that follow an online switch hear of it through REFRESH_OL_PARAM.
/// </summary>
public class TeldanexOLParameter : MonoBehaviour
{
    public bool isOlSucceed = false;

    void Start()
    {
        GetOlParameter(delegate (int type, string desc) { });
    }

    public void GetOlParameter(Action<int, string> callBack)
    {
        isOlSucceed = true;
        NotificationCenter.DefaultCenter().PostNotification("REFRESH_OL_PARAM");
        callBack(1, null);
    }

    public int GetIntParameter(string key)
    {
        return BXSDK.GetOLIntParameter(key);
    }

    public string GetStringParameter(string key)
    {
        return BXSDK.GetOLStrParameter(key);
    }
}
