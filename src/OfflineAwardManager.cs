using System;
using UnityEngine;

/// <summary>
/// Gold earned while the game was away: the minutes since the saved time, from OfflineminTime up
/// to OfflineMaxTime, times the earnings of the player's earnings level.
/// </summary>
public class OfflineAwardManager : SingleMonoBase<OfflineAwardManager>
{
    private const string TIME_KEY = "OfflineAwardTime";
    private int _awardGold;
    private bool _checked;

    /// <summary>
    /// The gold waiting to be taken; it is handed out once.
    /// </summary>
    public int GetAwardGold()
    {
        if (!_checked)
        {
            GetOfflineAward();
        }
        int gold = _awardGold;
        _awardGold = 0;
        return gold;
    }

    /// <summary>
    /// Works out the gold for the time away since SaveTime, then starts the count again from now.
    /// </summary>
    public void GetOfflineAward()
    {
        _checked = true;
        string saved = PlayerPrefs.GetString(TIME_KEY, "");
        SaveTime();
        if (saved.Equals(""))
        {
            return;
        }
        long minutes = (DateTime.Now.Ticks - long.Parse(saved)) / TimeSpan.TicksPerMinute;
        if (minutes < ConstantsInfoStatic.OfflineminTime)
        {
            return;
        }
        minutes = Math.Min(minutes, ConstantsInfoStatic.OfflineMaxTime);
        Statistics.OfflineAwardTime(minutes);
        _awardGold = (int)(minutes * UserDataManager.GetBaseEarnigs() / 60);   // earnings are per hour
    }

    public void SaveTime()
    {
        PlayerPrefs.SetString(TIME_KEY, DateTime.Now.Ticks.ToString());
        PlayerPrefs.Save();
    }

    void OnApplicationPause(bool pause)
    {
        if (pause)
        {
            SaveTime();
        }
        else
        {
            GetOfflineAward();
        }
    }

    void OnApplicationQuit()
    {
        SaveTime();
    }
}
