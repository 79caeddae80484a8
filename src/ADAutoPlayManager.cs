/*
 * Chooses which kind of automatic video to play next by cycling through a digit list taken from
 * online parameters. It also keeps a daily count of played award videos in PlayerPrefs. Init loads
 * the count and subscribes to parameter refreshes. PlayAwardVideo and EveryDayOnce change and save
 * the count, and GetAutoPlayType reads both the cycle and the count.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using System.Linq;
public class ADAutoPlayManager : SingleBase<ADAutoPlayManager>
{
    /// <summary>
    /// 今日播放截获的广告
    /// </summary>
    private int everyDayPlayAwardCount = 0;
    /// <summary>
    /// buff类型权值
    /// </summary>
    List<int> autoConsumeTypes = new List<int>();
    private int autoConsumeIndex = 0;
    public void Init()
    {
        GetDB();
        // The order comes with the online parameters.
        NotificationCenter.DefaultCenter().AddObserver(this, delegate { SetAutoConsumeList(); }, "REFRESH_OL_PARAM");
    }
    /// <summary>
    /// 每日刷新
    /// </summary>
    public void EveryDayOnce()
    {
        this.everyDayPlayAwardCount = 0;
        SaveDB();
    }
    /// <summary>
    /// setlist 1真 接口设置顺序和配置文档顺序不同 要对应
    /// </summary>
    public void SetAutoConsumeList()
    {
        //这玩意应该是随机 但是为了玩家体验好 不让每次都是1直升机概率循环出 所以 用循环list的方式
        string str = OnlineParamManager.Instance().GetAutoConsumeList();
        if (!str.Equals("") && !str.Equals("-1"))
        {
            List<int> tempList = new List<int>();
            for (int i = 0; i < str.Length; i++)
            {
                // Each character is parsed as a digit and shifted down by one, so "132" becomes
                // 0,2,1; a non-digit character makes int.Parse throw.
                int temp = (int.Parse(str.ToCharArray()[i] + "")) - 1;
                tempList.Add(temp);
            }
            autoConsumeTypes.Clear();
            autoConsumeTypes.AddRange(tempList);
        }
        // The cursor resets even when the string is empty or "-1", in which case the previous list
        // is kept.
        autoConsumeIndex = 0;
    }
    /// <summary>
    /// 每播放一次 数量+1
    /// </summary>
    public void PlayAwardVideo()
    {
        this.everyDayPlayAwardCount++;
        SaveDB();
    }
    /// <summary>
    /// 获取付费视频类型
    /// </summary>
    public int GetAutoPlayType()
    {
        //test
        if (OnlineParamManager.Instance().IsMelbeTroTestMode())
        {
            return 0;
        }
        // An empty list, as before the first refresh, gives type 0.
        if(autoConsumeIndex<0||autoConsumeIndex >= autoConsumeTypes.Count)
        {
            return 0;
        }
        int autoType=autoConsumeTypes[autoConsumeIndex];
        autoConsumeIndex++;
        if(autoConsumeIndex >= autoConsumeTypes.Count)
        {
            autoConsumeIndex = 0;
        }
        // The cursor advances before the cap check, so the cycle keeps moving after the daily
        // maximum is reached, and from then on every call returns 2.
        if (everyDayPlayAwardCount >= OnlineParamManager.Instance().GetAutoPlayAwardADMax())
        {
            //全部都走插屏
            return 2;
        }
        return autoType;
    }
    private void SaveDB()
    {
        PlayerPrefs.SetInt("everyDayPlayAwardCount", this.everyDayPlayAwardCount);
    }
    public void GetDB()
    {
        this.everyDayPlayAwardCount = PlayerPrefs.GetInt("everyDayPlayAwardCount", 0);
    }
}
