using System;

/// <summary>
/// The game's side of adverts over TeldanexAdManagr: statistics around each video, a medal spent
/// in place of a rewarded video, the watched videos counted toward the next medal.
/// </summary>
public static class ADDataManager
{
    public static int RED_PACKAGE_SHOW_INSTER_COUNT = 0;
    public static int RED_PACKAGE_SHOW_NATIVE_COUNT = 0;

    /// <summary>
    /// Lets a result of the advert SDK that comes without a request reach the statistics.
    /// </summary>
    public static void SetUIDelgate()
    {
        TeldanexAdManagr.GetInstance().callVideoPlay = delegate
        {
            Statistics.VideoPlay(Statistics.Video_Point_Name.auto_poup);
        };
    }

    /// <summary>
    /// Result 1 is a video watched to the end, 2 one closed early, anything else one that could
    /// not play. A player with a medal spends it instead, except on the automatic videos. A
    /// negative sdkIndex takes the advert platform whose turn it is.
    /// </summary>
    public static void ShowRewardVideo(Action<int, string> callback, Statistics.Video_Point_Name point, bool isAuto = false, int sdkIndex = -1)
    {
        Statistics.VideoClick(point);
        if (!isAuto && UserDataManager.GetCurrency(CurrencyType.medal) > 0)
        {
            UserDataManager.SubCurrency(CurrencyType.medal, 1);
            UserDataManager.SaveCurrency();
            Statistics.UseMedal(point);
            callback(1, "");
            return;
        }
        Statistics.VideoPlay(point);
        TeldanexAdManagr.GetInstance().ShowRewardVideo(point.ToString(), (int result, string desc) =>
        {
            if (result == 1)
            {
                Statistics.VideoSuccess(point);
                UserDataManager.AddCurrency(CurrencyType.videoTimes, 1);
                UserDataManager.SaveCurrency();
                // Enough videos watched earn a medal; its popup leads to the medal rewards.
                if (UserDataManager.GetCurrency(CurrencyType.videoTimes) >= MedalRewardManager.MedalVideos && SingleBase<OnlineParamManager>.Instance().IsOpenMedal())
                {
                    FUIPopupManager.Show(FUIWindowId.GetMedalUI);
                }
                if (isAuto)
                {
                    SingleBase<ADAutoPlayManager>.Instance().PlayAwardVideo();
                }
            }
            else
            {
                Statistics.VideoFail(point, desc);
            }
            callback(result, desc);
        }, SdkIndex(VivoLoopAdUtils.AdType.awardVideo, sdkIndex));
    }

    private static int SdkIndex(VivoLoopAdUtils.AdType type, int sdkIndex)
    {
        if (sdkIndex >= 0)
        {
            return sdkIndex;
        }
        sdkIndex = VivoLoopAdUtils.Instance.GetAdSdkIndex(type);
        VivoLoopAdUtils.Instance.AddAdSdkIndex(type);
        return sdkIndex;
    }

    public static void ShowInterstialAd()
    {
        TeldanexAdManagr.GetInstance().ShowInterstitialAd(Statistics.Video_Point_Name.autoInterstialVideo.ToString(),
            SdkIndex(VivoLoopAdUtils.AdType.insert, -1));
    }

    public static void ShowInterstialVideoAd(Action<int, string> callback, Statistics.Video_Point_Name point)
    {
        Statistics.VideoPlay(point);
        TeldanexAdManagr.GetInstance().ShowInterstitialVideoAd(point.ToString(), callback, SdkIndex(VivoLoopAdUtils.AdType.normalVideo, -1));
    }

    /// <summary>
    /// The automatic video of a level: a rewarded one, or an interstitial once today's rewarded
    /// plays reach their cap, as ADAutoPlayManager picks.
    /// </summary>
    public static void AutoPlayVideo()
    {
        if (SingleBase<ADAutoPlayManager>.Instance().GetAutoPlayType() == 2)
        {
            ShowInterstialVideoAd(delegate { }, Statistics.Video_Point_Name.autoInterstialVideo);
        }
        else
        {
            ShowRewardVideo(delegate { }, Statistics.Video_Point_Name.auto_poup, true);
        }
    }
}
