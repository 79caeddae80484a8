/*
 * Loads prefabs described by ResPrefabInfoPO records and either instantiates them with a
 * ResPrefabId tag or only loads the asset into memory through ResourceManagerCenter. The load can
 * run synchronously or as a coroutine. The tag carries the resource id and a running serial
 * number. Statistics turns game events into named events sent through BXStatisticsManage, mostly
 * with a detail string of level and page joined by underscores, sometimes extended with a video
 * flag, upgrade level or amount. Its Video_Point_Name enum labels the places a video can start,
 * and ExitStage inspects the top window or current interface to report where the player left.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ResPrefabManager : SingleBase<ResPrefabManager>
{
    /// <summary>
    /// Static serial counter shared by every instance; it starts at 0 for each process run.
    /// </summary>
    private static int uuid;

    public ResPrefabId GetPrefab(int resId)
    {
        return GetPrefab(resId, Vector3.zero, Quaternion.identity);
    }
    public ResPrefabId GetPrefab(int resId, Vector3 pos)
    {
        return GetPrefab(resId, pos, Quaternion.identity);
    }
    public ResPrefabId GetPrefab(int resId, Vector3 pos, Quaternion rotation)
    {
        ResPrefabInfoPO info = PropertyManager.GetValue<ResPrefabInfoPO>(resId);
        string bundleName = info.bundleName;
        // The path and prefab name are joined directly with no separator, so path "A/" and name
        // "B" give "A/B".
        string path = info.path + info.prefabName;
        GameObject memory = SingleMonoBase<ResourceManagerCenter>.GetInstance().LoadAssetToMemory<GameObject>(path, bundleName, ResourceScope.All);
        return GetPrefab(memory, resId, pos, rotation);
    }
    public ResPrefabId GetPrefab(GameObject memory, int resId, Vector3 pos, Quaternion rotation)
    {
        // Instantiates at the given world position and rotation, with no parent.
        GameObject obj = UnityEngine.Object.Instantiate<GameObject>(memory, pos, rotation);
        // If the prefab already carries a tag it is reused and its fields are overwritten.
        ResPrefabId prefabId = BXMonoUtil.GetOrAddComponent<ResPrefabId>(obj);
        prefabId.resId = resId;
        prefabId.uuid = uuid;
        prefabId.obj = obj;
        // The counter increments after assignment, so the first object gets serial 0, the next 1,
        // and so on.
        uuid++;
        return prefabId;
    }
    public void Dispose(GameObject obj)
    {
        // Only tagged objects are destroyed; an untagged one is logged and left in the scene.
        // Nothing is returned to a pool here, unlike ResDataManager.Destory.
        if (obj.transform.GetComponent<ResPrefabId>() == null)
        {
            Debug.LogError("Dispose Error!" + obj.name);
            return;
        }
        UnityEngine.Object.Destroy(obj);
    }
    public IEnumerator GetAsyncToMemory(int resId, Action<GameObject> action)
    {
        // Yielding the inner enumerator makes Unity run it as a nested coroutine, so this finishes
        // only after the load and the callback.
        yield return GetAsyncToMemory(resId, action, Vector3.zero, Quaternion.identity);
    }
    public IEnumerator GetAsyncToMemory(int resId, Action<GameObject> action, Vector3 pos, Quaternion rotation)
    {
        ResPrefabInfoPO info = PropertyManager.GetValue<ResPrefabInfoPO>(resId);
        // A missing record logs an error and ends the coroutine without invoking the action.
        if (info == null)
        {
            Debug.LogError("GetToMemory InfPO NUll|" + resId);
            yield break;
        }
        string bundleName = info.bundleName;
        string path = info.path + info.prefabName;
        // Waits for the async load, then fetches the asset by the same path and bundle; the
        // callback receives the loaded asset itself, not an instance.
        yield return SingleMonoBase<ResourceManagerCenter>.GetInstance().LoadAssetAsyncToMemory(path, bundleName, ResourceScope.All);
        GameObject obj = SingleMonoBase<ResourceManagerCenter>.GetInstance().GetAsset<GameObject>(path, bundleName);
        action(obj);
    }
    public GameObject GetToMemory(int resId, Vector3 pos, Quaternion rotation)
    {
        ResPrefabInfoPO info = PropertyManager.GetValue<ResPrefabInfoPO>(resId);
        if (info == null)
        {
            Debug.LogError("GetToMemory InfPO NUll|" + resId);
            return null;
        }
        string bundleName = info.bundleName;
        string path = info.path + info.prefabName;
        // Returns the loaded prefab asset rather than an instance, unlike GetPrefab.
        return SingleMonoBase<ResourceManagerCenter>.GetInstance().LoadAssetToMemory<GameObject>(path, bundleName, ResourceScope.All);
    }
    public GameObject GetToMemory(int resId)
    {
        // Any exception during lookup or loading is logged with its cause and turned into a null
        // return.
        try
        {
            return GetToMemory(resId, Vector3.zero, Quaternion.identity);
        }
        catch (Exception e)
        {
            Debug.LogError("GetToMeory:" + resId + "未找到!\n" + e);
        }
        return null;
    }
}

/// <summary>
/// Wrappers that send named events. Most build a detail string from UserDataManager.User: for
/// example, level 12 page 3 gives "12_3".
/// </summary>
public static class Statistics
{
    /// <summary>
    /// Only the first four members have explicit values; the rest continue from there, so
    /// red_achievement is 4. Events concatenate the member, which sends its name rather than its
    /// number.
    /// </summary>
    public enum Video_Point_Name
    {
        try_rocket_main_ui=0,//主界面有火箭按钮
        try_rocket_game_ui=1,//选关界面有火箭按钮
        auto_poup=2,//自动弹出界面
        red_none=3,//非红包
        red_achievement,//成就红包
        red_bubble,//气泡红包
        red_kill,//击杀红包
        red_level,//关卡红包
        red_sanxuanyi,//3选1红包
        red_sign,//签到红包
        armory_try_gun,//兵工厂体验枪械
        armory_unlock_gun,//兵工厂解锁枪械
        newgun_unlock_gun,//new gun解锁
        ui_sanxuanyi,//界面3选1
        win_double_gold,//胜利后获取双倍奖励
        offline_double_gold,//离线双倍奖励
        upgrade_damage_main_ui,//气泡界面的伤害升级
        upgrade_earnings_main_ui,//气泡界面的收益升级
        popupui_try_gun,//popup展示体验枪械
        click_bubble,//点击气泡
        challenge_getbullet,//挑战界面获取子弹
        back_game,//回到游戏弹出礼包
        armory_unlock_peandant,//兵工厂解锁翅膀
        unlock_peandant,//解锁翅膀
        autoDamageTips,//告知自动伤害的礼包
        autoGetUAVVideo,//自动获取无人机
        autoCopterVideo,//自动直升机
        autoInterstialVideo,//自动插屏
        autoCopterInterstialVideo,//自动直升机插屏
        autoGetUAVInterstialVideo,//自动获取无人机插屏
        autoBackGameInterstialVideo,//自动走后台回来插屏
    }
    /// <summary>
    /// The page defaults to 0, so getLevelDesc(7) gives "7_0".
    /// </summary>
    static string getLevelDesc(int levelId, int page = 0)
    {
        return levelId + "_" + page;
    }
    public static void SetUserLogin(string userId, string loginCannel)
    {
        BXStatisticsManage.Instance.ProfileSignIn(userId, loginCannel);
    }
    public static void LevelHit(int levelId,int page,float hit)
    {
        // Formats the hit with one decimal place, so 0.456 becomes "0.5" and level 12 page 3 gives
        // "12_3_0.5".
        var hitValue=Convert.ToDouble(hit).ToString("0.0");
        string str = getLevelDesc(levelId, page)+"_"+ hitValue;
        Debug.Log("hit desc:" + str);

        // Levels fall into five event buckets. The first bucket also takes level 0, and levels
        // below 0 or above 120 send nothing.
        if (levelId >= 0&&levelId<=15)
        {
            BXStatisticsManage.Instance.Event("level_hit_1_15",str);
        }
        else if(levelId > 15 && levelId <= 30)
        {
            BXStatisticsManage.Instance.Event("level_hit_15_30",str);
        }
        else if (levelId > 30 && levelId <= 50)
        {
            BXStatisticsManage.Instance.Event("level_hit_31_50",str);
        }
        else if (levelId > 50 && levelId <= 80)
        {
            BXStatisticsManage.Instance.Event("level_hit_51_80",str);
        }
        else if (levelId > 80 && levelId <= 120)
        {
            BXStatisticsManage.Instance.Event("level_hit_81_120",str);
        }
    }
    public static void InGame(int levelId,int page)
    {
        string str = getLevelDesc(levelId, page);
        // Sends a start event, opens the level under the same key, then reports stage progress
        // together with the play-day count.
        BXStatisticsManage.Instance.Event("level_start", str);
        BXStatisticsManage.Instance.StartLevel(str);

        lemonstatistics.LemonStatistics.Instance().StageProgress(EveryDayManager.Instance().GetPlayGameDay(), levelId, page);
    }
    public static void GameWin(int levelId, int page)
    {
        string str = getLevelDesc(levelId, page);
        BXStatisticsManage.Instance.Event("level_win", str);
        // Uses the same level_page key that InGame passed to StartLevel.
        BXStatisticsManage.Instance.FinishLevel(str);
    }
    public static void ExitGame(int levelId, int page)
    {
        string str = getLevelDesc(levelId, page);
        BXStatisticsManage.Instance.ExitLevel(str);
    }

    /// <summary>
    /// 尝试的火箭都是1级的,但是打开后等级不一定是1级
    /// </summary>
    /// <param name="video"></param>
    /// <param name="isMain"></param>
    public static void ClickTryRocket(bool video,bool isMain=false)
    {
        string str = getLevelDesc(UserDataManager.User.level, UserDataManager.User.page);
        // The detail becomes, for example, "12_3_video_main" for a video try from the main screen,
        // or "12_3_free" for a free try elsewhere.
        str = str + "_" + (video ? "video" : "free");
        str += isMain ? "_main" : "";

        BXStatisticsManage.Instance.Event("click_tryrocket", str);
    }
    public static void TryRocketSucceed(bool video, bool isMain = false)
    {
        string str = getLevelDesc(UserDataManager.User.level, UserDataManager.User.page);
        str = str + "_" + (video ? "video" : "free");
        str += isMain ? "_main" : "";

        BXStatisticsManage.Instance.Event("click_tryrocket_finish", str);
    }
    public static void LoadMainResFinish()
    {
        BXStatisticsManage.Instance.Event("loadmainres_finish");
    }
    public static void LoadFirstResStart()
    {
        BXStatisticsManage.Instance.Event("loadfirstres_start");
    }
    public static void In_Cover()
    {
        BXStatisticsManage.Instance.Event("in_cover");
    }
    public static void Click_RedBtn()
    {
        BXStatisticsManage.Instance.Event("click_main_redbtn");
    }
    public static void Click_RedAward()
    {
        BXStatisticsManage.Instance.Event("click_main_redbtn_award");
    }
    public static void Click_RedAwardGoodLuck()
    {
        BXStatisticsManage.Instance.Event("click_main_redbtn_goodluck");
    }
    public static void ClickAddAtk(bool video)
    {
        string str = getLevelDesc(UserDataManager.User.level, UserDataManager.User.page);
        str = str + "_" + (video ? "video" : "gold");
        // The attack level is read at call time, so the click and succeed events each record
        // whatever level the user holds when they are called.
        str = str + "_" + UserDataManager.User.atkLevel;
        BXStatisticsManage.Instance.Event("click_addatk", str);
    }
    public static void AddAtkSucceed(bool video)
    {
        string str = getLevelDesc(UserDataManager.User.level, UserDataManager.User.page);
        str = str + "_" + (video ? "video" : "gold");
        str = str + "_" + UserDataManager.User.atkLevel;
        BXStatisticsManage.Instance.Event("addatk_succeed", str);
        // A second event carries only the level number.
        BXStatisticsManage.Instance.Event("upgrade_atk_level", UserDataManager.User.atkLevel + "");
    }
    public static void ClickAddEarnings(bool video)
    {
        string str = getLevelDesc(UserDataManager.User.level, UserDataManager.User.page);
        str = str + "_" + (video ? "video" : "gold");
        str = str + "_" + UserDataManager.User.earningsLevel;
        BXStatisticsManage.Instance.Event("click_earnings", str);
    }

    public static void AddEarningsSucceed(bool video)
    {
        string str = getLevelDesc(UserDataManager.User.level, UserDataManager.User.page);
        str = str + "_" + (video ? "video" : "gold");
        str = str + "_" + UserDataManager.User.earningsLevel;
        BXStatisticsManage.Instance.Event("addearnings_succeed", str);
        // As with attack, a second event carries only the earnings level.
        BXStatisticsManage.Instance.Event("upgrade_earnigns_level", UserDataManager.User.earningsLevel + "");
    }
    public static void MainInRedPacket()
    {
        string str = getLevelDesc(UserDataManager.User.level, UserDataManager.User.page);
        BXStatisticsManage.Instance.Event("main_in_redpacket", str);
    }
    public static void RedPacketInTXList()
    {
        string str = getLevelDesc(UserDataManager.User.level, UserDataManager.User.page);
        BXStatisticsManage.Instance.Event("redmain_in_redlist", str);
    }
    public static void ClickBindingWechat()
    {
        string str = getLevelDesc(UserDataManager.User.level, UserDataManager.User.page);
        BXStatisticsManage.Instance.Event("click_bindingwechat", str);
    }
    public static void BindingWechatSucceed()
    {
        string str = getLevelDesc(UserDataManager.User.level, UserDataManager.User.page);
        BXStatisticsManage.Instance.Event("bindingwechat_succeed", str);
    }
    public static void ClickTixianBtn(string money)
    {
        string str = getLevelDesc(UserDataManager.User.level, UserDataManager.User.page);
        // The amount is appended as given, for example "12_3_0.3".
        str = str + "_" + money;
        BXStatisticsManage.Instance.Event("clicktixian_btn", str);
    }
    public static void TixianSucceed(string money)
    {
        string str = getLevelDesc(UserDataManager.User.level, UserDataManager.User.page);
        str = str + "_" + money;
        BXStatisticsManage.Instance.Event("tixianSucceed_succeed", str);
    }
    public static void GainGun(int gunId)
    {
        string str = "" + gunId;
        BXStatisticsManage.Instance.Event("gain_gun", str);
    }

    public static void UnLockGun(int gunId,bool isArmoury=false)
    {
        string str = "" + gunId;
        // Gives "5_armoury" for gun 5 unlocked from the armoury, and "5" otherwise.
        str += isArmoury ? "_armoury" : "";
        BXStatisticsManage.Instance.Event("unlock_gun", str);
    }
    public static void ClickUnLockGun(int gunId,bool isArmoury = false)
    {
        string str = "" + gunId;
        BXStatisticsManage.Instance.Event("click_unlock_gun", str);
    }
    public static void UAV_Tutorial_In()
    {
        BXStatisticsManage.Instance.Event("uav_tutorial_in");
    }
    public static void UAV_Tutorial_Click_Start()
    {
        BXStatisticsManage.Instance.Event("uav_tutorial_start");
    }
    public static void UAV_Tutorial_Click_Support()
    {
        BXStatisticsManage.Instance.Event("uav_tutorial_click_support");
    }
    public static void UAV_Tutorial_Click_GotIt_Battery()
    {
        BXStatisticsManage.Instance.Event("uav_tutorial_click_gotit_battery");
    }
    public static void UAV_Tutorial_Click_GotIt_Callback()
    {
        BXStatisticsManage.Instance.Event("uav_tutorial_click_gotit_callback");
    }
    public static void UAV_Tutorial_NextBattle(int page)
    {
        BXStatisticsManage.Instance.Event("uav_tutorial_click_nextbattle", "" + page);
    }
    public static void UAV_Tutorial_Bttle_Success()
    {
        BXStatisticsManage.Instance.Event("uav_tutorial_click_success");
    }
    public static void UAV_Use_Success()
    {
        string str = getLevelDesc(UserDataManager.User.level, UserDataManager.User.page);
        BXStatisticsManage.Instance.Event("uav_use_success", str ?? "");
    }
    public static void UAV_Use_Fair()
    {
        string str = getLevelDesc(UserDataManager.User.level, UserDataManager.User.page);
        BXStatisticsManage.Instance.Event("uav_use_fair", str ?? "");
    }
    public static void UAV_Use_Not_Open()
    {
        string str = getLevelDesc(UserDataManager.User.level, UserDataManager.User.page);
        BXStatisticsManage.Instance.Event("uav_use_not_open", str ?? "");
    }
    public static void UAV_Sign_Open()
    {
        // The detail is the play-day count from EveryDayManager.
        BXStatisticsManage.Instance.Event("uav_sign_open", "" + EveryDayManager.Instance().GetPlayGameDay());
    }
    public static void UAV_Sign_Goto_Sign()
    {
        BXStatisticsManage.Instance.Event("uav_sign_goto_sign", "" + EveryDayManager.Instance().GetPlayGameDay());
    }
    public static void UAV_Sign_Close()
    {
        BXStatisticsManage.Instance.Event("uav_sign_close", "" + EveryDayManager.Instance().GetPlayGameDay());
    }
    /// <summary>
    /// 成功领取成就数量
    /// </summary>
    /// <param name="id"></param>
    public static void AchievementSucceed(int id)
    {
        string str = "" + id;
        BXStatisticsManage.Instance.Event("achievement_succeed", str);
    }

    //观看成就视频
    public static void AchievementAward(int id)
    {
        string str = "" + id;
        BXStatisticsManage.Instance.Event("achievement_award", str);
    }

    public static void SignSucceed(int day)
    {
        string str = "" + day;
        BXStatisticsManage.Instance.Event("sign", str);
    }
    public static void OfflineAwardTime(long time)
    {
        string str = "" + time;
        BXStatisticsManage.Instance.Event("offline_time", str);
    }
    public static void ClickAutoDamageTipBtn(string type)
    {
        BXStatisticsManage.Instance.Event("autoDamange_click_upgrade", type);
    }
    public static void AutoDamageTipUpgrade(string type)
    {
        BXStatisticsManage.Instance.Event("autoDamange_upgrade_success",type);
    }
    public static void PopupRedPacket(RedPackManager.GameRedPacket type)
    {
        // The enum is sent as its member name, for example "bubble".
        string str = "" + type;
        BXStatisticsManage.Instance.Event("popup_redpacket", str);
    }
    public static void ClickOpenRedPacket(RedPackManager.GameRedPacket type)
    {
        string str = "" + type;
        BXStatisticsManage.Instance.Event("click_open_redpacket", str);
    }
    public static void OpenRedPacketSucceed(RedPackManager.GameRedPacket type)
    {
        string str = "" + type;
        BXStatisticsManage.Instance.Event("open_redpacket_success", str);
    }
    public static void ClickATM()
    {
        BXStatisticsManage.Instance.Event("click_atm", "");
    }
    public static void ClickGetATMMoney()
    {
        BXStatisticsManage.Instance.Event("click_atm_get_award", "");
    }
    public static void GetATMMoneySucceed()
    {
        BXStatisticsManage.Instance.Event("atm_get_award_succeed", "");
    }
    public static void NewGunIn(int gunId)
    {
        BXStatisticsManage.Instance.Event("newgun_in", gunId + "");
    }
    public static void NewGunClose(int gunId)
    {
        BXStatisticsManage.Instance.Event("newgun_close", gunId + "");
    }
    public static void NewGunClickGet(int gunId)
    {
        BXStatisticsManage.Instance.Event("newgun_click_get", gunId + "");
    }
    public static void NewGunClickGetSucceed(int gunId)
    {
        BXStatisticsManage.Instance.Event("newgun_click_get_succeed", gunId + "");
    }
    public static void NewGunClickGetFail(int gunId)
    {
        BXStatisticsManage.Instance.Event("newgun_click_get_fail", gunId + "");
    }
    public static void NewGunExitApp(int gunId)
    {
        BXStatisticsManage.Instance.Event("newgun_exitapp", gunId + "");
    }
    
    public static void OpenAppstoreComment(bool isLevel)
    {
        // Sends "1" when the comment prompt opens from a level, and "2" otherwise.
        BXStatisticsManage.Instance.Event("open_appstore_comment", isLevel ? "1" : "2");
    }
    public static void LoginSdk()
    {
        BXStatisticsManage.Instance.Event("login_sdk", "");
    }
    public static void LoginSuccess()
    {
        BXStatisticsManage.Instance.Event("login_sdk_success", "");
    }
    public static void LoginCannel()
    {
        BXStatisticsManage.Instance.Event("login_sdk_fail", "");
    }
    public static void OpenSanxuanyi()
    {
        BXStatisticsManage.Instance.Event("popup_sanxuanyi", "");
    }
    public static void OpenGameLevel()
    {
        // There are two independent events. open_app_level is sent whenever IsAfterFirst holds.
        // From the second play day on, the first open of the day also sends a day-specific event,
        // for example "open_app_day_level_3" with the level.
        if (EveryDayManager.Instance().IsAfterFirst())
        {
            string handStr = EveryDayManager.Instance().GetStatisticsHand();
            int lv = UserDataManager.User.level;
            BXStatisticsManage.Instance.Event("open_app_level", handStr + "_" + lv);
        }
        if (EveryDayManager.Instance().GetPlayGameDay() > 1)
        {
            if (EveryDayManager.Instance().GetEveryDayOpenCount() == 1)
            {
                int lv = UserDataManager.User.level;
                BXStatisticsManage.Instance.Event("open_app_day_level_" + EveryDayManager.Instance().GetPlayGameDay(), "" + lv);
            }
        }
    }
    public static void AwardMedal(int count)
    {
        int lv = UserDataManager.User.level;
        int day = EveryDayManager.Instance().GetPlayGameDay();
        // The detail is day_count_level, for example "2_5_12".
        BXStatisticsManage.Instance.Event("medal_award", day + "_" + count + "_" + lv);
    }
    public static void UseMedal(Video_Point_Name point)
    {
        int lv = UserDataManager.User.level;
        int day = EveryDayManager.Instance().GetPlayGameDay();
        // The point is sent by name, for example "2_win_double_gold_12".
        BXStatisticsManage.Instance.Event("medal_use", day + "_" + point + "_" + lv);
    }
    public static void ExitGameLevel(FUIWindowId iId)
    {
        string handStr = EveryDayManager.Instance().GetStatisticsHand();
        int lv = UserDataManager.User.level;
        BXStatisticsManage.Instance.Event("exit_app_level", handStr + "_" + iId + "_" + lv);
    }
    public static void ExitGameLevel(FUIInterfaceId iId)
    {
        string handStr = EveryDayManager.Instance().GetStatisticsHand();
        int lv = UserDataManager.User.level;
        // Only the battle interface appends the page to the detail.
        if (iId == FUIInterfaceId.Battle)
        {
            int page = UserDataManager.User.page ;
            BXStatisticsManage.Instance.Event("exit_app_level", handStr + "_" + iId + "_" + lv+"_"+ page);
        }
        else
        {
            BXStatisticsManage.Instance.Event("exit_app_level", handStr + "_" + iId + "_" + lv);
        }
    }
    static void RedPacketExitAPP(RedPackManager.GameRedPacket type)
    {
        int lv = UserDataManager.User.level;
        BXStatisticsManage.Instance.Event("redpacket_exitapp", type + "_" + lv);
    }
    public static void ClickOnlineBtn()
    {
        BXStatisticsManage.Instance.Event("click_online_btn", "");
    }
    public static void GetOnlineAwardSucceed(int id)
    {
        BXStatisticsManage.Instance.Event("get_online_award_succeed", "" + id);
    }
    public static void GetOnlineAwardFail(int id)
    {
        BXStatisticsManage.Instance.Event("get_online_award_fail", "");
    }
    public static void ExitStage()
    {
        // A top popup window takes priority. If one exists it is reported and the method returns,
        // so the interface is reported only when no window is open.
        FUIWindowId effectWindowId = FUIWindowId.WindowId_Invaild;
        FUIWindowBase window = FUIPopupManager.Instance().GetTopControlWindow();
        if (window != null)
        {
            effectWindowId = window.Id;
            Debug.Log("cur windowId"+ effectWindowId);
            // The pause event carries the window id's name.
            BXStatisticsManage.Instance.Event("on_pause_window", "" + effectWindowId);

            if (effectWindowId == FUIWindowId.NewGunUI)
            {
                // A new-gun window also reports which gun it was showing.
                var win = (FUIWindow_NewGunUIVO)window;
                if (win != null)
                {
                    Statistics.NewGunExitApp(win.gunId);
                }
            }
            else if (effectWindowId == FUIWindowId.GuoguanhongbaoUI)
            {
                // A level red-packet window also reports its packet type.
                var win = (FUIWindow_GuoguanhongbaoUIVO)window;
                if (win != null)
                {
                    Statistics.RedPacketExitAPP(win._type);
                }
            }

            Statistics.ExitGameLevel(effectWindowId);
            return;
        }
        var curInterface = FUIManager.Instance().GetCurInterface();
        // With no window and no valid interface, nothing is sent.
        if (curInterface == FUIInterfaceId.FUIInterfaceId_Invaild)
        {
            return;
        }
        Debug.Log("cur FUIInterfaceId" + curInterface);
        BXStatisticsManage.Instance.Event("on_pause_interface", "" + curInterface);
        if (curInterface == FUIInterfaceId.Battle)
        {
            Statistics.ExitGameLevel(curInterface);
        }
        else
        {
            Statistics.ExitGameLevel(curInterface);
        }
    }

    public static void VideoClick(Video_Point_Name name)
    {
        BXStatisticsManage.Instance.Event("video_click", "" + name);
    }
    public static void VideoPlay(Video_Point_Name name)
    {
        BXStatisticsManage.Instance.Event("video_play", "" + name);
    }
    public static void VideoSuccess(Video_Point_Name name)
    {
        BXStatisticsManage.Instance.Event("video_success", "" + name);
    }
    public static Video_Point_Name CoverRedPacketType(RedPackManager.GameRedPacket redpacket)
    {
        // Maps each red-packet kind to its video point; any value not listed falls through to
        // red_none.
        switch (redpacket)
        {
            case RedPackManager.GameRedPacket.none:
                return Video_Point_Name.red_none;
            case RedPackManager.GameRedPacket.achievement:
                return Video_Point_Name.red_achievement;
            case RedPackManager.GameRedPacket.bubble:
                return Video_Point_Name.red_bubble;
            case RedPackManager.GameRedPacket.kill:
                return Video_Point_Name.red_kill;
            case RedPackManager.GameRedPacket.level:
                return Video_Point_Name.red_level;
            case RedPackManager.GameRedPacket.sanxuanyi:
                return Video_Point_Name.red_sanxuanyi;
            case RedPackManager.GameRedPacket.sign:
                return Video_Point_Name.red_sign;
        }
        return Video_Point_Name.red_none;
    }
    public static void VideoFail(Video_Point_Name name, string desc)
    {
        Dictionary<string, string> proper = new Dictionary<string, string>();
        // The failure is sent as a one-entry map keyed by the point's name, with the description
        // as its value.
        proper.Add(name + "", desc);
        BXStatisticsManage.Instance.Event("video_fail", proper);
    }
}
