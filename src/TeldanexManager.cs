/*
 * Gives the game one entry point to three helpers: online parameters, the promoted-game list and
 * server time. Awake records this component as the static instance and adds the three helper
 * components to the same GameObject. Every public method forwards to one of those helpers.
 * Instance is null until Awake has run, and if more than one copy wakes, the last one is kept.
 */
using System.Collections.Generic;
using UnityEngine;
using BestHTTP;
using LitJson;
using System;
using System.Security.Cryptography;
using UnityEngine.Networking;

public class TeldanexManager : MonoBehaviour
{
    public const int SWITCH_ON = 1;
    public const int SWITCH_OFF = 0;

    static TeldanexManager _instance;
    TeldanexOLParameter _olparameter;
    TeldanexBoxList boxList;
    TeldanexServiceTime timeMgr;

    public static TeldanexManager Instance
    {
        get { return _instance; }
    }

    void Awake()
    {
        _instance = this;
        _olparameter = this.gameObject.AddComponent<TeldanexOLParameter>();
        boxList = this.gameObject.AddComponent<TeldanexBoxList>();
        // Adding TeldanexServiceTime starts the time sync from its own Awake.
        timeMgr = this.gameObject.AddComponent<TeldanexServiceTime>();
    }

    #region 系统时间
    //当前服务器时间
    public DateTime GetServiceTime()
    {
        return timeMgr.GetServiceTime();
    }

    //是否同步时间
    public bool IsSycnServiceTime()
    {
        return timeMgr.IsSyncTime();
    }

    //获取昨日时间
    public DateTime GetYesterdayTime()
    {
        return timeMgr.GetYesterdayTime(); ;
    }

    #endregion

    #region ol parameter

    public void RequestParameter(Action<int, string> callBack)
    {
        // The callback is passed to TeldanexOLParameter unchanged.
        _olparameter.GetOlParameter(callBack);
    }

    public int GetParameter(string key)
    {
        return _olparameter.GetIntParameter(key);
    }

    public string GetStringParameter(string key)
    {
        return _olparameter.GetStringParameter(key);
    }

    public bool IsOLParamSucceed()
    {
        // VivoLoopAdUtils polls this before it reads its loop-ad parameters.
        return _olparameter.isOlSucceed;
    }

    #endregion 

    #region 更多游戏
    public void GetTeldanexGameBox(Action<int> callback)
    {
        boxList.Connect(callback);
    }

    /// <summary>
    /// Valid only after GetTeldanexGameBox has reported 1.
    /// </summary>
    public List<TeldanexBoxList.TeldanexBoxListData> GetMoreGameList()
    {
        return boxList.GetMoreGameListData();
    }

    public void OnJumpAppstore(string jumpUrl)
    {
        // Reports the followed link; the server's reply is only logged.
        boxList.SendJumpAppstoreMessage(jumpUrl);
    }

    #endregion
}
