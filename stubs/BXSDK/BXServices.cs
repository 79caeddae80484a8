// Plain stand-in for the maker's SDK services (BXSDK, BXSDKManager, BXSDKTools, sign-in, adverts, BXSDKGlobalManager, BXTalkingGameSdk): a local user signs in, every advert is watched to the end, the rest does nothing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using LitJson;
using UnityEngine;

public enum BXSDKState
{
    normal,
    login,
}

public delegate void OnBXSDKLoginDelegate(int type, string desc, BXUserInfo userInf);

public class BXUserInfo
{
    public string uid;
    public Dictionary<string, string> param = new Dictionary<string, string>();
}

/// <summary>What the SDK's notifications carry: type 1 is success.</summary>
public class BXNotifyDataBean
{
    public int type;
    public Dictionary<string, string> param = new Dictionary<string, string>();
}

public class BXSDKUserManager
{
    public class BXSDKUserLoginTemp
    {
        public OnBXSDKLoginDelegate callback;
    }

    public static readonly BXSDKUserManager Instance = new BXSDKUserManager();

    public BXUserInfo SdkUserInf;

    /// <summary>The player of this machine: its device id, userType "1" at its first sign-in, then "0".</summary>
    internal static BXUserInfo LocalUser()
    {
        var user = new BXUserInfo { uid = BXDeviceIdUtils.GetDeviceOnlyId() };
        user.param["userType"] = PlayerPrefs.GetString("BXSDK_USER_" + user.uid, "") == "" ? "1" : "0";
        PlayerPrefs.SetString("BXSDK_USER_" + user.uid, "1");
        return user;
    }
}

public class BXSDKAuthManager
{
    public static readonly BXSDKAuthManager Instance = new BXSDKAuthManager();

    /// <summary>The local user is taken as verified: the callback gets 1.</summary>
    public void Auth(string uid, Action<int> callback)
    {
        callback(1);
    }
}

public class BXSDKGlobalManager
{
    public static readonly BXSDKGlobalManager Instance = new BXSDKGlobalManager();

    /// <summary>The player confirms leaving: the game's callback runs.</summary>
    public void SdkExit(Action callback)
    {
        callback();
    }
}

public static class BXTalkingGameSdk
{
    /// <summary>No advertising id on this machine.</summary>
    public static string GetOAID()
    {
        return "";
    }

    public static string GetDeviceId()
    {
        return BXDeviceIdUtils.GetDeviceOnlyId();
    }
}

public static class BXSDK
{
    /// <summary>Signs the local user in at once: type 1 with its BXUserInfo.</summary>
    public static void Login(OnBXSDKLoginDelegate callback, string version)
    {
        BXSDKUserManager.Instance.SdkUserInf = BXSDKUserManager.LocalUser();
        callback(1, "", BXSDKUserManager.Instance.SdkUserInf);
    }

    /// <summary>The online parameter ol.KEY of the settings as a number; -1 when it is not set.</summary>
    public static int GetOLIntParameter(string key)
    {
        string value = GetOLStrParameter(key);
        return value == "" ? -1 : int.Parse(value);
    }

    /// <summary>The online parameter ol.KEY of the settings; "" when it is not set.</summary>
    public static string GetOLStrParameter(string key)
    {
        BXSDKSettings.Load();
        return BXSDKTools.GetDicString(BXSDKSettings.Online, key);
    }

    public static void Vibrate(long milliseconds)
    {
    }

    public static void OpenChannelComment()
    {
    }

    public static void ShowPrivacy()
    {
    }

    public static void ShowUserAgreement()
    {
    }
}

public static class BXSDKManager
{
    /// <summary>Skip the logo and health-notice screens (setting isSkipJKGZ=true).</summary>
    public static bool isSkipJKGZ
    {
        get { return BXSDKSettings.Get("isSkipJKGZ") == "true"; }
    }

    public static IEnumerator LoadGameConfig()
    {
        BXSDKSettings.Load();
        yield break;
    }

    /// <summary>
    /// A call to a native plugin. A video advert (showRewardVideo, showVideoAd, ShowInterstitialVideo) is
    /// watched to the end: notification "23001" type 1. The chat-app sign-in (bxWechat Auth) gives the
    /// local user: notification "1001" type 1 with the user's JSON. Anything else (banners, web pages...) does nothing.
    /// </summary>
    public static void NotifySdkUnified(string pluginName, string methodName, string param)
    {
        var bean = new BXNotifyDataBean { type = 1 };
        bean.param["desc"] = "";
        if (methodName == "showRewardVideo" || methodName == "showVideoAd" || methodName == "ShowInterstitialVideo")
        {
            bean.param["handlerName"] = methodName;
            BXSDKTools.Post("23001", bean);
        }
        else if (pluginName == "bxWechat" && methodName == "Auth")
        {
            bean.param["user"] = JsonMapper.ToJson(BXSDKUserManager.LocalUser());
            BXSDKTools.Post("1001", bean);
        }
    }
}

public static class BXSDKTools
{
    /// <summary>The value under key, "" when there is none.</summary>
    public static string GetDicString(Dictionary<string, string> dic, string key)
    {
        string value;
        return dic != null && key != null && dic.TryGetValue(key, out value) && value != null ? value : "";
    }

    /// <summary>
    /// Observes the SDK's notification name through the game's NotificationCenter; method takes the
    /// game's Notification, whose Object is a BXNotifyDataBean. The game's classes are found by name,
    /// as they live in the game's assembly.
    /// </summary>
    public static void AddObserver(object observer, Delegate method, string name)
    {
        object center = Center();
        foreach (MethodInfo add in center.GetType().GetMethods())
        {
            ParameterInfo[] ps = add.GetParameters();
            if (add.Name != "AddObserver" || ps.Length != 3 || ps[2].ParameterType != typeof(string) || !typeof(Delegate).IsAssignableFrom(ps[1].ParameterType))
                continue;
            Type type = ps[1].ParameterType;
            object d = type.IsInstanceOfType(method) ? method : Delegate.CreateDelegate(type, method.Target, method.Method);
            add.Invoke(center, BindingFlags.DoNotWrapExceptions, null, new object[] { observer, d, name }, null);
            return;
        }
        throw new MissingMethodException("NotificationCenter", "AddObserver");
    }

    /// <summary>Posts an SDK notification to the game's NotificationCenter.</summary>
    internal static void Post(string name, BXNotifyDataBean bean)
    {
        object center = Center();
        MethodInfo post = center.GetType().GetMethod("PostNotification", new[] { typeof(string), typeof(object) });
        post.Invoke(center, BindingFlags.DoNotWrapExceptions, null, new object[] { name, bean }, null);
    }

    static object Center()
    {
        // The game's assembly in this stand-in's own load context (a test runs a fresh copy of both).
        foreach (Assembly assembly in System.Runtime.Loader.AssemblyLoadContext.GetLoadContext(typeof(BXSDKTools).Assembly).Assemblies)
        {
            Type type = assembly.GetType("NotificationCenter");
            if (type != null)
                return type.GetMethod("DefaultCenter").Invoke(null, null);
        }
        throw new TypeLoadException("NotificationCenter is not loaded");
    }

    /// <summary>
    /// The SDK's ciphered files are not deciphered here (no cipher, no key): the stand-in's own files are
    /// plain text and are returned as they are.
    /// </summary>
    public static string DecodeClientECB(string text)
    {
        return text;
    }
}
