/*
 * Chooses which ad plugin serves each ad type by cycling through a list of plugin indices per
 * type. Init creates one entry per ad type holding index 0 and registers for the install-source
 * notification. It also starts a coroutine that waits for online parameters and may replace every
 * list from a digit string. Cycling stays off, and GetAdSdkIndex returns 0, until SetOpenLoopAd
 * sees a value at or above the configured threshold. The indices are positions in
 * TeldanexAdManagr's weight-sorted plugin list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class VivoLoopAdUtils
{
    public enum AdType
    {
        awardVideo,
        normalVideo,
        banner,
        insert,
        native,
        floatIcon,
        Count,
    }

    public const string NOTIFY_CHECK_INSTALL_USER = "1901";

    static VivoLoopAdUtils _instance;
    /// <summary>
    /// Starts as the store-user value and can change only to BUY_USER. It is the suffix of both
    /// online parameter keys, so its value when a key is read decides which settings apply.
    /// </summary>
    string install_source = APPSTORE_USER;
    // 广告类型 和当前广告平台数据
    Dictionary<AdType, VivoLoopAdData> _dic = new Dictionary<AdType, VivoLoopAdData>();

    const string LOOP_AD_INDEX = "LOOP_AD_INDEX";
    const string OPEN_LOOP_AD_CONDTION = "OPEN_LOOP_AD_CONDTION";
    public const string APPSTORE_USER = "55";
    public const string BUY_USER = "19";
    bool isOpenLoopAd = false;
    public static VivoLoopAdUtils Instance
    {
        get
        {
            if (_instance == null)
                _instance = new VivoLoopAdUtils();
            return _instance;
        }
    }

    /// <summary>
    /// Must run only once: a second call makes Dictionary.Add throw because every key is already
    /// present.
    /// </summary>
    public void Init()
    {
        isOpenLoopAd = false;
        for (int i = 0; i < (int)AdType.Count; i++)
        {
            VivoLoopAdData data = new VivoLoopAdData();
            data.sdkId.Add(0);
            _dic.Add((AdType)i, data);
        }
        SingleMonoBase<CoroutineManger>.GetInstance().StartCoroutine(CheckOLParam());
        NotificationCenter.DefaultCenter().AddObserver(this, NotifInstallUserSource, NOTIFY_CHECK_INSTALL_USER);
        GetVivoUserSource();
    }

    //获取vivo 渠道来源
    void GetVivoUserSource()
    {
    }

    // 获取渠道来源
    void NotifInstallUserSource(Notification notify)
    {
        BXNotifyDataBean bean = (BXNotifyDataBean)notify.Object;
        Dictionary<string, string> param = bean.param;
        string desc = BXSDKTools.GetDicString(param, "desc");
        // Any other desc leaves the source unchanged, and it is never reset.
        if (desc.Equals(BUY_USER))
        {
            install_source = BUY_USER;
        }
        Debug.Log("获取用户安装来源:" + install_source);
    }

    public bool IsBuyUser()
    {
        return install_source.Equals(BUY_USER);
    }
    // 开启广告平台权重
    IEnumerator CheckOLParam()
    {
        // Polls every 0.2 seconds and stops after 301 waits, about a minute, leaving every list at
        // [0] if the parameters never arrive.
        int count = 0;
        while (true)
        {
            if(TeldanexManager.Instance != null && TeldanexManager.Instance.IsOLParamSucceed())
            {
                string str = BXSDK.GetOLStrParameter(LOOP_AD_INDEX + "_" + install_source);
                if (!str.Equals("") && !str.Equals("-1"))
                {
                    List<int> adSdkList = new List<int>();
                    for (int i = 0; i < str.Length; i++)
                    {
                        // Each character is a 1-based plugin position turned 0-based: "213" gives
                        // [1, 0, 2]. An empty value or "-1" keeps the default [0].
                        int index = Int32.Parse(str.ToCharArray()[i].ToString()) - 1;
                        adSdkList.Add(index);
                    }
                    // Every ad type gets the same order but keeps its own position counter.
                    foreach (VivoLoopAdData data in _dic.Values)
                    {
                        data.sdkId.Clear();
                        data.sdkId.AddRange(adSdkList);
                    }
                }
                break;
            }
            else
            {
                yield return new WaitForSeconds(0.2f);
                if (count >= 300)
                {
                    break;
                }
                count++;
            }

        }
    }


    // 权重满足条件 开启权重
    public void SetOpenLoopAd(int condtion)
    {
        // A threshold of 0 or less keeps cycling off. With a threshold of 3, condtion 2 does
        // nothing and 3 turns cycling on; nothing here turns it off again.
        int beakCondtion = BXSDK.GetOLIntParameter(OPEN_LOOP_AD_CONDTION + "_" + install_source);
        if (beakCondtion <= 0)
        {
            return;
        }
        if (condtion >= beakCondtion)
        {
            isOpenLoopAd = true;
        }
    }


    //是否开启原生广告
    public bool isBeShowNative()
    {
        // An index past the plugin list yields "", so the answer is false.
        int index = GetAdSdkIndex(AdType.native);
        string pluginName = TeldanexAdManagr.GetInstance().GetSdkWeigthName(index);
        if (pluginName.Equals("bxTeldanexAd_ij") || pluginName.Equals("bxTeldanexAd_Ad")
            || pluginName.Equals("bxTeldanexAd_MiAdSdk") || pluginName.Equals("bxIosCore"))
        {

            return true;
        }
        return false;
    }

    // 获取广告平台索引 AdType 广告类型
    public int GetAdSdkIndex(AdType type)
    {
        if (!isOpenLoopAd)
        {
            return 0;
        }
        VivoLoopAdData data = _dic[type];
        // Returns the plugin at the type's current position without advancing; AddAdSdkIndex moves
        // the position on.
        return data.sdkId[data.count];
    }

    public void AddAdSdkIndex(AdType type)
    {
        if (!isOpenLoopAd)
        {
            return;
        }
        VivoLoopAdData data = _dic[type];
        // Wraps to the start. With [1, 0, 2], successive calls step the position 0, 1, 2, 0, so
        // GetAdSdkIndex yields 1, 0, 2, 1.
        data.count++;
        if (data.count >= data.sdkId.Count)
        {
            data.count = 0;
        }
    }

    public bool IsOpenLoopAd()
    {
        return isOpenLoopAd;
    }
    //数据
    public class VivoLoopAdData
    {
        /// <summary>
        /// Position in sdkId of the plugin for the next ad of this type.
        /// </summary>
        public int count = 0;
        public List<int> sdkId = new List<int>();
    }
}
