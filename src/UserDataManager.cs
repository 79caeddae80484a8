/*
 * Holds the player's saved state in one singleton: profile, currencies, online-reward timer,
 * sign-in days, pendants, UAVs, drone battery, and completed levels and challenges. Init loads
 * each object from PlayerPrefs, where it is stored as DataContract JSON under its type name plus a
 * suffix. A missing key yields a new default object. Static helpers reach the singleton directly,
 * and the User property runs Init on first use. Some mutators save straight away, but others
 * change memory only (currency, drone props, kill counts, rocket progress) until SaveAllData or a
 * dedicated Save method writes them.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization.Json;
using System.IO;
using System.Text;
using System;


public class UserDataManager : SingleBase<UserDataManager>
{
    /// <summary>
    /// A null _userData means Init has not loaded anything yet. Both Init and the User property
    /// test it.
    /// </summary>
    private UserData _userData;
    private Currency _currency;//货币
    private OnlineReward _onlineReward;//在线奖励
    private LocalSign _localSign;
    private DroneDattery _droneDattery;//无人机电池
    private CompleteLevel _completeLevel;//已完成的每关数据
    private ChallengeLevel _challengeLevel;//挑战关每一关的完成情况
    private PendantData _pendantData;//皮肤数据
    private UAVBean _uavData;//无人机数据
    /// <summary>
    /// This is the starting curGunId of a new UserData, and it is the only gun that GetGunData
    /// marks as owned when it creates the gun's record.
    /// </summary>
    public const int DEF_GUN = 101;//默认枪
    /// <summary>
    /// This is appended to every PlayerPrefs key read or written here. Changing it switches all
    /// loads and saves to a separate set of keys.
    /// </summary>
    private string newEditionId = "";

    public void Init()
    {
        // The guard makes repeated calls harmless, so the lazy call from User and any explicit
        // call load the data only once. Static helpers that read _currency, _droneDattery and the
        // other fields directly need Init to have run, because only User triggers it on demand.
        if (_userData != null)
        {
            return;
        }
        _userData = DataRead<UserData>();
        _currency = DataReadCurrency();
        _onlineReward = DataRead<OnlineReward>();
        _localSign = DataRead<LocalSign>();
        _pendantData = DataRead<PendantData>();
        _droneDattery = DataRead<DroneDattery>();
        _uavData = DataRead<UAVBean>();
        _completeLevel = DataRead<CompleteLevel>();
        _challengeLevel = DataRead<ChallengeLevel>();
        // -1 is the default for UnLockGunProgress, so a fresh save gets a new unlock target chosen
        // here.
        if (_userData.unlockGun.unLockGunId == -1)
        {
            SingleBase<GunDataManager>.Instance().NewUnLockGun();
        }
        // page is reset on every load, so a saved value never carries into a new session.
        _userData.page = 0;

        AchievementUtils.Init();

        // The guard above stops a second Init from getting here, so one timer runs.
        SingleMonoBase<CoroutineManger>.GetInstance().StartCoroutine(OnlineTimeUpdate());
    }

    public void RecordSign()//UserDataManager.RecordSign
    {
        // The list is built only once, with one entry per SignInfoPO row and days numbered from 1.
        // After that, only the canget flags are refreshed.
        if (_localSign.SignData.Count <= 0)
        {
            IDictionary<int, SignInfoPO> dic = PropertyManager.GetDic<SignInfoPO>();
            for (int i = 1; i <= dic.Count; ++i)
            {
                LocalSignData data = new LocalSignData();
                data.day = i;
                data.canget = false;
                data.isalreadyget = false;
                _localSign.SignData.Add(data);
            }
        }
        _localSign._loadDay = SingleBase<EveryDayManager>.Instance().GetPlayGameDay();
        for (int i = 0; i < _localSign.SignData.Count; ++i)
        {
            // A day can be claimed once the play-day count reaches it. For example, with _loadDay
            // 3, days 1 to 3 get canget true and day 4 onward get false.
            _localSign.SignData[i].canget = _localSign._loadDay >= _localSign.SignData[i].day;
        }
        SaveSign();
    }

    public LocalSign GetSign()
    {
        return _localSign;
    }

    IEnumerator OnlineTimeUpdate()
    {
        // The counter goes up once per second but is not saved here. SaveOnlineReward or
        // SaveAllData writes it.
        while (_onlineReward != null)
        {
            _onlineReward.OnlineSecondTime++;
            yield return new WaitForSeconds(1);
        }
    }

    public void EveryDayOnce()
    {
        // 每天重置一次
        Debug.Log("userEveryDayOnce");

        // 每天完成战斗的次数，用于弹出评论窗口
        User.everyDayBattleCount = 0;

        // 重置在线奖励
        UserDataManager.Instance()._onlineReward.Clear();
    }

    public int GetEveryDayBattleCount()
    {
        return User.everyDayBattleCount;
    }

    public void AddEveryDayBattleCount()
    {
        ++User.everyDayBattleCount;

        DataSave(User);
    }

    public static Dictionary<int, int> GetBubbleList()
    {
        // Creates the dictionary on first use if the loaded user data has none.
        if (User.bubbleList == null)
        {
            User.bubbleList = new Dictionary<int, int>();
        }

        return User.bubbleList;
    }

    public bool IsBubbleShow(int id)
    {
        Dictionary<int, int> list = GetBubbleList();
        return list.ContainsKey(id) && list[id] != 0;
    }

    public void UseBubble(int id)
    {
        Dictionary<int, int> list = GetBubbleList();
        if (list.ContainsKey(id))
        {
            // The key is kept with value 0, so IsBubbleShow reports it hidden. The user data is
            // saved whether or not the id existed.
            list[id] = 0;
        }
        SaveUser();
    }

    public void AddBubble()
    {
        // Each call turns on at most one bubble. Bubble 1 comes first, and bubble 3 is handled
        // only while bubble 1 is already showing.
        Dictionary<int, int> list = GetBubbleList();

        // 第一个泡泡
        if (!IsBubbleShow(1))
        {
            if (list.ContainsKey(1))
            {
                list[1] = 1;
                SaveUser();
            }
            else
            {
                list.Add(1, 1);
                SaveUser();
            }
        }
        else
        if (!IsBubbleShow(3))
        {
            if (list.ContainsKey(3))
            {
                list[3] = 3;
                SaveUser();
            }
            else
            {
                list.Add(3, 1);
                SaveUser();
            }
        }

    }

    //UAV
    public bool IsLockUAV(int id)
    {
        // An id with no entry counts as not locked here. IsLockPendant, by contrast, treats an
        // unknown id as locked.
        if (_uavData.have.ContainsKey(id))
        {
            if (_uavData.have[id].type == GunDataType.Lock)
            {
                return true;
            }
            return false;
        }
        return false;
    }

    public bool IsOwnedUAV(int id)
    {
        if (_uavData.have.ContainsKey(id))
        {
            if (_uavData.have[id].type == GunDataType.Owned)
            {
                return true;
            }
            return false;
        }
        return false;
    }

    public void OwnedUAV(int id, bool setUse = true)
    {
        // The entry is created or overwritten as Owned, and with setUse it also becomes the
        // equipped UAV. The UAV data is saved in every case.
        if (!_uavData.have.ContainsKey(id))
        {
            _uavData.have.Add(id, new UAVData { type = GunDataType.Owned });
        }
        else
        {
            _uavData.have[id].type = GunDataType.Owned;
        }
        if (setUse)
        {
            _uavData.useId = id;
        }
        DataSave(_uavData);
    }

    public int GetUseUAV()
    {
        return _uavData.useId;
    }

    //pendant
    public bool IsLockPendant(int id)
    {
        // A pendant with no entry counts as locked.
        if (_pendantData.have.ContainsKey(id))
        {
            if (_pendantData.have[id].type == GunDataType.Lock)
            {
                return true;
            }
            return false;
        }
        return true;
    }

    public bool HavePendantOwned(int id)
    {
        if (_pendantData.have.ContainsKey(id) && _pendantData.have[id].type == GunDataType.Owned)
        {
            return true;
        }
        return false;
    }
    public bool HavePendantUnclaimed(int id)
    {
        if (_pendantData.have.ContainsKey(id) && _pendantData.have[id].type == GunDataType.Unclaimed)
        {
            return true;
        }
        return false;
    }

    public void UnlockPendant(int id)
    {
        // Whatever state was stored is overwritten with Unclaimed, including an Owned state.
        // OwnedPendant is what moves a pendant to Owned.
        if (!_pendantData.have.ContainsKey(id))
        {
            _pendantData.have.Add(id, new PendantBean { type = GunDataType.Unclaimed });
        }
        else
        {
            _pendantData.have[id].type = GunDataType.Unclaimed;
        }
        DataSave(_pendantData);
    }

    public void OwnedPendant(int id)
    {
        if (!_pendantData.have.ContainsKey(id))
        {
            _pendantData.have.Add(id, new PendantBean { type = GunDataType.Owned });
        }
        else
        {
            _pendantData.have[id].type = GunDataType.Owned;
        }
        DataSave(_pendantData);
    }

    public void SetUsePendant(int id)
    {
        _pendantData.useId = id;
        DataSave(_pendantData);
    }

    public int GetUsePendantId()
    {
        return _pendantData.useId;
    }

    public bool IsEquipPendant()
    {
        // useId starts at 0, so any positive id counts as equipped.
        return (_pendantData.useId > 0);
    }

    //挑战关卡相关
    public bool IsChallengeComplete(int id)
    {
        return _challengeLevel.complete.Contains(id);
    }

    public void SaveChallengeComplete(int id)
    {
        // The challenge data is saved even when the id was already recorded.
        if (!_challengeLevel.complete.Contains(id))
        {
            _challengeLevel.complete.Add(id);
        }
        DataSave(_challengeLevel);
    }

    public static void AddTryRocket(float value = 0.0f)
    {
        //首次 30 后面都是 15 一次
        if (User.firstTryRocket == 0)
        {
            User.tryRocketProgress += (value == 0) ? ConstantsInfoStatic.AddfirstTryRocketValue : value;
        }
        else
        {
            User.tryRocketProgress += (value == 0) ? ConstantsInfoStatic.AddTryRocketValue : value;
        }

        if (User.tryRocketProgress >= 100)
        {
            User.tryRocketProgress = 100;
            ++User.firstTryRocket;
        }

        NotificationCenter.DefaultCenter().PostNotification("UI_ADD_TRY_ROCKET_P");
    }

    public static bool CanTryRocket()
    {
        return GetTryRocket() >= 100;
    }

    public static float GetTryRocket()
    {
        return User.tryRocketProgress;
    }

    public static void ResetTryRocket()
    {
        // Only memory changes here: there is no save and no UI notification.
        User.tryRocketProgress = 0;
    }

    public static UserData User
    {
        get
        {
            // The first access anywhere runs Init, which loads every saved object and not just the
            // user data.
            if (SingleBase<UserDataManager>.Instance()._userData == null)
            {
                SingleBase<UserDataManager>.Instance().Init();
            }
            return SingleBase<UserDataManager>.Instance()._userData;
        }
    }

    public static int GetCurGunId()
    {
        return UserDataManager.User.curGunId;
    }

    public static float GetBaseDamage()
    {
        // Battle damage uses atkLevel - 1, so level 1 gives GetDamage(0) = 0. The UI value below
        // uses atkLevel and therefore runs one level ahead.
        return GetDamage(UserDataManager.User.atkLevel - 1);
    }

    public static float GetUIBaseDamage()
    {
        return GetDamage(UserDataManager.User.atkLevel);
    }

    public static bool IsPopupLackOfDamageUI()
    {
        // Returns false once the "lackofdamage" tip has been handled for the same day according to
        // BXDateUtil.
        if(BXDateUtil.IsSameDayTip("lackofdamage"))
        {
            return false;
        }
        float damage = GetBaseDamage() + SingleMonoBase<GunManager>.GetInstance().GetGunAtk();
        if (Global.GameModel == GameModel.Normal)
        {
            LevelInfoPO levelInfo = SingleBase<LevelDataManager>.Instance().GetLevelInfo(User.level);
            if(!SingleBase<LevelDataManager>.Instance().IsFlyerLevel(levelInfo))
            {
                float enemyLife = SingleBase<LevelDataManager>.Instance().GetEenemyALife();
                // The popup is wanted when two headshots still cannot kill enemy A. For example,
                // damage 10 with HIT_HEAD_RATIO 2 gives 40, which is below a life of 50, so the
                // result is true.
                if (damage * Global.HIT_HEAD_RATIO * 2 < enemyLife)
                {
                    return true;
                }
            }
        }
        return false;
    }

    public static int GetUpgreadDamageCost()
    {
        return GetUpgreadDamageCost(UserDataManager.User.atkLevel);
    }

    private static int GetUpgreadDamageCost(int level)
    {
        // The cost is A·level^B + C·level + D, truncated to int.
        int cost = (int)(ConstantsInfoStatic.GunDamageGoldA * Mathf.Pow(level, ConstantsInfoStatic.GunDamageGoldB)
             + level * ConstantsInfoStatic.GunDamageGoldC + ConstantsInfoStatic.GunDamageGoldD);
        return cost;
    }

    private static float GetDamage(int level)
    {
        // Level 0 returns 0 instead of the constant term C. Any other level gets A·level^B + C.
        if (level == 0)
        {
            return 0;
        }
        float atk = ConstantsInfoStatic.GunDamageA * Mathf.Pow(level, ConstantsInfoStatic.GunDamageB) + ConstantsInfoStatic.GunDamageC;
        return atk;
    }

    //离线收益
    public static int GetBaseEarnigs()
    {
        return (int)GetEarnigs(UserDataManager.User.earningsLevel);
    }

    public static float GetEarnigs(int level)
    {
        // This uses level - 1, so at level 1 the power term is 0 for a positive exponent and the
        // result is OfflineAwardC.
        return ConstantsInfoStatic.OfflineAwardA * Mathf.Pow(level - 1, ConstantsInfoStatic.OfflineAwardB) + ConstantsInfoStatic.OfflineAwardC;
    }

    public static int GetUpgreadEarnigsCost()
    {
        int level = UserDataManager.User.earningsLevel;

        // This has the same shape as the damage upgrade cost, but with the offline-award constants
        // and the current earningsLevel.
        return (int)(ConstantsInfoStatic.OfflineAwardGoldA * Mathf.Pow(level, ConstantsInfoStatic.OfflineAwardGoldB) + level * ConstantsInfoStatic.OfflineAwardGoldC + ConstantsInfoStatic.OfflineAwardGoldD);
    }

    /// <summary>
    /// 记录通关关卡
    /// </summary>
    /// <param name="level">The level.</param>
    public void CompleteLevelPage(int level, int page)
    {
        HashSet<int> set;
        if (!_completeLevel.data.TryGetValue(level, out set))
        {
            set = new HashSet<int>();
            _completeLevel.data.Add(level, set);
        }
        // Saving happens only when the page is new to that level.
        if (!set.Contains(page))
        {
            set.Add(page);
            DataSave(_completeLevel);
        }
    }

    /// <summary>
    /// 判断某一关是否已经玩过
    /// </summary>
    /// <param name="level">The level.</param>
    public bool isCompleteLevelPage(int level, int page)
    {
        HashSet<int> set;
        if (!_completeLevel.data.TryGetValue(level, out set))
            return false;
        if (!set.Contains(page))
            return false;
        return true;
    }

	public static UserGun GetGunData(int id)
	{
		UserGun userGun;
		// A gun seen for the first time gets a record with its default attribute levels and color
		// 1. The record is added to User.guns but is not saved here.
		if (!User.guns.TryGetValue(id, out userGun))
		{
			userGun = new UserGun();
            GunInfoPO gunInfoPo = PropertyManager.GetValue<GunInfoPO>(id);
			for (int i = 0; i < gunInfoPo.defLevel.Count; i++)
			{
				int def = gunInfoPo.defLevel[i];
				// Attribute keys start at 1, with defLevel index i stored under key i+1.
				// GetGunAttr looks them up by the GunAttrType value.
				userGun.attr.Add(i+1, def);
			}
			userGun.color.Add(1);
            if (id == DEF_GUN)
            {
                userGun.type = GunDataType.Owned;
            }
			User.guns.Add(id, userGun);
		}
		return userGun;
    }

    public static float GetGunAttr(int id, GunAttrType type)
    {
        UserGun userGun = GetGunData(id);
        GunInfoPO gunInfoPo = PropertyManager.GetValue<GunInfoPO>(id);
        // The value returned comes from the gun's config entry: atk, capacity, or motility for any
        // other type.
        var level = userGun.attr[(int)type]; //等级
        if(type == GunAttrType.atk)
        {
            return gunInfoPo.atk;
        }
        if (type == GunAttrType.capacity)
        {
            return gunInfoPo.capacity;
        }
        return gunInfoPo.motility;
    }

    public static void SetOwnedGun(int id, bool isSave = true)
    {
        UserGun userGun = GetGunData(id);
        // The achievement counts only when a gun changes to Owned and its id is below
        // RES_ID_RECTOR.
        if(userGun.type != GunDataType.Owned && id < Global.RES_ID_RECTOR)
        {
            AchievementUtils.UpdateTimes(AchievementType.UnlockGun, 1);//成就
        }
        userGun.type = GunDataType.Owned;
        if (isSave)
        {
            SaveUser();
        }
        // The notification is posted even when isSave is false.
        NotificationCenter.DefaultCenter().PostNotification("REFRESH_RED_HOT");
    }

    public static void SetSelectGun(int id, bool isSave = true)
    {
        User.curGunId = id;
        if (isSave)
        {
            SaveUser();
        }
    }

    public static void AddCurrGunKillNumber(bool shotInHead = false)
    {
        // Kill counts change memory only and are written with the next user save.
        UserGun userGun = GetGunData(SingleMonoBase<GunManager>.GetInstance().GetCurrGun().data.gunId);
        if (userGun != null)
        {
            userGun.killNumber ++;
            if(shotInHead)
            {
                userGun.shotInHead ++;
            }
        }
    }

    /// <summary>
    /// 增加货币
    /// </summary>
    /// <param name="type">The type.</param>
    /// <param name="value">The value.</param>
    public static void AddCurrency(int type, int value)
    {
        AddCurrency((CurrencyType)type, value);
    }

    public static void AddCurrency(CurrencyType type, int value, bool refreshUI = true)
    {
        if(type == CurrencyType.gold)
        {
            //发送成就通知：金币获得
            AchievementUtils.UpdateTimes(AchievementType.GoldGain, value);
        }
        // The balance is not saved here. SaveCurrency or SaveAllData persists it.
        SingleBase<UserDataManager>.Instance()._currency.value[(int)type] += value;

        if (refreshUI)
        {
            NotificationCenter.DefaultCenter().PostNotification("update_currency");
        }
    }

	public void RefreshCurrencyUI(float time)
	{
		// Delays the update_currency notification by time seconds.
		SingleMonoBase<CoroutineManger>.GetInstance().StartCoroutine(RefreshCUI(time));
	}

    IEnumerator RefreshCUI(float time)
    {
        yield return new WaitForSeconds(time);

        NotificationCenter.DefaultCenter().PostNotification("update_currency");
    }

    public static int GetCurrency(CurrencyType type)
    {
        int _type = (int)type;

        // A stored array shorter than the enum index is grown to 8 slots, keeping the old values,
        // then saved, and the lookup is retried. For example, a saved array of length 5 read with
        // index 6 becomes 8 slots and returns 0.
        if (SingleBase<UserDataManager>.Instance()._currency.value.Length > _type)
        {
            return SingleBase<UserDataManager>.Instance()._currency.value[_type];
        }
        else
        {
            int[] newValue = new int[8];
            for (int i = 0; i < SingleBase<UserDataManager>.Instance()._currency.value.Length; ++i)
            {
                newValue[i] = SingleBase<UserDataManager>.Instance()._currency.value[i];
            }
            SingleBase<UserDataManager>.Instance()._currency.value = newValue;
            SaveCurrency();
            Debug.LogError("Currency Out of Index!");
            return GetCurrency(type);
        }
    }

    public static void SubCurrency(CurrencyType type, int value)
    {
        // There is no floor at zero and no save here. TrySubCurrency is the checked path.
        SingleBase<UserDataManager>.Instance()._currency.value[(int)type] -= value;
        NotificationCenter.DefaultCenter().PostNotification("update_currency");
    }

    public static void SubCurrency(int type, int value)
    {
        SubCurrency((CurrencyType)type, value);
    }

    public static bool TrySubCurrency(CurrencyType type, int value, bool real = true)
    {
        // With real false, this only tests affordability. For example, 40 gold and a cost of 50
        // returns false, while a cost of 40 returns true and leaves 0 gold when real is true.
        if (UserDataManager.GetCurrency(type) - value >= 0)
        {
            if (real)
            {
                SubCurrency(type, value);
            }
            return true;
        }
        return false;
    }

    public static bool TrySubCurrency(int type, int value, bool real = true)
    {
        return TrySubCurrency((CurrencyType)type, value, real);
    }

    public void ResetCurrency(CurrencyType type)
    {
        // There is no save and no UI notification here.
        _currency.value[(int)type] = 0;
    }

    public static void RecordOnlineReward(int id)
    {
        if (SingleBase<UserDataManager>.Instance()._onlineReward == null)
        {
            return;
        }
        // Ids are stored once each, in memory only until the online reward is saved.
        if (!SingleBase<UserDataManager>.Instance()._onlineReward.RewardIds.Contains(id))
        {
            SingleBase<UserDataManager>.Instance()._onlineReward.RewardIds.Add(id);
        }
    }

    public static bool IsGetOnlineReward(int id)
    {
        if (SingleBase<UserDataManager>.Instance()._onlineReward == null)
        {
            // Before Init, every reward is reported as already taken, so none can be granted.
            return true;
        }
        return SingleBase<UserDataManager>.Instance()._onlineReward.RewardIds.Contains(id);
    }

    public static int OnlineRewardTime()
    {
        if (SingleBase<UserDataManager>.Instance()._onlineReward == null)
        {
            return 0;
        }
        return SingleBase<UserDataManager>.Instance()._onlineReward.OnlineSecondTime;
    }

    //无人机电池
    public static bool IsDroneDatteryEnergy()
    {
        // The drone can fly while the current battery has charge or a spare battery is left.
        return SingleBase<UserDataManager>.Instance()._droneDattery.curEnergy > 0 || SingleBase<UserDataManager>.Instance()._droneDattery.number > 0;
    }

    public static DroneDattery GetDroneDatteryData()
    {
        return SingleBase<UserDataManager>.Instance()._droneDattery;
    }

    public static void AddDronePropFire(int num)
    {
        // Prop counters are clamped at 0 but not saved.
        SingleBase<UserDataManager>.Instance()._droneDattery.prop_Fire += num;
        if (SingleBase<UserDataManager>.Instance()._droneDattery.prop_Fire < 0)
        {
            SingleBase<UserDataManager>.Instance()._droneDattery.prop_Fire = 0;
        }
    }

    public static void AddDronePropPower(int num)
    {
        SingleBase<UserDataManager>.Instance()._droneDattery.prop_Power += num;
        if (SingleBase<UserDataManager>.Instance()._droneDattery.prop_Power < 0)
        {
            SingleBase<UserDataManager>.Instance()._droneDattery.prop_Power = 0;
        }
    }

    public static void AddDronePropFirerate(int num)
    {
        SingleBase<UserDataManager>.Instance()._droneDattery.prop_Firingrate += num;
        if (SingleBase<UserDataManager>.Instance()._droneDattery.prop_Firingrate < 0)
        {
            SingleBase<UserDataManager>.Instance()._droneDattery.prop_Firingrate = 0;
        }
    }

    public static void AddDroneHurtLevel(int num)
    {
        // Levels only ever rise, and zero or negative input is ignored. Nothing is saved here.
        if (num > 0)
        {
            SingleBase<UserDataManager>.Instance()._droneDattery.Hurt_level += num;
        }
    }

    public static void AddDronePowerLevel(int num)
    {
        if (num > 0)
        {
            SingleBase<UserDataManager>.Instance()._droneDattery.Power_level += num;
        }
    }

    public static void AddDroneFiringrateLevel(int num)
    {
        if (num > 0)
        {
            SingleBase<UserDataManager>.Instance()._droneDattery.Firingrate_level += num;
        }
    }

    public static void AddDroneBattery(int num)
    {
        if (num > 0)
        {
            SingleBase<UserDataManager>.Instance()._droneDattery.number += num;
        }
        // The battery data is saved even when num is zero or negative.
        SaveDroneDattery();
    }

    public static void SetTestBattery(int battery)
    {
        SingleBase<UserDataManager>.Instance()._droneDattery.number = battery;
        SingleBase<UserDataManager>.Instance()._droneDattery.curEnergy = 0.0f;
        SaveDroneDattery();
    }

    public static void ReduceDroneDattery(float percent)
    {
        if (SingleBase<UserDataManager>.Instance()._droneDattery == null)
        {
            return;
        }
        // When the charge drops below 0 and a spare exists, one battery is swapped in by adding
        // 100. For example, 3 minus 5 gives -2, which becomes 98, and number goes from 2 to 1.
        // With no spare, the charge stays negative and IsDroneDatteryEnergy returns false.
        SingleBase<UserDataManager>.Instance()._droneDattery.curEnergy -= percent;

        if (SingleBase<UserDataManager>.Instance()._droneDattery.curEnergy < 0 && SingleBase<UserDataManager>.Instance()._droneDattery.number > 0)
        {
            SingleBase<UserDataManager>.Instance()._droneDattery.curEnergy += 100;
            --SingleBase<UserDataManager>.Instance()._droneDattery.number;
        }
        SaveDroneDattery();
        NotificationCenter.DefaultCenter().PostNotification("DRONE_FLUSH_BATTERY");
    }

    public static int GetLoadDay()
    {
        if (SingleBase<UserDataManager>.Instance()._localSign == null)
        {
            return 0;
        }

        return SingleBase<UserDataManager>.Instance()._localSign._loadDay;
    }

    public static LocalSignData GetSignData(int day)
    {
        if (SingleBase<UserDataManager>.Instance()._localSign == null)
        {
            return null;
        }

        // This is a linear search by day number, returning null when no entry matches.
        for (int i = 0; i < SingleBase<UserDataManager>.Instance()._localSign.SignData.Count; ++i)
        {
            if (SingleBase<UserDataManager>.Instance()._localSign.SignData[i].day == day)
            {
                return SingleBase<UserDataManager>.Instance()._localSign.SignData[i];
            }
        }
        return null;
    }

    public static bool CanSignWindowAutoShow()
    {
        if (SingleBase<UserDataManager>.Instance()._localSign == null)
        {
            return false;
        }

        for (int i = 0; i < SingleBase<UserDataManager>.Instance()._localSign.SignData.Count; ++i)
        {
            if (SingleBase<UserDataManager>.Instance()._localSign.SignData[i].canget
                && !SingleBase<UserDataManager>.Instance()._localSign.SignData[i].isalreadyget)
            {
                return true;
            }
        }
        return false;
    }

    //有没有没领取的奖励
    public static bool CanSignWindowNoAward()
    {
        if (SingleBase<UserDataManager>.Instance()._localSign == null)
        {
            return false;
        }

        for (int i = 0; i < SingleBase<UserDataManager>.Instance()._localSign.SignData.Count; ++i)
        {
            // This is true while any day remains unclaimed, whether or not it is claimable yet.
            if (!SingleBase<UserDataManager>.Instance()._localSign.SignData[i].isalreadyget)
            {
                return true;
            }
        }
        return false;
    }


    //有没有灯泡提示
    public static bool SignBulb()
    {
        if (SingleBase<UserDataManager>.Instance()._localSign == null)
        {
            return false;
        }

        for (int i = 0; i < SingleBase<UserDataManager>.Instance()._localSign.SignData.Count; ++i)
        {
            if (SingleBase<UserDataManager>.Instance()._localSign.SignData[i].canget
                && !SingleBase<UserDataManager>.Instance()._localSign.SignData[i].isalreadyget)
            {
                return true;
            }
        }
        return false;
    }

    public static void GetAward(int day, System.Action<int, string, bool> callBack)
    {
        // Only the entry whose day matches gets a callback, with a success or refusal message. No
        // callback runs when the day is missing. The sign data is saved whether or not anything
        // changed. No reward is granted here.
        for (int i = 0; i < SingleBase<UserDataManager>.Instance()._localSign.SignData.Count; ++i)
        {
            if (SingleBase<UserDataManager>.Instance()._localSign.SignData[i].day == day)
            {
                if (SingleBase<UserDataManager>.Instance()._localSign.SignData[i].canget)
                {
                    if (!SingleBase<UserDataManager>.Instance()._localSign.SignData[i].isalreadyget)
                    {
                        SingleBase<UserDataManager>.Instance()._localSign.SignData[i].isalreadyget = true;
                        if (callBack != null)
                        {
                            callBack(day, "签到成功", true);
                        }
                    }
                    else
                    {
                        if (callBack != null)
                        {
                            callBack(day, "已近签到过", false);
                        }
                    }
                }
                else
                {
                    if (callBack != null)
                    {
                        callBack(day, "登录时间不够", false);
                    }
                }
            }
        }
        SaveSign();
    }

    public static void SaveAllData()
    {
        // Only the user, currency and online-reward objects are written here. The other objects
        // are saved by their own methods.
        SingleBase<UserDataManager>.Instance().DataSave(SingleBase<UserDataManager>.Instance()._userData);
        SaveCurrency();
        SaveOnlineReward();
    }

    public static void SaveCurrency()
    {
        SingleBase<UserDataManager>.Instance().DataSave(SingleBase<UserDataManager>.Instance()._currency);
    }

    public static void SaveOnlineReward()
    {
        SingleBase<UserDataManager>.Instance().DataSave(SingleBase<UserDataManager>.Instance()._onlineReward);
    }

    public static void SaveSign()
    {
        SingleBase<UserDataManager>.Instance().DataSave(SingleBase<UserDataManager>.Instance()._localSign);
    }

    public static void SaveDroneDattery()
    {
        SingleBase<UserDataManager>.Instance().DataSave(SingleBase<UserDataManager>.Instance()._droneDattery);
    }

    public static void SaveUser()
    {
        SingleBase<UserDataManager>.Instance().DataSave(SingleBase<UserDataManager>.Instance()._userData);
    }

    /// <summary>
    /// A new save starts with 50 gold and 0 in every other currency slot.
    /// </summary>
    Currency DataReadCurrency()
    {
        // This uses the same key scheme as DataRead and exists only to seed the starting gold.
        string key = typeof(Currency).ToString() + newEditionId;
        if (PlayerPrefs.HasKey(key))
        {
            return JsonToObject<Currency>(PlayerPrefs.GetString(key));
        }
        else
        {
            Currency currency = new Currency();
            currency.value[(int)CurrencyType.gold] = 50;
            return currency;
        }
    }

    T DataRead<T>() where T : new()
    {
        // The key is the type's full name plus newEditionId, and a missing key returns the type's
        // default object. Exceptions from parsing stored JSON reach the caller, which is Init.
        string key = typeof(T).ToString() + newEditionId;
        if (PlayerPrefs.HasKey(key))
        {
            return JsonToObject<T>(PlayerPrefs.GetString(key));
        }
        else
        {
            return new T();
        }
    }

    void DataSave<T>(T t)
    {
        string str = ObjectToJSON<T>(t);
        // The key uses typeof(T), so the static type passed in must match the type it is later
        // read back as. Only SetString is called, so when PlayerPrefs reach disk is left to Unity.
        PlayerPrefs.SetString(typeof(T).ToString() + newEditionId, str);
    }


    public static T JsonToObject<T>(string jsonText)
    {
        DataContractJsonSerializer js = new DataContractJsonSerializer(typeof(T));
        T t;
        // The text is decoded as UTF-8 bytes to match what ObjectToJSON reads back.
        using (var ms = new MemoryStream(Encoding.UTF8.GetBytes(jsonText)))
        {

            t = (T)js.ReadObject(ms);
            ms.Dispose();
        }
        return t;
    }

    public static string ObjectToJSON<T>(T obj)
    {
        DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(T));
        string result = string.Empty;
        MemoryStream ms = new MemoryStream();
        serializer.WriteObject(ms, obj);
        // The stream is rewound after writing so the reader returns the whole JSON text.
        ms.Seek(0, SeekOrigin.Begin);
        using (var sr = new StreamReader(ms))
        {
            result = sr.ReadToEnd();
        }
        return result;
    }
}

/// <summary>
/// Field values here are the defaults of a brand-new save, used whenever PlayerPrefs has no
/// UserData key.
/// </summary>
public class UserData
{
    public int curGunId = UserDataManager.DEF_GUN;
    public int atkLevel = 1;
    public int earningsLevel = 1;
    public int level = 1;
    public UnLockGunProgress unlockGun = new UnLockGunProgress();
    public Dictionary<int, UserGun> guns = new Dictionary<int, UserGun>();
    public List<int> achievements = new List<int>();
    public List<int> tutorialDatas = new List<int>();
    public float tryRocketProgress = 0;
    public int vibrate = 1;
    public int page = 0;
    public Dictionary<int, int> bubbleList = new Dictionary<int, int>();
    public int medalRewardTimes = 0; // 看奖励拿勋章次数
    public int levelRedpacketCount = 0; // 领取关卡红包数量
    public bool isOpenComment = false;//是否已打评论
    public int firstTryRocket = 0;//首次使用过火箭筒
    public int playNewGunSound = 0;//新枪音效
    public int playNewPendantSound = 0;//新挂件音效
    public int everyDayBattleCount = 0; // 每天完成战斗的次数，用于弹出评论窗口
}

public class CompleteLevel
{
    /// <summary>
    /// Maps a level to the set of page numbers completed within it.
    /// </summary>
    public Dictionary<int, HashSet<int>> data = new Dictionary<int, HashSet<int>>();
}

public class ChallengeLevel
{
    public HashSet<int> complete = new HashSet<int>();
}

public class UAVBean
{
    public int useId = 0;
    /// <summary>
    /// key == 无人机Id
    /// </summary>
    public Dictionary<int, UAVData> have = new Dictionary<int, UAVData>();
}

public class UAVData
{
    public GunDataType type = GunDataType.Lock;
}

public class PendantBean
{
    public GunDataType type = GunDataType.Lock;
}

public class Currency//货币
{
    /// <summary>
    /// The array has one slot per CurrencyType value. GetCurrency grows shorter saved arrays to
    /// this length.
    /// </summary>
    public int[] value = new int[8];
}

public class OnlineReward //每天在线奖励数据
{
    //0开始在线时长(秒)
    public int OnlineSecondTime = 0;
    //已领取id数据
    public List<int> RewardIds = new List<int>();

    /// <summary>
    /// Called from EveryDayOnce to start a new day's timer and claims.
    /// </summary>
    public void Clear()
    {
        OnlineSecondTime = 0;
        RewardIds.Clear();
    }
}

public class LocalSign
{
    //加载的天数   单个个数
    public int _loadDay = 0;
    //累计签到天数  单个个数
    public int _signDay = 0;

    //签到信息
    public List<LocalSignData> SignData = new List<LocalSignData>();
}

public class LocalSignData
{
    /// <summary>
    /// day starts at 1. canget is set by RecordSign, and isalreadyget is set by GetAward.
    /// </summary>
    public int day;
    public bool canget;
    public bool isalreadyget;
}

public class UserGun
{
    /// <summary>
    /// Maps an attribute key to a level, seeded from GunInfoPO.defLevel by GetGunData.
    /// </summary>
    public Dictionary<int, int> attr = new Dictionary<int, int>();
    public HashSet<int> color = new HashSet<int>();
    public int killNumber = 0;
    public int shotInHead = 0;
    public GunDataType type = GunDataType.Lock;
}

public class UnLockGunProgress
{
    public float progress = 0;
    /// <summary>
    /// -1 means no unlock target is set, and Init asks GunDataManager to pick one.
    /// </summary>
    public int unLockGunId = -1;
}

public class DroneDattery//无人机电池
{
    /// <summary>
    /// The charge of the current battery, in the 0–100 range that ReduceDroneDattery refills by 100
    /// when a spare battery is used.
    /// </summary>
    public float curEnergy = 100;//当前电量
    public int number;//电池数量
    public int Hurt_level;//伤害等级
    public int Power_level;//续航等级
    public int Firingrate_level;//射击频率等级
    public int prop_Fire;//道具射击频率
    public int prop_Power;//道具续航时间
    public int prop_Firingrate;//道具射击频率
}
