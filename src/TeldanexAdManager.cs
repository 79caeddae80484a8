/*
 * Routes ad commands from the game to native ad plugins through BXSDKManager.NotifySdkUnified and
 * hands their results back to callers. A single instance is built when the type is first used. It
 * registers for two SDK notifications and starts a coroutine that waits for the plugin config,
 * then fills a list of ad plugins sorted by weight. The show, hide, create and remove calls turn
 * their parameters into JSON, or pass an empty string. Each call hands a method name, that payload
 * and an index into the plugin list to CallAndroidMethod, which picks the plugin. Video and reward
 * shows store one callback that the next ad result notification consumes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using UnityEngine;

/// <summary>
/// Serialized by LitJson in ShowNativeAd, so the public field name offsetY is the JSON key the
/// plugin receives.
/// </summary>
public class NativeParams
{
    public int offsetY = 15;
}

/// <summary>
/// The public fields, including show and the spelling heigh, become JSON keys when CreateBanner
/// serializes this object, so renaming one changes what the plugin reads.
/// </summary>
public class BannerParams
{
    public string id;
    public string location;
    public string width;
    public string heigh;
    public bool show;
    public BannerParams(string id, string location, string width, string heigh)
    {
        this.id = id;
        this.location = location;
        this.width = width;
        this.heigh = heigh;
    }
}

public class TeldanexAdManagr
{
    /// <summary>
    /// Only carries the ad id into JSON; the float icon calls send it with an empty id.
    /// </summary>
    private class InterstitialParams
    {
        public string id;
        public InterstitialParams(string id)
        {
            this.id = id;
        }
    }

    private class VideoParams
    {
        public string id;
        public VideoParams(string id)
        {
            this.id = id;
        }
    }

    /// <summary>
    /// One entry per configured ad plugin: its name in the plugin config, its AD_PLUGIN weight and
    /// its config bean. Its position in the sorted list is the sdkIndex that the other methods
    /// take.
    /// </summary>
    public class ADSdkWeight
    {
        public int weight;
        public string pluginName;
        public BXPluginBean bean;
    }

    /// <summary>
    /// Invoked by NotifVideoPlay when a video-play notification arrives with type 1; it stays set
    /// across notifications.
    /// </summary>
    public Action callVideoPlay;
    public static TeldanexAdManagr GetInstance()
    {
        return instance;
    }

    /// <summary>
    /// Built during static initialization, so the constructor's observer registration and coroutine
    /// start happen on first use of the class. The constructor is private, so this is the only
    /// instance.
    /// </summary>
    static TeldanexAdManagr instance = new TeldanexAdManagr();
    /// <summary>
    /// Holds only the callback of the most recent show call that takes one. A later call replaces
    /// an earlier one before its result arrives, and NotifAdShowResult clears it after one use.
    /// </summary>
    Action<int, string> callback;
	public static bool customNotAd = false;
    public static string OL_AD_OPEN = "TELDANEX_AD_OPEN";
    /// <summary>
    /// Used as a stack: CacheBannerParam pushes and RemoveCurBannerCanche pops.
    /// </summary>
    List<BannerParams> _lastBannerParam = new List<BannerParams>();
    /// <summary>
    /// Empty until CheckSdkPlugin finds a config; until then CallAndroidMethod falls back to its
    /// fixed plugin order.
    /// </summary>
    List<ADSdkWeight> _adsdkWeight = new List<ADSdkWeight>();
    TeldanexAdManagr()
    {
        // Plugin results come back only through these two handlers, keyed by the notification ids
        // given here.
        BXSDKTools.AddObserver(this, this.NotifAdShowResult, "23001");
        BXSDKTools.AddObserver(this, this.NotifVideoPlay, "23004");
        SetConfig();
    }

    /// <summary>
    /// Returns null for any index outside the list, including every index before CheckSdkPlugin has
    /// filled it.
    /// </summary>
    public ADSdkWeight GetSdkWeight(int index)
    {
        if (index < 0 || index >= _adsdkWeight.Count)
            return null;
        return _adsdkWeight[index];
    }

    /// <summary>
    /// Falls back to "" rather than null, so callers such as VivoLoopAdUtils can compare the result
    /// with Equals directly.
    /// </summary>
    public string GetSdkWeigthName(int index)
    {
        ADSdkWeight sdkWeight = GetSdkWeight(index);
        if (sdkWeight == null)
        {
            return "";
        }
        return sdkWeight.pluginName;
    }

    public int GetAdsdkCount()
    {
        return _adsdkWeight.Count;
    }
    //获取广告平台配置数据
    void SetConfig()
    {
        // The CoroutineManger singleton must be available when the first access constructs this
        // class, because the constructor reaches this line.
        SingleMonoBase<CoroutineManger>.GetInstance().StartCoroutine(CheckSdkPlugin());
    }

    /// <summary>
    /// Polls every 0.2 seconds until BXGameConfigManager returns a config, reads it once and stops,
    /// so later config changes are not picked up.
    /// </summary>
    IEnumerator CheckSdkPlugin()
    {
        _adsdkWeight.Clear();
        while (true)
        {
            BXPluginConfig pluginConfig = BXGameConfigManager.GetPluginConfig();
            if (pluginConfig != null)
            {
                foreach (var key in pluginConfig.plugin.Keys)
                {
                    Debug.Log("key:" + key);
                    BXPluginBean bean = pluginConfig.plugin[key];
                    // Only plugins whose AD_PLUGIN param is non-empty count as ad plugins; the
                    // weight comes from the same param read as an int.
                    if (!bean.GetParam("AD_PLUGIN").Equals(""))
                    {
                        int wight = BXGameConfigManager.GetPluginParamInt(key, "AD_PLUGIN");
                        ADSdkWeight sdkWeight = new ADSdkWeight();
                        sdkWeight.bean = bean;
                        sdkWeight.pluginName = key;
                        sdkWeight.weight = wight;
                        _adsdkWeight.Add(sdkWeight);
                    }
                }
                // Sorted by weight, highest first, so index 0 is the heaviest: weights 3, 10, 5
                // become 10, 5, 3. List.Sort is not stable, so plugins with equal weights have no
                // fixed order.
                _adsdkWeight.Sort((ADSdkWeight a, ADSdkWeight b) =>
                {
                    return -a.weight.CompareTo(b.weight);
                });
                break;
            }
            yield return new UnityEngine.WaitForSeconds(0.2f);
        }

    }

    public static bool IsUseBanner()
    {
        return true;
    }

    public static bool IsTeldanexAwardAD()
    {
        return true;
    }

    public static bool IsTeldanexInterstitial()
    {
        return true;
    }

    //创建banner
    public void CreateBanner(BannerParams param, int sdkIndex = 0)
    {
        if (!IsUseBanner())
        {
            return;
        }
        string json = JsonMapper.ToJson(param);
        CallAndroidMethod("createBanner", json, sdkIndex);
    }

    /// <summary>
    /// Pushes a banner description with its visibility flag and returns it, so the caller can pass
    /// it straight to CreateBanner. Nothing is sent to a plugin here.
    /// </summary>
    public BannerParams CacheBannerParam(bool isShow, string id, string location, string width, string heigh)
    {
        BannerParams param = new BannerParams(id, location, width, heigh);
        param.show = isShow;
        _lastBannerParam.Add(param);
        return param;
    }

    /// <summary>
    /// Drops the current banner and returns the one below it. With [A, B] it removes B and returns
    /// A; with [A] it removes A and returns null; on an empty stack it returns null and changes
    /// nothing.
    /// </summary>
    public BannerParams RemoveCurBannerCanche()
    {
        if (_lastBannerParam.Count == 0)
        {
            return null;
        }
        _lastBannerParam.RemoveAt(_lastBannerParam.Count - 1);
        if (_lastBannerParam.Count == 0)
        {
            return null;
        }
        return _lastBannerParam[_lastBannerParam.Count - 1];
    }

    public int GetCancheCount()
    {
        return _lastBannerParam.Count;
    }

    //移除banner
    public void RemoveBanner(int sdkIndex = 0)
    {
        CallAndroidMethod("removeBanner", "", sdkIndex);
    }

    //设置banner可见属性  
    public void SetBannerVisiable(bool visiable, int sdkIndex = 0)
    {
        if (!IsUseBanner())
        {
            return;
        }
        if (visiable)
        {
            CallAndroidMethod("showBanner", "", sdkIndex);
        }
        else
        {
            CallAndroidMethod("hideBanner", "", sdkIndex);
        }
    }

    //创建原生广告
    public void ShowNativeAd(NativeParams param, int sdkIndex = 0)
    {
        string json = JsonMapper.ToJson(param);
        CallAndroidMethod("showNativeAd", json, sdkIndex);
    }

    //去掉广告
    public void HideNativeAd(int sdkIndex = 0)
    {
        CallAndroidMethod("hideNativeAd", "", sdkIndex);
    }

	public void ShowFloatIconAd(int sdkIndex = 0)
	{
        // Float icon show and hide send an InterstitialParams with an empty id, so the plugin
        // receives the same JSON shape as for an interstitial.
        InterstitialParams param = new InterstitialParams("");
        string json = JsonMapper.ToJson(param);
        CallAndroidMethod("showFloatIcon", json, sdkIndex);
    }

    /// <summary>
    /// Skips the weight list and CallAndroidMethod and always targets the plugin named here. The
    /// position is joined as text, so 10 and 20 become "10=20".
    /// </summary>
    public void ShowTeldanexCross(int posx, int posy)
    {
        string unionstr = posx + "=" + posy;
        BXSDKManager.NotifySdkUnified("bxTeldanexCross", "showFloatIcon", unionstr);
    }

    public void HideTeldanexCross()
    {
        BXSDKManager.NotifySdkUnified("bxTeldanexCross", "hideFloatIcon", "");
    }


    public void HideFloatIconAd(int sdkIndex = 0)
	{
        InterstitialParams param = new InterstitialParams("");
        string json = JsonMapper.ToJson(param);
        CallAndroidMethod("hideFloatIcon", json, sdkIndex);
    }

    public void ShowInterstitialAd(string id, int sdkIndex = 0)
    {
        if (!IsTeldanexInterstitial())
        {
            return;
        }
        InterstitialParams param = new InterstitialParams(id);
        string json = JsonMapper.ToJson(param);
        CallAndroidMethod("showInsertionAd", json, sdkIndex);
    }

    //显示插屏视频广告
    public void ShowInterstitialVideoAd(string id, Action<int, string> callback, int sdkIndex = 0)
    {
        // Replaces any pending callback, so the next ad result goes to this caller.
        this.callback = callback;
        InterstitialParams param = new InterstitialParams(id);
        string json = JsonMapper.ToJson(param);
        CallAndroidMethod("ShowInterstitialVideo", json, sdkIndex);
    }

    //显示视频广告
    public void ShowVideoAd(string id, Action<int, string> callback, int sdkIndex = 0)
    {
        this.callback = callback;
        VideoParams param = new VideoParams(id);
        string json = JsonMapper.ToJson(param);
        CallAndroidMethod("showVideoAd", json, sdkIndex);
    }

    //显示激励广告
    public void ShowRewardVideo(string id, Action<int, string> callback, int sdkIndex = 0)
    {
        this.callback = callback;
        VideoParams param = new VideoParams(id);
        string json = JsonMapper.ToJson(param);
        CallAndroidMethod("showRewardVideo", json, sdkIndex);
    }

    public void SetSplashActivityOn(string on = "1", int sdkIndex = 0)
    {
        // Sends the on flag itself as the payload instead of JSON.
        CallAndroidMethod("SetSplashActivityOn", on, sdkIndex);
    }

    public void CustomCallNative(string methodName, string json = "")
    {
        // Always uses sdkIndex 0, which is the highest-weight plugin once the list is loaded.
        CallAndroidMethod(methodName, json);
    }

    void CallIosBannerMethod(string methodName, string json = "")
    {
        BXSDKManager.NotifySdkUnified("BUAd", methodName, json);
    }

    /// <summary>
    /// If sdkIndex names an entry in the weight list, that plugin gets the call. Otherwise,
    /// including while the list is still empty, the first installed plugin in the fixed order below
    /// gets it. If none is installed, the call is dropped without notice. Example: with two
    /// weighted plugins, index 1 goes to the lower-weight one, while index 5 falls to the fixed
    /// order.
    /// </summary>
    void CallAndroidMethod(string methodName, string json, int sdkIndex = 0)
    {
        if (_adsdkWeight.Count > 0 && sdkIndex < _adsdkWeight.Count)
        {
            BXSDKManager.NotifySdkUnified(_adsdkWeight[sdkIndex].pluginName, methodName, json);
        }
        else
        {
            if (BXGameConfigManager.IsBePlugin("bxMiAd"))
            {
                BXSDKManager.NotifySdkUnified("bxMiAd", methodName, json);
            }
            else if (BXGameConfigManager.IsBePlugin("bxTeldanexAd_ij"))
            {
                BXSDKManager.NotifySdkUnified("bxTeldanexAd_ij", methodName, json);
            }
            else if (BXGameConfigManager.IsBePlugin("bxTeldanexAd_Ad"))
            {
                BXSDKManager.NotifySdkUnified("bxTeldanexAd_Ad", methodName, json);
            }
            else if (BXGameConfigManager.IsBePlugin("bxTeldanexAd"))
            {
                BXSDKManager.NotifySdkUnified("bxTeldanexAd", methodName, json);
            }
            else if (BXGameConfigManager.IsBePlugin("bxqihooAd"))
            {
                BXSDKManager.NotifySdkUnified("bxqihooAd", methodName, json);
            }
            else if (BXGameConfigManager.IsBePlugin("bxOppoAd"))
            {
                BXSDKManager.NotifySdkUnified("bxOppoAd", methodName, json);
            }
            else if (BXGameConfigManager.IsBePlugin("bxVivoAd"))
            {
                BXSDKManager.NotifySdkUnified("bxVivoAd", methodName, json);
            }
            else if (BXGameConfigManager.IsBePlugin("bx4399Ad"))
            {
                BXSDKManager.NotifySdkUnified("bx4399Ad", methodName, json);
            }
            else if (BXGameConfigManager.IsBePlugin("bxToutiaoAd"))
            {
                BXSDKManager.NotifySdkUnified("bxToutiaoAd", methodName, json);
            }
            else if (BXGameConfigManager.IsBePlugin("bxUcAd"))
            {
                BXSDKManager.NotifySdkUnified("bxUcAd", methodName, json);
            }

        }

    }
    /// <summary>
    /// Every result notification goes to the shared callback with bean.type and the desc param. The
    /// callback is then cleared, even when it was already null, so each show call gets at most one
    /// result.
    /// </summary>
    void NotifAdShowResult(Notification notify)
    {
        BXNotifyDataBean bean = (BXNotifyDataBean)notify.Object;
        Dictionary<string, string> param = bean.param;
        string name = BXSDKTools.GetDicString(param, "handlerName");
        string desc = BXSDKTools.GetDicString(param, "desc");
        if (callback != null)
        {
            callback(bean.type, desc);
        }
        callback = null;
    }

    void NotifVideoPlay(Notification notify)
    {
        BXNotifyDataBean bean = (BXNotifyDataBean)notify.Object;
        Dictionary<string, string> param = bean.param;
        string desc = BXSDKTools.GetDicString(param, "desc");
        // Only type 1 counts as a video play; notifications of other types are ignored.
        if (bean.type == 1 && callVideoPlay != null)
        {
            callVideoPlay();
        }
    }

}
