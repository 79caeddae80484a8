using System;
using UnityEngine;

/// <summary>
/// The player's drone: called onto the field on the path of the current layout, sent to fight and
/// called back, and upgraded from the parts the player has collected.
/// </summary>
public class DroneManager : SingleMonoBase<DroneManager>
{
    public const int DEF_DRONE = 101;

    private DroneControl drone;

    public DroneControl Drone
    {
        get { return drone; }
    }

    private int UseDroneId()
    {
        int id = SingleBase<UserDataManager>.Instance().GetUseUAV();
        return id > 0 ? id : DEF_DRONE;
    }

    public void CallDrone(int id)
    {
        HideDrone();
        DroneInfoPO info = PropertyManager.GetValue<DroneInfoPO>(id);
        GameObject obj = SingleBase<ResPrefabManager>.Instance().GetPrefab(info.resId).gameObject;
        obj.transform.SetParent(transform, false);
        if (obj.GetComponentInChildren<AudioSource>() == null)
        {
            obj.AddComponent<AudioSource>();
        }
        drone = obj.GetComponent<DroneControl>();
        if (drone == null)
        {
            drone = obj.AddComponent<DroneControl>();
        }
        TerrainLevel terrain = SingleBase<TerrainDataManager>.Instance().CurTerrainData();
        drone.InitData(terrain != null && terrain.data.drone != null ? terrain.data.drone : new DroneData(), transform);
        NotificationCenter.DefaultCenter().PostNotification("callorhide_drone");
    }

    public void CallShowDrone()
    {
        if (drone == null)
        {
            CallDrone(UseDroneId());
        }
    }

    public void CallTestDrone()
    {
        CallDrone(DEF_DRONE);
    }

    public void HideDrone()
    {
        if (drone != null)
        {
            Destroy(drone.gameObject);
            drone = null;
            NotificationCenter.DefaultCenter().PostNotification("callorhide_drone");
        }
    }

    public bool CheckOwned()
    {
        return SingleBase<UserDataManager>.Instance().IsOwnedUAV(UseDroneId());
    }

    public bool CheckDrone(bool showTip)
    {
        if (drone != null)
        {
            return true;
        }
        if (showTip)
        {
            UIUtils.ShowAutoTip(ConstantsInfoStatic.DroneSignToUnlock);
        }
        return false;
    }

    /// <summary>
    /// The drone trial is over: a drone the player does not own leaves the field.
    /// </summary>
    public void TryFinished()
    {
        if (!CheckOwned())
        {
            HideDrone();
        }
    }

    public void Fight()
    {
        if (drone != null)
        {
            drone.StartMove();
        }
    }

    public void Back()
    {
        if (drone != null)
        {
            drone.BackMove();
        }
    }

    /// <summary>
    /// The page is cleared; after the level's last page the drone flies home.
    /// </summary>
    public void NextLevel()
    {
        if (drone != null && UserDataManager.User.page >= SingleBase<LevelDataManager>.Instance().CurLevelPageNum() - 1)
        {
            drone.BackMove();
        }
    }

    public void BulletTime()
    {
        if (drone != null)
        {
            drone.BulletTime();
        }
    }

    public void ResumeTime()
    {
        if (drone != null)
        {
            drone.ResumeTime();
        }
    }

    public void ResumeWait()
    {
        if (drone != null)
        {
            drone.ResumeWait();
        }
    }

    /// <summary>
    /// Turns collected parts into levels: every prop_Fire parts of the drone's row raise its damage
    /// level, prop_Power its endurance and prop_Firingrate its fire rate. The callback runs when a
    /// level was gained.
    /// </summary>
    public void DroneIntensify(Action callback)
    {
        DroneInfoPO info = PropertyManager.GetValue<DroneInfoPO>(UseDroneId());
        DroneDattery dattery = UserDataManager.GetDroneDatteryData();
        bool up = false;
        while (info.prop_Fire > 0 && dattery.prop_Fire >= info.prop_Fire)
        {
            UserDataManager.AddDronePropFire(-info.prop_Fire);
            UserDataManager.AddDroneHurtLevel(1);
            up = true;
        }
        while (info.prop_Power > 0 && dattery.prop_Power >= info.prop_Power)
        {
            UserDataManager.AddDronePropPower(-info.prop_Power);
            UserDataManager.AddDronePowerLevel(1);
            up = true;
        }
        while (info.prop_Firingrate > 0 && dattery.prop_Firingrate >= info.prop_Firingrate)
        {
            UserDataManager.AddDronePropFirerate(-info.prop_Firingrate);
            UserDataManager.AddDroneFiringrateLevel(1);
            up = true;
        }
        if (!up)
        {
            return;
        }
        if (drone != null && drone._info != null)
        {
            drone.UpdateBulletHurt();
        }
        if (callback != null)
        {
            callback();
        }
    }
}
