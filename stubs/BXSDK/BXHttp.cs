// Replacement for the maker's HTTP helpers (BXHttpUtils, RedPacketUtils.MelbeTroService): real requests through the BestHTTP replacement, signed as the game signs its own.
using System;
using System.Collections;
using BestHTTP;
using LitJson;

public class BXHttpUtils
{
    static readonly BXHttpUtils instance = new BXHttpUtils();

    public static BXHttpUtils getInstance()
    {
        return instance;
    }

    /// <summary>A GET of url with the table's entries as query fields; callback on the player loop.</summary>
    public void UrlGet(string url, Hashtable data, OnRequestFinishedDelegate callback)
    {
        var request = new HTTPRequest(new Uri(url), HTTPMethods.Get, callback);
        foreach (DictionaryEntry entry in data)
            request.AddField(entry.Key.ToString(), entry.Value == null ? "" : entry.Value.ToString());
        request.Send();
    }
}

namespace RedPacketUtils
{
    /// <summary>
    /// The red-packet service: the request table goes as content (Base64 of its JSON) and sign (MD5 of
    /// content + key) to url + path; the reply is Base64 of JSON { code, result }, code 101 meaning success.
    /// </summary>
    public static class MelbeTroService
    {
        public const int SUCCESS = 101;

        /// <summary>Type 1 with the whole reply when one came back and decoded; 0 with a message otherwise.</summary>
        public static void GetJsonDataService(string url, string path, string key, Hashtable data, Action<int, string, JsonData> callback)
        {
            Hashtable signed = new Hashtable();
            string content = BXBase64Util.Base64Encode(JsonMapper.ToJson(data));
            signed.Add("content", content);
            signed.Add("sign", BXMD5Util.GetMD5(content + key));
            BXHttpUtils.getInstance().UrlGet(url + path, signed, (HTTPRequest request, HTTPResponse response) =>
            {
                if (request == null || response == null || request.Exception != null || string.IsNullOrEmpty(response.DataAsText))
                {
                    callback(0, "网络错误", null);
                    return;
                }
                JsonData js;
                try
                {
                    js = JsonMapper.ToObject(BXBase64Util.Base64Decode(response.DataAsText));
                }
                catch (Exception)
                {
                    callback(0, "数据错误", null);
                    return;
                }
                callback(1, "", js);
            });
        }

        /// <summary>Type 1 with the reply's result as T when its code is 101; else 0 with the reply's message.</summary>
        public static void GetServicePath<T>(string url, string path, string key, Hashtable data, Action<int, string, T> callback)
        {
            GetResult(url, path, key, data, callback, (JsonData result) => result == null ? default(T) : JsonMapper.ToObject<T>(result.ToJson()));
        }

        public static void GetBoolService(string url, string path, string key, Hashtable data, Action<int, string, bool> callback)
        {
            GetResult(url, path, key, data, callback, (JsonData result) => (bool)result);
        }

        static void GetResult<T>(string url, string path, string key, Hashtable data, Action<int, string, T> callback, Func<JsonData, T> read)
        {
            GetJsonDataService(url, path, key, data, (int type, string desc, JsonData js) =>
            {
                T result = default(T);
                if (type == 1)
                {
                    try
                    {
                        if ((int)js["code"] != SUCCESS)
                        {
                            type = 0;
                            desc = js["result"] == null ? "" : js["result"].ToString();
                        }
                        else
                        {
                            result = read(js["result"]);
                        }
                    }
                    catch (Exception)
                    {
                        type = 0;
                        desc = "数据错误";
                    }
                }
                callback(type, desc, result);
            });
        }
    }
}
