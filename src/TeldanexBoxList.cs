/*
 * Talks to the advert server for the promoted-game list. Both request types serialize their own
 * public fields to JSON, Base64-encode it and sign it with an MD5 of the encoded text plus the
 * key. They send content and sign as query parameters through BXHttpUtils. Connect stores a
 * callback and fetches the list; OnRequestFinished decodes the Base64 reply, parses it and keeps
 * it in resp, which GetMoreGameListData reads. SendJumpAppstoreMessage reports a followed store
 * link and only logs the reply.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using BestHTTP;
using LitJson;
using System;

/// <summary>
/// Component that fetches the signed list of promoted games and reports store-link follows.
/// TeldanexManager adds it in Awake.
/// </summary>
public class TeldanexBoxList : MonoBehaviour
{
    /// <summary>
    /// Mirrors a date object in the reply; LitJson fills fields by name, so these names must match
    /// the reply's keys.
    /// </summary>
    public class UpdateTime
    {
        public long date;
        public long day;
        public long hours;
        public long month;
        public long nanos;
        public long seconds;
        public long time;
        public long timezoneOffset;
        public long year;
    }

    /// <summary>
    /// One promoted game as it arrives in the reply's icon array.
    /// </summary>
    public class TeldanexBoxListData
    {
        public int id;
        public int appId;
        public string gamename;
        public string iconUrl;
        public string jumpUrl;
        public int isOpen;
        public UpdateTime updateTime;
    }

    public class OpenContext
    {
        public TeldanexBoxListData[] icon;
    }

    private class TeldanexBoxListResp
    {
        public int code;
        public OpenContext adverts;
    }
    //request message
    private class TeldanexBoxListReq
    {
        public string appId;

        /// <summary>
        /// The signature covers the Base64 text, not the raw JSON, so the server must check it
        /// against the content parameter exactly as sent.
        /// </summary>
        public Hashtable GetContent(string key)
        {
            string content = BXBase64Util.Base64Encode(JsonMapper.ToJson(this));
            string sign = BXMD5Util.GetMD5(content + key);
            return new Hashtable()
            {
                 { "content",content },
                {"sign",sign }
            };
        }
    }

    public class AppstoreRequest
    {
        public string appId;
        /// <summary>
        /// The store link is sent only as its MD5 hash, not the link itself.
        /// </summary>
        public string appkey;
        public Hashtable GetContent(string key)
        {
            string content = BXBase64Util.Base64Encode(JsonMapper.ToJson(this));
            string sign = BXMD5Util.GetMD5(content + key);
            return new Hashtable()
            {
                 { "content",content },
                {"sign",sign }
            };
        }
    }
    public const string teldanexUrl = "https://advert.example/advert_wechat/advertios?";
    public const string teldanexKey = "YOUR_SIGN_KEY";

    /// <summary>
    /// Starts with no adverts and is overwritten only by a reply that parsed and carried adverts.
    /// </summary>
    private TeldanexBoxListResp resp = new TeldanexBoxListResp();
    /// <summary>
    /// Only the latest Connect's callback is kept, so an earlier request that finishes later
    /// reports to the newer caller.
    /// </summary>
    Action<int> callback;
    const string sendUrl = "https://advert.example/advert_wechat/statistical?";
    private void Start()
    {
    }
    public void SendJumpAppstoreMessage(string jumpUrl)
    {
        AppstoreRequest req = new AppstoreRequest();
        req.appId = BXChannelManager.Config.gameId;
        req.appkey = BXMD5Util.GetMD5(jumpUrl);
        BXHttpUtils.getInstance().UrlGet(sendUrl, req.GetContent(teldanexKey), (HTTPRequest request, HTTPResponse response) =>
        {
            // Failures get no handling or retry, and the caller is not told of success or failure.
            if (request == null || response == null || request.Exception != null || string.IsNullOrEmpty(response.DataAsText))
            {

            }
            else
            {
                Debug.Log(BXBase64Util.Base64Decode(response.DataAsText));
            }
        });
    }
    //   请求广告数据
    public void Connect(Action<int> callback)
    {
        Debug.Log("==================connect====================");
        TeldanexBoxListReq req = new TeldanexBoxListReq();
        req.appId = BXChannelManager.Config.gameId;
        this.callback = callback;
        // OnRequestFinished runs when BestHTTP finishes and calls the stored callback once on each
        // of its paths.
        BXHttpUtils.getInstance().UrlGet(teldanexUrl, req.GetContent(teldanexKey), OnRequestFinished);
    }

    /// <summary>
    /// Reports 0 when there is no request or response, an exception, an empty body, a body that
    /// does not decode or parse, or a reply without adverts. Reports 1 only after the reply was
    /// decoded and stored.
    /// </summary>
    public void OnRequestFinished(HTTPRequest request, HTTPResponse response)
    {
        if (request == null || response == null)
        {

            callback(0);
        }
        else if (request.Exception != null || string.IsNullOrEmpty(response.DataAsText))
        {
            callback(0);
        }
        else
        {
            TeldanexBoxListResp mResp;
            try
            {
                mResp = LitJson.JsonMapper.ToObject<TeldanexBoxListResp>(BXBase64Util.Base64Decode(response.DataAsText));
            }
            catch (Exception)
            {
                callback(0);
                return;
            }
            // A reply without adverts (a failure code) keeps the last successful one.
            if (mResp.adverts == null)
            {
                callback(0);
                return;
            }
            // resp stays the same object and only its two fields are replaced, so code holding
            // resp sees the new list.
            resp.code = mResp.code;
            resp.adverts = mResp.adverts;
            callback(1);
        }

    }

    /// <summary>
    /// Copies the icon array into a new list, but the entries are the same objects as in resp, so
    /// changing one changes the stored data.
    /// </summary>
    public List<TeldanexBoxListData> GetMoreGameListData()
    {
        List<TeldanexBoxListData> dataList = new List<TeldanexBoxListData>();
        for (int i = 0; i < resp.adverts.icon.Length; i++)
        {
            TeldanexBoxListData d = resp.adverts.icon[i];
            dataList.Add(d);
        }
        return dataList;
    }

}
