using System.Collections.Generic;

public class PendantManager : SingleBase<PendantManager>
{
    /// <summary>
    /// The pendant that the level unlocks next: the lowest unlock level still locked, up to the
    /// given level; null when there is none.
    /// </summary>
    public PendantInfoPO GetNextUnLock(int level)
    {
        PendantInfoPO next = null;
        foreach (PendantInfoPO info in PropertyManager.GetDic<PendantInfoPO>().Values)
        {
            if (info.unlockLevel <= level && UserDataManager.Instance().IsLockPendant(info.id)
                && (next == null || info.unlockLevel < next.unlockLevel))
            {
                next = info;
            }
        }
        return next;
    }

    /// <summary>
    /// Shows the pendant now worn wherever the player is shown.
    /// </summary>
    public void PushEquip()
    {
        PlayerInfoUtils.PlayerInfoRefresh();
    }
}
