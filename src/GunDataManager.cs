using System.Collections.Generic;

/// <summary>
/// Gun unlocking over GunInfoPO. The guns to unlock are the rows with tryGun 0 and unlockodds above
/// 0, in id order; each won level adds unlockodds percent to the one being unlocked, and at 100 it
/// becomes a gun waiting in the armoury (Unclaimed) and the next one is chosen. Rows with tryGun set
/// are the guns offered for a trial.
/// </summary>
public class GunDataManager : SingleBase<GunDataManager>
{
    private List<GunInfoPO> SortedGuns()
    {
        List<GunInfoPO> list = new List<GunInfoPO>();
        foreach (GunInfoPO po in PropertyManager.GetDic<GunInfoPO>().Values)
        {
            list.Add(po);
        }
        list.Sort((a, b) => a.id.CompareTo(b.id));
        return list;
    }

    private static bool IsLocked(int id)
    {
        return !UserDataManager.User.guns.ContainsKey(id) || UserDataManager.GetGunData(id).type == GunDataType.Lock;
    }

    public void NewUnLockGun()
    {
        UnLockGunProgress unlock = UserDataManager.User.unlockGun;
        unlock.unLockGunId = -1;
        unlock.progress = 0;
        foreach (GunInfoPO po in SortedGuns())
        {
            if (po.tryGun == 0 && po.unlockodds > 0 && IsLocked(po.id))
            {
                unlock.unLockGunId = po.id;
                break;
            }
        }
    }

    /// <summary>
    /// Returns the id of the gun this progress unlocked, or -1. With add false nothing changes.
    /// </summary>
    public int AddLockGunProgress(bool add)
    {
        UnLockGunProgress unlock = UserDataManager.User.unlockGun;
        // A gun got otherwise since (a reward) is no longer the one to unlock.
        if (add && unlock.unLockGunId != -1 && !IsLocked(unlock.unLockGunId))
        {
            NewUnLockGun();
        }
        if (!add || unlock.unLockGunId == -1)
        {
            return -1;
        }
        GunInfoPO info = PropertyManager.GetValue<GunInfoPO>(unlock.unLockGunId);
        unlock.progress += info.unlockodds;
        int newGunId = -1;
        if (unlock.progress >= 100)
        {
            newGunId = unlock.unLockGunId;
            UserDataManager.GetGunData(newGunId).type = GunDataType.Unclaimed;
            NewUnLockGun();
        }
        UserDataManager.SaveUser();
        return newGunId;
    }

    public bool IsGunUnLock()
    {
        foreach (UserGun gun in UserDataManager.User.guns.Values)
        {
            if (gun.type == GunDataType.Unclaimed)
            {
                return true;
            }
        }
        return false;
    }

    public GunInfoPO GetNextTryGun()
    {
        foreach (GunInfoPO po in SortedGuns())
        {
            if (po.tryGun != 0 && po.id != UserDataManager.GetCurGunId() && IsLocked(po.id))
            {
                return po;
            }
        }
        return null;
    }
}
