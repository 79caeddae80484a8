// Replacement for the maker's SDK utilities (BXBase64Util, BXMD5Util, BXDateUtil, BXRandomUtil, BXMonoUtil, BXDebugUtil, BXSDKLogUtil, BXExcelUtil, BXDeviceIdUtils): they do the real work; BXJoystick is a plain stand-in (no game pad).
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

public static class BXBase64Util
{
    /// <summary>Base64 of the text's UTF-8 bytes.</summary>
    public static string Base64Encode(string text)
    {
        return Convert.ToBase64String(Encoding.UTF8.GetBytes(text));
    }

    public static string Base64Decode(string base64)
    {
        return Encoding.UTF8.GetString(Convert.FromBase64String(base64));
    }
}

public static class BXMD5Util
{
    /// <summary>MD5 of the text's UTF-8 bytes, as 32 lower-case hex digits.</summary>
    public static string GetMD5(string text)
    {
        return Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(text))).ToLowerInvariant();
    }
}

/// <summary>Once-a-day tips: the day a tip was last marked is kept in PlayerPrefs under the tip's key.</summary>
public static class BXDateUtil
{
    public const string ToDayAppraise = "ToDayAppraise";

    /// <summary>Marks the tip with now, kept as Unix milliseconds.</summary>
    public static void ConvertDateTimeToLongTip(string key)
    {
        PlayerPrefs.SetString(key, DateTimeOffset.Now.ToUnixTimeMilliseconds().ToString());
    }

    /// <summary>True when the tip was marked today (local time).</summary>
    public static bool IsSameDayTip(string key)
    {
        long ms;
        if (!long.TryParse(PlayerPrefs.GetString(key, ""), out ms))
            return false;
        return DateTimeOffset.FromUnixTimeMilliseconds(ms).ToLocalTime().Date == DateTime.Now.Date;
    }
}

public static class BXRandomUtil
{
    public static float Range(float min, float max)
    {
        return UnityEngine.Random.Range(min, max);
    }
}

public static class BXMonoUtil
{
    /// <summary>The object's T, added when it has none; also called as go.GetOrAddComponent&lt;T&gt;().</summary>
    public static T GetOrAddComponent<T>(this GameObject go) where T : Component
    {
        T c = go.GetComponent<T>();
        return c != null ? c : go.AddComponent<T>();
    }

    public static T GetOrAddComponent<T>(Component component) where T : Component
    {
        return GetOrAddComponent<T>(component.gameObject);
    }
}

public static class BXDebugUtil
{
    static readonly Stopwatch watch = new Stopwatch();

    public static void StartCacheTime()
    {
        watch.Restart();
    }

    /// <summary>Logs the time since StartCacheTime.</summary>
    public static void EndCacheTime(string label)
    {
        UnityEngine.Debug.Log(label + ": " + watch.ElapsedMilliseconds + "ms");
    }
}

public static class BXSDKLogUtil
{
    public static void DebugLog(string message)
    {
        UnityEngine.Debug.Log(message);
    }

    public static void DebugForceLog(string message)
    {
        UnityEngine.Debug.Log(message);
    }
}

public static class BXExcelUtil
{
    /// <summary>A table serialized by protobuf-net.</summary>
    public static T DeserializeClass<T>(byte[] bytes)
    {
        using (var stream = new MemoryStream(bytes))
            return ProtoBuf.Serializer.Deserialize<T>(stream);
    }
}

public static class BXDeviceIdUtils
{
    /// <summary>This machine's id: the MD5 of its name and user.</summary>
    public static string GetDeviceOnlyId()
    {
        return BXMD5Util.GetMD5(Environment.MachineName + "/" + Environment.UserName);
    }

    public static string GetPhoneModel()
    {
        return RuntimeInformation.OSDescription;
    }
}

/// <summary>No game pad is attached: no button is ever pressed.</summary>
public static class BXJoystick
{
    public static bool GetButtonDown(int button, int player)
    {
        return false;
    }
}
