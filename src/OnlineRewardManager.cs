using System.Collections.Generic;

/// <summary>
/// The online-time rewards of today: the OnlineInfoPO rows in id order, each claimable once its
/// onlineTime (seconds online today) is reached.
/// </summary>
public class OnlineRewardManager : SingleBase<OnlineRewardManager>
{
    private List<OnlineInfoPO> _infos;

    public List<OnlineInfoPO> infos
    {
        get
        {
            if (_infos == null)
            {
                _infos = new List<OnlineInfoPO>();
                foreach (OnlineInfoPO info in PropertyManager.GetDic<OnlineInfoPO>().Values)
                {
                    _infos.Add(info);
                }
                _infos.Sort((a, b) => a.id.CompareTo(b.id));
            }
            return _infos;
        }
    }

    /// <summary>
    /// The first reward not yet taken, or null when every reward of the day is taken.
    /// </summary>
    public OnlineInfoPO GetCurRewardInfo()
    {
        foreach (OnlineInfoPO info in infos)
        {
            if (!UserDataManager.IsGetOnlineReward(info.id))
            {
                return info;
            }
        }
        return null;
    }
}
