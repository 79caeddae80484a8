/*
 * Reads remotely set parameters through BXSDK and turns them into typed switches, numbers and
 * thresholds, with built-in defaults when a key is missing. The SDK reports an unset integer as -1
 * and an unset string as empty. GetIntParamDef, GetFloatParamDef and the two IsOpenData helpers
 * map those markers to defaults, and many accessors go through them. Several switches are forced
 * off in test mode or when the shield-all-ad check is true, and those checks run before the online
 * value is read. The only mutable state is the try-gun popup counters: AddPopupUICount,
 * UnlockNewGun, TryGunFinish and ChangeNewGun feed them, and IsOpenTryGunPopupUI reads them.
 */
using System;
using MELBETRO;
using UnityEngine;

public class OnlineParamManager : SingleBase<OnlineParamManager>
{
	public const string melbeTroTestMode = "melbeTroTestMode";

	public const string BTN_RED_CLOSE_DELAY_SHOWTIME = "BTN_RED_CLOSE_DELAY_STIME";

	public const string OPEN_AD_GUIDE_SWITCH = "OPEN_GUIDE_SWITCH";

	public const string WINDOW_SHOW_INSTER_AD_COUNT = "WINDOW_SHOW_INSTER_AD_COUNT";

	public const string WINDOW_SHOW_NAVICE_AD_COUNT = "WINDOW_SHOW_NAVICE_AD_COUNT";

	public const string BTN_VIDEO_CLOSE_DELAY_SHOWTIME = "BTN_VIDEO_CLOSE_DELAY_SHOWTIME";

	public const string forceVideoLevel = "forceVideoLevel";

	public const string forceVideoLoopLevel = "forceVideoLoopLevel";

	public const string OPEN_SHIELD_ALLAD = "OPEN_SHIELD_ALLAD";

	public const string SET_SPLASH_ACTIVITY_ON_LEVEL = "SET_SPLASH_ACTIVITY_ON_LEVEL";

	public const string OPEN_BATTLE_BANNER_AD = "OPEN_BATTLE_BANNER_AD";

	public const string POPUP_APPSTORE_COMMENT = "POPUP_APPSTORE_COMMENT";

	public const string OPEN_FORCE_AUTO_VIDEO = "OPEN_FORCE_AUTO_VIDEO";

	public const string AUTO_PLAY_VIDEO_LEVEL = "OPEN_AUTO_PLAY_VIDEO_LEVEL";

	public const string AUTO_PLAY_VIDEO_LOOP = "AUTO_PLAY_VIDOE_LOOP";

	public const string AUTO_PLAY_VIDEO_LEVEL2 = "OPEN_AUTO_PLAY_VIDEO_LEVEL2";

	public const string AUTO_PLAY_VIDEO_LOOP2 = "AUTO_PLAY_VIDOE_LOOP2";

	public const string AUTO_PLAY_VIDEO_LEVEL3 = "OPEN_AUTO_PLAY_VIDEO_LEVEL3";

	public const string AUTO_PLAY_VIDEO_LOOP3 = "AUTO_PLAY_VIDOE_LOOP3";

	public const string AUTO_PLAY_VIDEO_LEVEL4 = "OPEN_AUTO_PLAY_VIDEO_LEVEL4";

	public const string AUTO_PLAY_VIDEO_LOOP4 = "AUTO_PLAY_VIDOE_LOOP4";

	public const string OPEN_AUTO_VIDEO_BATTLE_BACK_MAIN = "OPEN_AUTO_VIDEO_BATTLE_BACK_MAIN";

	public const string AUTO_VIDEO_BATTLE_BACK_MAIN = "AUTO_VIDEO_BATTLE_BACK_MAIN";

	public const string TRY_GUN_NUM = "TRY_GUN_NUM";

	public const string ARMOURY_TRY_GUN_NUM = "ARMOURY_TRY_GUN_NUM";

	public const string TRY_GUN_POPUP_UI_LEVEL = "TRY_GUN_POPUP_UI_LEVEL";

	public const string TRY_GUN_POPUP_UI_LOOP = "TRY_GUN_POPUP_UI_LOOP";

	public const string TRY_GUN_POPUP_UI_NEW_GUN_LOOP = "TRY_GUN_POPUP_UI_NEW_GUN_LOOP";

	public const string TRY_GUN_POPUP_UI_FINISH_LOOP = "TRY_GUN_POPUP_UI_FINISH_LOOP";

	public const string LACK_OF_DAMAGE_LEVEL = "LACK_OF_DAMAGE_LEVEL";

	public const string TRY_ROCKET_LEVEL = "TRY_ROCKET_LEVEL";

	public const string UAV_OPEN_LEVEL = "UAV_OPEN_LEVEL";

	public const string OPEN_FORCE_GET_UAV_VIDEO = "OPEN_FORCE_GET_UAV_VIDEO";

	public const string OPEN_VER24_MORE_SOUND = "OPEN_VER24_MORE_SOUND";

	public const string OPEN_TUTORIAL_SOUND = "OPEN_TUTORIAL_SOUND";

	public const string ROLE_MOVE_SPEED = "ROLE_MOVE_SPEED";

	public const string OPEN_COPTER_LEVEL_VIDEO = "OPEN_COPTER_LEVEL_VIDEO";

	public const string OPEN_AUTO_INTERSTIAL_VIDEO = "OPEN_AUTO_INTERSTIAL_VIDEO";

	public const string OPEN_MEDAL = "OPEN_MEDAL";

	public const string MEDAL_VIDEO_MAX = "MEDAL_VIDEO_MAX";

	public const string IOS_AD_ID = "IOS_AD_ID";

	public const string AUTO_CONSUME_LIST = "AUTO_CONSUME_LIST";

	public const string AUTO_AWARD_PLAY_MAX = "AUTO_AWARD_PLAY_MAX";

	public const string OPEN_COPTER_LEVEL_TYPE = "OPEN_COPTER_LEVEL_TYPE";

	public const string OPEN_TELDANEX_CROSS = "OPEN_TELDANEX_CROSS";

	/// <summary>
	/// -99 marks the counter as not yet started. On its first call AddPopupUICount replaces it with
	/// the loop length, so the first count already exceeds the loop.
	/// </summary>
	private int tryGunPoupUICount = -99;

	/// <summary>
	/// One-shot block set by ChangeNewGun. It is cleared by the next IsOpenTryGunPopupUI call that
	/// gets past the ad-shield check.
	/// </summary>
	private bool isNewChange;

	/// <summary>
	/// Countdown of popup counts to skip after UnlockNewGun. AddPopupUICount decrements it, and
	/// popups can resume once it is zero or below.
	/// </summary>
	private int newGunChange;

	/// <summary>
	/// Countdown set by TryGunFinish. It is decremented by AddPopupUICount and blocks popups while
	/// it is positive.
	/// </summary>
	private int tryGunFinish;

	public string GetAutoConsumeList()
	{
		return BXSDK.GetOLStrParameter(AUTO_CONSUME_LIST);
	}

	public int GetAutoPlayAwardADMax()
	{
		return GetIntParamDef(AUTO_AWARD_PLAY_MAX, 8);
	}

	public bool IsMelbeTroTestMode()
	{
		// Default off: test mode is active only when the online value exists and is nonzero.
		return IsOpenDataDefOff(melbeTroTestMode);
	}

	public int ArmouryTryGunNum()
	{
		return GetIntParamDef(ARMOURY_TRY_GUN_NUM, 1);
	}

	public bool IsOpenAutoInterstialVideo()
	{
		return IsOpenDataDefOn(OPEN_AUTO_INTERSTIAL_VIDEO);
	}

	public string GetIosAdId()
	{
		return BXSDK.GetOLStrParameter(IOS_AD_ID);
	}

	public bool IsOpenCopterLevelType()
	{
		return IsOpenDataDefOff(OPEN_COPTER_LEVEL_TYPE);
	}

	public bool IsOpenTeldanexCross()
	{
		// Test mode overrides the online value and forces this off, as it does in the other
		// methods that start with this check.
		if (IsMelbeTroTestMode())
		{
			return false;
		}
		return IsOpenDataDefOff(OPEN_TELDANEX_CROSS);
	}

	public bool IsOpenMedal()
	{
		// Shielded ad setups disable medals before the online switch, which defaults to on, is
		// read.
		if (SingleBase<OnlineParamManager>.Instance().isOpenShieldAllAd())
		{
			return false;
		}
		return IsOpenDataDefOn(OPEN_MEDAL);
	}

	public int GetMedalVideoMax(int def)
	{
		return GetIntParamDef(MEDAL_VIDEO_MAX, def);
	}

	public float GetRoleMoveSpeed()
	{
		// The online value is a percentage: 150 gives 1.5, and a missing value gives 100/100 =
		// 1.0.
		return GetFloatParamDef(ROLE_MOVE_SPEED, 100f) / 100f;
	}

	public bool IsCopterLevelVideo()
	{
		if (IsMelbeTroTestMode())
		{
			return false;
		}
		return IsOpenDataDefOff(OPEN_COPTER_LEVEL_VIDEO);
	}

	public bool IsPlayVer24MoreSound(int id)
	{
		// The tutorial sound switch gates every id. The eight ids listed next also need
		// OPEN_VER24_MORE_SOUND; any other id passes on the first switch alone.
		if (!IsOpenDataDefOn(OPEN_TUTORIAL_SOUND))
		{
			return false;
		}
		if ((id == 8310 || id == 8311 || id == 8312 || id == 8313 || id == 8314 || id == 8316 || id == 8317 || id == 8319) && !IsOpenDataDefOn(OPEN_VER24_MORE_SOUND))
		{
			return false;
		}
		return true;
	}

	public int GetUAVOpenLevel()
	{
		return GetIntParamDef(UAV_OPEN_LEVEL, ConstantsInfoStatic.Tutorial_drone_start);
	}

	public bool IsOpenForceGetUAVVideo()
	{
		if (IsMelbeTroTestMode())
		{
			return false;
		}
		return IsOpenDataDefOff(OPEN_FORCE_GET_UAV_VIDEO);
	}

	public bool IsOpenLackOfDamage()
	{
		// On from LACK_OF_DAMAGE_LEVEL onward, default 50: level 49 gives false and level 50 gives
		// true.
		if (UserDataManager.User.level >= GetIntParamDef(LACK_OF_DAMAGE_LEVEL, 50))
		{
			return true;
		}
		return false;
	}

	public bool IsFirstGameNewPeopleRedpacket()
	{
		return false;
	}

	public bool IsOpenNewPeopleRedPackge()
	{
		return false;
	}

	public bool IsOpenDoubleGoldAndRed()
	{
		return false;
	}

	public bool IsOpenAutoVideoBattleBackMain()
	{
		if (IsMelbeTroTestMode())
		{
			return false;
		}
		return IsOpenDataDefOff(OPEN_AUTO_VIDEO_BATTLE_BACK_MAIN);
	}

	public int GetAutoVideoBattleBackMainLoop()
	{
		return GetIntParamDef(AUTO_VIDEO_BATTLE_BACK_MAIN, 3);
	}

	public bool IsOpenTryGunPopupUI()
	{
		// Order matters: this returns before isNewChange is consumed, so a pending ChangeNewGun
		// block survives while ads are shielded.
		if (isOpenShieldAllAd())
		{
			return false;
		}
		if (isNewChange)
		{
			// Consumes the one-shot block, so only the first query after ChangeNewGun is refused.
			isNewChange = false;
			return false;
		}
		if (tryGunFinish > 0)
		{
			return false;
		}
		if (newGunChange > 0)
		{
			return false;
		}
		if (UserDataManager.User.level >= GetIntParamDef(TRY_GUN_POPUP_UI_LEVEL, 3))
		{
			// The comparison is strict: with the default loop of 3 the counter must reach 4, which
			// takes four AddPopupUICount calls after ResetPopupUICount sets it to 0.
			if (tryGunPoupUICount > GetIntParamDef(TRY_GUN_POPUP_UI_LOOP, 3))
			{
				return true;
			}
			return false;
		}
		return false;
	}

	public void AddPopupUICount()
	{
		// On the first call the counter goes from -99 to the loop value and then to loop+1, for
		// example 3 then 4, so the first check passes at once.
		if (tryGunPoupUICount == -99)
		{
			tryGunPoupUICount = GetIntParamDef(TRY_GUN_POPUP_UI_LOOP, 3);
		}
		tryGunPoupUICount++;
		// Both countdowns drop on every count and can go below zero. IsOpenTryGunPopupUI treats
		// negative values like zero.
		newGunChange--;
		tryGunFinish--;
	}

	public void ResetPopupUICount()
	{
		tryGunPoupUICount = 0;
	}

	public void ChangeNewGun()
	{
		isNewChange = true;
	}

	public void TryGunFinish()
	{
		tryGunFinish = GetIntParamDef(TRY_GUN_POPUP_UI_FINISH_LOOP, 4);
	}

	public void UnlockNewGun()
	{
		newGunChange = GetIntParamDef(TRY_GUN_POPUP_UI_NEW_GUN_LOOP, 3);
	}

	public int GetTryGunNum()
	{
		return GetIntParamDef(TRY_GUN_NUM, 3);
	}

	public bool IsOpenMethodOfTriads()
	{
		return false;
	}

	public bool IsOpenCustomLevel()
	{
		return false;
	}

	public bool IsOpenAutoVideo()
	{
		return true;
	}

	public bool IsForceAutoPlayVideo()
	{
		return IsOpenDataDefOff(OPEN_FORCE_AUTO_VIDEO);
	}

	public int AutoPlayerVideoLevel(int level)
	{
		// Tiers are checked from the highest level down, and IsAfterDutiful lets the top tier
		// start at the LEVEL3 threshold. Traced with the defaults: level 45 gives 3; level 25
		// gives 3 with IsAfterDutiful and 4 without; level 10 gives 3; level 5 gives 2.
		if (level >= GetIntParamDef(AUTO_PLAY_VIDEO_LEVEL4, 40) || (SingleBase<EveryDayManager>.Instance().IsAfterDutiful() && level >= GetIntParamDef(AUTO_PLAY_VIDEO_LEVEL3, 20)))
		{
			return GetIntParamDef(AUTO_PLAY_VIDEO_LOOP4, 3);
		}
		if (level >= GetIntParamDef(AUTO_PLAY_VIDEO_LEVEL3, 20))
		{
			return GetIntParamDef(AUTO_PLAY_VIDEO_LOOP3, 4);
		}
		if (level >= GetIntParamDef(AUTO_PLAY_VIDEO_LEVEL2, 7))
		{
			return GetIntParamDef(AUTO_PLAY_VIDEO_LOOP2, 3);
		}
		return GetIntParamDef(AUTO_PLAY_VIDEO_LOOP, 2);
	}

	public int AutoPlayVideoLevel()
	{
		// Test mode replaces the online level with 10000. IsOpenAutoVideo returns true, so only
		// test mode takes this branch.
		if (IsMelbeTroTestMode() || !IsOpenAutoVideo())
		{
			return 10000;
		}
		return GetIntParamDef(AUTO_PLAY_VIDEO_LEVEL, 10);
	}

	public int AutoPlayVideoLoop()
	{
		if (IsMelbeTroTestMode() || !IsOpenAutoVideo())
		{
			return 10000;
		}
		// The loop length follows the player's current level through the tier table in
		// AutoPlayerVideoLevel.
		return AutoPlayerVideoLevel(UserDataManager.User.level);
	}

	public bool IsVivoAutoLogin()
	{
		return true;
	}

	public bool IsFirstNewGunAward()
	{
		return false;
	}

	public bool IsOpenBattleBannerAd()
	{
		return IsOpenDataDefOff(OPEN_BATTLE_BANNER_AD);
	}

	public bool isOpenShieldAllAd()
	{
		// Shielding applies when the configured channel equals this value, when channel test mode
		// is on, or when the online switch (default off) is set.
		string dicString = BXSDKTools.GetDicString(BXGameConfigManager.Config.param, "TELDANEX_CHANNEL");
		if (dicString.Equals("banhao"))
		{
			return true;
		}
		if (IsHuaweiTestMode())
		{
			return true;
		}
		return IsOpenDataDefOff(OPEN_SHIELD_ALLAD);
	}

	public bool IsHuaweiTestMode()
	{
		string dicString = BXSDKTools.GetDicString(BXGameConfigManager.Config.param, "TELDANEX_CHANNEL");
		// Channel test mode needs one of these two channel values together with the general test
		// mode switch.
		if (dicString.Equals("huawei") || dicString.Equals("Quatator"))
		{
			if (IsMelbeTroTestMode())
			{
				return true;
			}
			return false;
		}
		return false;
	}

	public bool IsOpenRedPacket()
	{
		return false;
	}

	public void SetSplashActivityOnLevel()
	{
		// Skipped entirely in channel test mode.
		if (!IsHuaweiTestMode())
		{
			// Raw SDK read where -1 means unset. The splash activity is turned on once the player
			// reaches this level, default 3.
			int num = BXSDK.GetOLIntParameter(SET_SPLASH_ACTIVITY_ON_LEVEL);
			if (num == -1)
			{
				num = 3;
			}
			if (UserDataManager.User.level >= num)
			{
				TeldanexAdManagr.GetInstance().SetSplashActivityOn("1", 0);
			}
		}
	}

	public bool IsOpenClickGetRed()
	{
		return false;
	}

	public bool IsOpenATMRed()
	{
		return false;
	}

	public bool IsOpenBattleRedPacket()
	{
		return false;
	}

	public bool IsOpenBubbleRed()
	{
		return false;
	}

	public void AddBubbleRedPackage()
	{
		IsOpenBubbleRed();
	}

	public int KillEnemeyOpenRedpacketLevel()
	{
		return 0;
	}

	public int KillEnmeyRedpacketLoop()
	{
		return 0;
	}

	public int KillEenmeyRedpacketCount()
	{
		return 0;
	}

	public float Btn_RedCloseDelayTime()
	{
		// GetOLFloatParameter returns -1 for an empty value, so an empty value or a literal -1
		// gives the 1-second default. A value that cannot be parsed gives 0.
		float oLFloatParameter = GetOLFloatParameter(BTN_RED_CLOSE_DELAY_SHOWTIME);
		if (oLFloatParameter == -1f)
		{
			return 1f;
		}
		return oLFloatParameter;
	}

	public float Btn_VideoCloseDelayTime()
	{
		float oLFloatParameter = GetOLFloatParameter(BTN_VIDEO_CLOSE_DELAY_SHOWTIME);
		if (oLFloatParameter == -1f)
		{
			return 2f;
		}
		return oLFloatParameter;
	}

	public bool IsOpenWindowShowInsert()
	{
		// True on every Nth count, including count 0: with N = 5, counts 0, 5 and 10 pass and 3
		// does not.
		if (ADDataManager.RED_PACKAGE_SHOW_INSTER_COUNT % GetWindowShowInsertADCount() == 0)
		{
			return true;
		}
		return false;
	}

	public int GetWindowShowInsertADCount()
	{
		int num = BXSDK.GetOLIntParameter(WINDOW_SHOW_INSTER_AD_COUNT);
		if (num == -1)
		{
			return 5;
		}
		return num;
	}

	public int GetShowNativeLoopCount()
	{
		int num = BXSDK.GetOLIntParameter(WINDOW_SHOW_NAVICE_AD_COUNT);
		if (num == -1)
		{
			return 3;
		}
		return num;
	}

	public bool IsShowNative()
	{
		if (ADDataManager.RED_PACKAGE_SHOW_NATIVE_COUNT % GetShowNativeLoopCount() == 0)
		{
			return true;
		}
		return false;
	}

	public bool IsShowTryRocketLevel()
	{
		if (UserDataManager.User.level >= GetIntParamDef(TRY_ROCKET_LEVEL, 3))
		{
			return true;
		}
		return false;
	}

	public bool IsPoupAppStoreComment()
	{
		return false;
	}

	public bool IsPopupLevelRedPacket(int level)
	{
		return false;
	}

	private int PopupRedpacketLevel()
	{
		return 0;
	}

	private int PopupRedpacketLevelLoop()
	{
		return 0;
	}

	public bool IsADGuideSwitch()
	{
		if (IsMelbeTroTestMode())
		{
			return false;
		}
		return IsOpenDataDefOn(OPEN_AD_GUIDE_SWITCH);
	}

	public int GetForceVideoLevel()
	{
		int num = BXSDK.GetOLIntParameter(forceVideoLevel);
		if (num == -1)
		{
			return 15;
		}
		return num;
	}

	public int GetForceVideoLoopLevel()
	{
		int num = BXSDK.GetOLIntParameter(forceVideoLoopLevel);
		if (num == -1)
		{
			return 3;
		}
		return num;
	}

	public int GetClickBtnRedPackMax()
	{
		return 0;
	}

	public int GetClickBtnRedNum()
	{
		return 1;
	}

	public int GetClickBtnRedAwardLoop()
	{
		return 1;
	}

	public bool IsOpenDataDefOn(string key)
	{
		// A missing value (-1) counts as on. Only an explicit 0 turns the feature off; any other
		// value, including other negatives, is on.
		int num = BXSDK.GetOLIntParameter(key);
		if (num == -1)
		{
			return true;
		}
		switch (num)
		{
		case 0:
			return false;
		default:
			return true;
		}
	}

	public bool IsOpenDataDefOff(string key)
	{
		// Same mapping as IsOpenDataDefOn except that a missing value counts as off, so the
		// feature needs an explicit nonzero value.
		int num = BXSDK.GetOLIntParameter(key);
		if (num == -1)
		{
			return false;
		}
		switch (num)
		{
		case 0:
			return false;
		default:
			return true;
		}
	}

	public int GetIntParamDef(string key, int def)
	{
		// The -1 unset marker and any exception from the SDK read both fall back to def. An online
		// value of -1 therefore cannot be told apart from an unset one.
		try
		{
			int num = BXSDK.GetOLIntParameter(key);
			if (num == -1)
			{
				return def;
			}
			return num;
		}
		catch (Exception)
		{
			return def;
		}
	}

	public float GetFloatParamDef(string key, float def)
	{
		// An empty string means unset. A parse failure is logged and also returns def.
		string oLStrParameter = BXSDK.GetOLStrParameter(key);
		if (string.Empty.Equals(oLStrParameter))
		{
			return def;
		}
		try
		{
			return float.Parse(oLStrParameter);
		}
		catch (Exception)
		{
			Debug.Log("ol param Error! print key:" + oLStrParameter);
		}
		return def;
	}

	public static float GetOLFloatParameter(string key)
	{
		// Unlike GetFloatParamDef, this returns -1 for empty and 0 after a parse failure, and
		// leaves defaults to callers such as Btn_RedCloseDelayTime.
		string oLStrParameter = BXSDK.GetOLStrParameter(key);
		if (string.Empty.Equals(oLStrParameter))
		{
			return -1f;
		}
		try
		{
			return float.Parse(oLStrParameter);
		}
		catch (Exception)
		{
			Debug.Log("ol param Error! print key:" + oLStrParameter);
		}
		return 0f;
	}
}
