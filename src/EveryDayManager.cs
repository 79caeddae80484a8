using System;
using UnityEngine;

/// <summary>
/// Days played and opens a day, kept in PlayerPrefs. The first open of a new day counts one more
/// day played and runs the daily resets of the managers that have one.
/// </summary>
public class EveryDayManager : SingleBase<EveryDayManager>
{
    private const string DATE_KEY = "EveryDayDate";
    private const string PLAY_DAY_KEY = "EveryDayPlayDay";
    private const string OPEN_COUNT_KEY = "EveryDayOpenCount";

    private int _playDay;
    private int _openCount;

    public EveryDayManager()
    {
        string today = DateTime.Now.ToString("yyyyMMdd");
        _playDay = PlayerPrefs.GetInt(PLAY_DAY_KEY, 0);
        _openCount = PlayerPrefs.GetInt(OPEN_COUNT_KEY, 0);
        bool newDay = !today.Equals(PlayerPrefs.GetString(DATE_KEY, ""));
        if (newDay)
        {
            _playDay++;
            _openCount = 0;
            PlayerPrefs.SetString(DATE_KEY, today);
            PlayerPrefs.SetInt(PLAY_DAY_KEY, _playDay);
        }
        _openCount++;
        PlayerPrefs.SetInt(OPEN_COUNT_KEY, _openCount);
        PlayerPrefs.Save();
        if (newDay && _playDay > 1)
        {
            UserDataManager.Instance().EveryDayOnce();
            SingleBase<ADAutoPlayManager>.Instance().EveryDayOnce();
            if (RedPackManager.Data != null)
            {
                SingleBase<RedPackManager>.Instance().EveryDayOnce();
            }
        }
    }

    /// <summary>
    /// The number of days the game was opened on, 1 on the first day.
    /// </summary>
    public int GetPlayGameDay()
    {
        return _playDay;
    }

    public int GetEveryDayOpenCount()
    {
        return _openCount;
    }

    /// <summary>
    /// The day and the open of the day, as the statistics events carry them.
    /// </summary>
    public string GetStatisticsHand()
    {
        return _playDay + "_" + _openCount;
    }

    /// <summary>
    /// Not the very first open of the game.
    /// </summary>
    public bool IsAfterFirst()
    {
        return _playDay > 1 || _openCount > 1;
    }

    /// <summary>
    /// The player came back on a later day.
    /// </summary>
    public bool IsAfterDutiful()
    {
        return _playDay > 1;
    }

    /// <summary>
    /// Offers the rating window where the online settings allow it, once the player has not rated
    /// yet and has not turned the tip off for today.
    /// </summary>
    public void OpenAppraiseUI()
    {
        if (OnlineParamManager.Instance().IsPoupAppStoreComment() && !UserDataManager.User.isOpenComment
            && !BXDateUtil.IsSameDayTip(BXDateUtil.ToDayAppraise))
        {
            FUIPopupManager.Show(FUIWindowId.PingJiaUI);
        }
    }
}
