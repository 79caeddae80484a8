/*
 * Turns reward entries into player state and popups. PropData resolves a reward type and value
 * into display data, reading a config id instead of a count for guns, drones and pendants.
 * RewardManager.GetReward walks a list of these, adds counted rewards to user data, unlocks or
 * shows items, opens a red packet for HongBao, then runs drone intensify and saves currency once
 * for the whole batch.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RewardManager : SingleBase<RewardManager>
{
    public static PropInfoPO GetPropInfoByRewardType(RewardType type)
    {
        // Prop records are keyed at the reward type's enum value plus 100, so a type whose value
        // is 3 reads record 103.
        return PropertyManager.GetValue<PropInfoPO>((int)type + 100);
    }
    /// <summary>
    /// 发奖励
    /// </summary>
    public static void GetReward(List<PropData> rewards)
    {
        for (int i = 0; i < rewards.Count; i++)
        {
            PropData data = rewards[i];
            // TiXian and any type without a case here is skipped without effect.
            switch (data._type)
            {
                //金币
                case RewardType.Gold:
                    UserDataManager.AddCurrency(CurrencyType.gold, data._num);
                    break;
                //勋章
                case RewardType.Medal:
                    UserDataManager.AddCurrency(CurrencyType.medal, data._num);
                    break;
                case RewardType.DroneBattery:
                    UserDataManager.AddDroneBattery(data._num);
                    break;
                case RewardType.UAV_prop_fire:
                    UserDataManager.AddDronePropFire(data._num);
                    break;
                case RewardType.UAV_prop_power:
                    UserDataManager.AddDronePropPower(data._num);
                    break;
                case RewardType.UAV_prop_firerate:
                    UserDataManager.AddDronePropFirerate(data._num);
                    break;
                case RewardType.HongBao:
                    
                    TeldanexRedPacketManager.RedPacketType redPackType = TeldanexRedPacketManager.RedPacketType.noraml2;


                    // The wait indicator is hidden and the money refreshed inside the callback;
                    // only a result type of 1 shows the amount popup, any other shows desc as a
                    // tip.
                    UIUtils.ShowWait();
                    TeldanexRedPacketManager.Instance.OpenRedPacket(redPackType, 1, 0, (type, desc, value) =>
                    {
                        UIUtils.HideWait();
                        if (type == 1)
                        {
                           SingleBase<RedPackManager>.Instance().UpdateMoney(); //产出红包刷新钱数

                            int money = int.Parse(value.redamount);
                            ArrayList newArgs = new ArrayList();
                            newArgs.Add(redPackType);
                            newArgs.Add(money);
                            FUIPopupManager.Show(FUIWindowId.GongxiHuodeUI, newArgs);
                        }
                        else
                        {
                            UIUtils.ShowAutoTip(desc);
                        }
                    });
                    break;
                case RewardType.UAV:
                    // _droneInfo is set by PropData only for UAV entries, as _gunInfo and
                    // _pendantInfo are for Gun and Pendant.
                    UserDataManager.Instance().OwnedUAV(data._droneInfo.id);
                    FUIPopupManager.Show(FUIWindowId.WurenjiAwardUI, null);
                    TutorialAudioManager.GetInstance().Drone_Owned();
                    break;
                case RewardType.Gun:
                    ArrayList args = new ArrayList();
                    args.Add(data._gunInfo.id);
                    args.Add(null);
                    FUIPopupManager.Show(FUIWindowId.NewGunUI, args);
                    break;
                case RewardType.Pendant:
                    ArrayList arg = new ArrayList();
                    arg.Add(data._pendantInfo.id);
                    FUIPopupManager.Show(FUIWindowId.UnLockPendantUI, arg);
                    break;
            }

        }

        // 0923无人机改造升级
        DroneManager.GetInstance().DroneIntensify(() => { UserDataManager.SaveDroneDattery(); });
        
        // Saved once after the loop, so currency added by all entries is stored together.
        UserDataManager.SaveCurrency();
    }
}

public class PropData
{
    public RewardType _type;

    /// <summary>
    /// A count for counted rewards; 1 for gun, drone and pendant rewards; left at 0 for types Init
    /// does not list.
    /// </summary>
    public int _num;
    public string _icon;
    public string _des;

    public PropInfoPO _info;

    /// <summary>
    /// At most one of these is filled, matching _type.
    /// </summary>
    public GunInfoPO _gunInfo;
    public DroneInfoPO _droneInfo;
    public PendantInfoPO _pendantInfo;

    /// <summary>
    /// Casts a raw integer type to RewardType; otherwise identical to the enum overload.
    /// </summary>
    public PropData(int type, int value)
    {
        _type = (RewardType)type;

        Init(value);
    }
    public PropData(RewardType type, int value)
    {
        _type = type;

        Init(value);
    }
    private void Init(int value)
    {
        // The prop record gives the default icon and description, which item rewards replace
        // below.
        _info = RewardManager.GetPropInfoByRewardType(_type);

        _icon = _info.icon;
        _des = _info.desc;

        switch (_type)
        {
            case RewardType.Gold:
            case RewardType.HongBao:
            case RewardType.TiXian:
            case RewardType.DroneBattery:
            case RewardType.UAV_prop_fire:
            case RewardType.UAV_prop_power:
            case RewardType.UAV_prop_firerate:
            case RewardType.Medal:
                _num = value;
                break;
            // For items, value is a config id: new PropData(RewardType.Gun, 5) loads gun record 5,
            // sets _num to 1 and takes its skin icon and description.
            case RewardType.Gun:
                _gunInfo = PropertyManager.GetValue<GunInfoPO>(value);
                _num = 1;
                _icon = _gunInfo.icon_skin;
                _des = _gunInfo.des;
                break;
            case RewardType.UAV:
                _droneInfo = PropertyManager.GetValue<DroneInfoPO>(value);
                _num = 1;
                _icon = _droneInfo.icon_skin;
                _des = _droneInfo.des;
                break;
            case RewardType.Pendant:
                _pendantInfo = PropertyManager.GetValue<PendantInfoPO>(value);
                _num = 1;
                _icon = _pendantInfo.icon_skin;
                _des = _pendantInfo.unlockDesc;
                break;
        }
    }
}
