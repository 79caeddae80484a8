/*
 * Gathers every medal reward record from the property tables and, when claimed, charges the
 * configured number of video times and shows the reward popup listing them. Init must run before
 * GetReward, since GetReward builds its list from infos.
 */
using Obnotro.GameCore.Util;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MedalRewardManager : SingleBase<MedalRewardManager> {

    private static int _medalVideos;

    public List<MedalInfoPO> infos = new List<MedalInfoPO>();

    /// <summary>
    /// Appends without clearing, so each call adds all records again.
    /// </summary>
    public void Init() {
        foreach (MedalInfoPO f in PropertyManager.GetDic<MedalInfoPO>().Values)
        {
            infos.Add(f);
        }
    }

    public static int MedalVideos
    {
        get
        {
            // Read fresh from online parameters on each access.
            return OnlineParamManager.Instance().GetMedalVideoMax(ConstantsInfoStatic.MedalVideos);
        }
    }

    public void GetReward()
    {
        UserDataManager.SubCurrency(CurrencyType.videoTimes , MedalVideos);
        ArrayList args = new ArrayList();
        args.Add("恭喜获得荣耀奖励");
        List<PropData> props = new List<PropData>();
        for (int i = 0; i < infos.Count; i++)
        {
            MedalInfoPO jiangliData = infos[i];
            props.Add(new PropData(jiangliData.rewardType, jiangliData.rewardValue));
        }
        args.Add(props);       
        FUIPopupManager.Show(FUIWindowId.GetRewardUI, args);
    }


}
