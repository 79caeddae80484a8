public static class PendantUtils
{
    /// <summary>
    /// The pendant worn, else the next one the player's level unlocks.
    /// </summary>
    public static PendantInfoPO CurPendantInfo()
    {
        if (UserDataManager.Instance().IsEquipPendant())
        {
            return PropertyManager.GetValue<PendantInfoPO>(UserDataManager.Instance().GetUsePendantId());
        }
        return PendantManager.Instance().GetNextUnLock(UserDataManager.User.level);
    }

    /// <summary>
    /// Wears the pendant; push shows it at once.
    /// </summary>
    public static void DressOnPass(PendantInfoPO info, bool push)
    {
        UserDataManager.Instance().SetUsePendant(info.id);
        if (push)
        {
            PendantManager.Instance().PushEquip();
        }
    }
}
