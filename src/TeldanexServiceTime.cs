/*
 * Keeps a server clock for the game. Awake requests the server time once; the reply must be a
 * plain integer of milliseconds since 1970. That value is stored with the device time at which it
 * arrived. GetServiceTime then adds the device time elapsed since that moment, and uses the device
 * clock while no value is stored. GetService builds the signed request: the request table as JSON,
 * Base64-encoded and sent with an MD5 of the encoded text plus the key.
 */
using System.Collections;
using UnityEngine;
using BestHTTP;
using LitJson;
using System;
public class TeldanexServiceTime : MonoBehaviour
{
    long time;
    // The device clock at the sync, so the server time moves on from there.
    DateTime syncAt;
    bool _IsSycnTime = false;
    void Awake()
    {
        SyncTime();
    }

    void SyncTime()
    {
        // Runs on success and failure alike. A failed request passes 0, which leaves
        // GetServiceTime on the device clock, yet IsSyncTime reports true because a reply came
        // back.
        TeldanexServiceTime.SyncTime(delegate (int type, long t)
        {
            time = t;
            syncAt = DateTime.Now;
            _IsSycnTime = true;
        });
    }

    //同步时间
    public static void SyncTime(Action<int, long> action)
    {
        Hashtable requestData = new Hashtable();
        GetService("https://sdk.example/user/servertime", "", "YOUR_SIGN_KEY", requestData, delegate (int type, string desc, long t)
        {
            action(type, t);
        });
    }

    //当前服务器时间
    public DateTime GetServiceTime()
    {
        // 0 means no reply yet or a failed sync; else the server time at the sync plus the time since.
        if (time != 0)
            return GetTime(time) + (DateTime.Now - syncAt);
        return System.DateTime.Now;
    }

    //是否同步时间
    public bool IsSyncTime()
    {
        return _IsSycnTime;
    }

    //转换时间
    static DateTime GetTime(long timeStamp)
    {
        // Ticks are 100 ns, so milliseconds are multiplied by 10000 and added to the epoch in
        // local time. Example: 86,400,000 ms is 864,000,000,000 ticks, one day, so the result is
        // the local epoch plus one day.
        DateTime dtStart = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
        long lTime = timeStamp * 10000;
        TimeSpan toNow = new TimeSpan(lTime);
        return dtStart.Add(toNow);
    }

    //获取昨日时间
    public DateTime GetYesterdayTime()
    {
        // Follows the same rule as GetServiceTime: server-based time after a nonzero reply, device
        // time otherwise.
        if (time != 0)
            return GetServiceTime().AddDays(-1);
        return System.DateTime.Now.AddDays(-1);
    }

    public static void GetService(string servicePath, string serviceName, string md5Key, Hashtable requestData, Action<int, string, long> callBack)
    {
        // Joins path and name with no separator; with an empty name the path is used unchanged.
        GetService(servicePath + serviceName, md5Key, requestData, callBack);


    }

    static void GetService(string servicePath, string md5Key, Hashtable requestData, Action<int, string, long> callBack)
    {
        OnRequestFinishedDelegate responseCallback = delegate (HTTPRequest request, HTTPResponse response)
        {
            long _decode;
            if (request == null || response == null)
            {
                string log = "失败，无法连接服务器!";
                BXSDKLogUtil.DebugForceLog(log);
                callBack(0, log, 0);
            }
            else if (request.Exception != null || response.DataAsText.Equals(""))
            {
                string log = "失败，服务器无响应!";
                BXSDKLogUtil.DebugForceLog(log);
                callBack(0, log, 0);
            }
            else
            {
                try
                {
                    // Any body that is not a plain integer, such as JSON, fails here and reports 0
                    // with the body logged.
                    _decode = long.Parse(response.DataAsText);
                }
                catch (Exception e)
                {
                    string log = "失败，解码错误!";
                    BXSDKLogUtil.DebugForceLog(log + ":" + response.DataAsText);
                    callBack(0, log, 0);
                    return;
                }
                Debug.Log("decode:" + _decode);
                callBack(1, null, _decode);
            }
        };
        var jsonStr = JsonMapper.ToJson(requestData);
        BXSDKLogUtil.DebugLog("request:" + jsonStr);
        var content = BXBase64Util.Base64Encode(jsonStr);
        // The signature covers the Base64 text plus the key, the same scheme as the requests in
        // TeldanexBoxList.
        var sign = BXMD5Util.GetMD5(content + md5Key);

        System.Collections.Hashtable data = new System.Collections.Hashtable();
        data.Add("content", content);
        data.Add("sign", sign);

        BXHttpUtils.getInstance().UrlGet(servicePath, data,
            responseCallback
        );
    }
}
