using System;
using System.Collections;
using FairyGUI;
using UnityEngine;

/// <summary>
/// Screen changes, wait masks, tips and the small UI helpers the windows share. Everything goes
/// through FUIManager (interfaces) and FUIPopupManager (popup windows).
/// </summary>
public static class UIUtils
{
    /// <summary>
    /// Set when the player enters a battle from the main screen.
    /// </summary>
    public static bool IS_FIRST_PLAY_GAME = false;

    /// <summary>
    /// The design size the FairyGUI packages are laid out for.
    /// </summary>
    public static void SetConfig()
    {
        GRoot.inst.SetContentScaleFactor(720, 1280);
    }

    #region screens
    public static void MainToBattle()
    {
        FUIManager.HideIF(FUIInterfaceId.Main);
        FUIManager.ShowIF(FUIInterfaceId.Battle);
    }

    public static void BattleToMain()
    {
        FUIManager.HideIF(FUIInterfaceId.Battle);
        FUIManager.ShowIF(FUIInterfaceId.Main);
    }

    public static void BattleToWin()
    {
        FUIManager.HideIF(FUIInterfaceId.Battle);
        FUIManager.ShowIF(FUIInterfaceId.BattleWin);
    }

    /// <summary>
    /// The win screen is made anew for each win, as it reads the level on awake.
    /// </summary>
    public static void BattleWinToMain()
    {
        FUIManager.DisposeIF(FUIInterfaceId.BattleWin);
        FUIManager.ShowIF(FUIInterfaceId.Main);
    }

    /// <summary>
    /// Opens the wallet; when it is opened over the main screen, the main screen comes back as the
    /// wallet closes.
    /// </summary>
    public static void MainToMoneyMain()
    {
        Action onClose = delegate { };
        if (FUIManager.Instance().GetCurInterface() == FUIInterfaceId.Main)
        {
            FUIManager.HideIF(FUIInterfaceId.Main);
            onClose = delegate { FUIManager.ShowIF(FUIInterfaceId.Main); };
        }
        FUIPopupManager.Show(FUIWindowId.MyWalletUI, onClose);
    }
    #endregion

    #region wait and tips
    public static void ShowWait()
    {
        FUIPopupManager.Show(FUIWindowId.WaitUI);
    }

    public static void HideWait()
    {
        FUIPopupManager.Close(FUIWindowId.WaitUI);
    }

    public static void ShowWaitControl()
    {
        FUIPopupManager.Show(FUIWindowId.WaitControlUI);
    }

    public static void HideWaitControl()
    {
        FUIPopupManager.Close(FUIWindowId.WaitControlUI);
    }

    /// <summary>
    /// A new tip replaces the one on screen; each closes itself after its time.
    /// </summary>
    public static void ShowAutoTip(string text)
    {
        FUIPopupManager.Close(FUIWindowId.AutoCloseTipUI, true);
        FUIPopupManager.Show(FUIWindowId.AutoCloseTipUI, text);
    }

    public static void GetPropTips(PropData data, Vector2 pos, string text = "")
    {
        ShowAutoTip(string.IsNullOrEmpty(text) ? data._des : text);
    }

    /// <summary>
    /// Hides the button for the given seconds, so it can't be pressed at once.
    /// </summary>
    public static void SetButtonDelayTime(GObject button, float time)
    {
        button.visible = false;
        SingleMonoBase<CoroutineManger>.GetInstance().StartCoroutine(DelayShow(button, time));
    }

    private static IEnumerator DelayShow(GObject button, float time)
    {
        yield return new WaitForSeconds(time);
        button.visible = true;
    }

    /// <summary>
    /// Counts the gold label from its shown number up (or down) to value, after delay, over time.
    /// </summary>
    public static void SetUpdateGoldAni(GTextField text, int value, float delay = 0f, float time = 0.5f)
    {
        SingleMonoBase<CoroutineManger>.GetInstance().StartCoroutine(GoldAni(text, value, delay, time));
    }

    private static IEnumerator GoldAni(GTextField text, int value, float delay, float time)
    {
        if (delay > 0)
        {
            yield return new WaitForSeconds(delay);
        }
        int from;
        if (int.TryParse(text.text, out from) && from != value && time > 0)
        {
            float start = Time.time;
            while (Time.time - start < time)
            {
                text.text = "" + (int)Mathf.Lerp(from, value, (Time.time - start) / time);
                yield return null;
            }
        }
        text.text = "" + value;
    }

    /// <summary>
    /// Shows the gun's magazine on the battle screen (RESET_BULLETCOUNT: [capacity, bullets]).
    /// </summary>
    public static void SetUIGunShoot(int capacityMax, int capacity)
    {
        ArrayList list = new ArrayList();
        list.Add(capacityMax);
        list.Add(capacity);
        NotificationCenter.DefaultCenter().PostNotification("RESET_BULLETCOUNT", list);
    }
    #endregion

    #region loading
    /// <summary>
    /// The cover's progress bar: update_loading carries [percent, text].
    /// </summary>
    public static void NotifProgress(float percent, string text)
    {
        ArrayList list = new ArrayList();
        list.Add(percent);
        list.Add(text);
        NotificationCenter.DefaultCenter().PostNotification("update_loading", list);
    }

    /// <summary>
    /// The start after the cover: the player's data, the pools, the first level, then the main
    /// screen in place of the cover.
    /// </summary>
    public static IEnumerator LoadingRes()
    {
        // The tables and map data of the cover's download, or the packaged ones when it failed.
        SingleBase<AssetBundlesManager>.Instance().Init();
        SingleBase<AssetBundlesManager>.Instance().LoadData();
        SingleBase<UserDataManager>.Instance().Init();
        SingleBase<UserDataManager>.Instance().RecordSign();
        SingleBase<BanHaoAccountManager>.Instance().ReSetData();
        SingleBase<TutorialManager>.Instance().Init();
        SingleBase<RedPackManager>.Instance().Init();
        SingleBase<MedalRewardManager>.Instance().Init();
        SingleBase<LevelProgressMgr>.Instance().Init();
        NotifProgress(30f, "载入游戏");
        yield return SingleMonoBase<CoroutineManger>.GetInstance().StartCoroutine(SingleBase<GamePoolManager>.Instance().Create());
        NotifProgress(70f, "载入游戏");
        yield return null;
        LoadLevel(false);
        NotifProgress(100f, "载入完成");
        yield return new WaitForSeconds(0.4f);
        FUIManager.DisposeIF(FUIInterfaceId.Cover);
        FUIManager.ShowIF(FUIInterfaceId.Main);
    }

    /// <summary>
    /// Loads the layout of the level and page being played: "loadId_page" of the level row, or of
    /// the challenge row in challenge mode. isBattle is false when the load comes from the main or
    /// win screen rather than a page change in battle; the load is the same.
    /// </summary>
    public static void LoadLevel(bool isBattle = true)
    {
        string code;
        if (Global.GameModel == GameModel.challenge && Global.curChallengeInfo != null)
        {
            code = Global.curChallengeInfo.loadId + "_" + Global.challengePage;
        }
        else
        {
            LevelInfoPO info = SingleBase<LevelDataManager>.Instance().GetLevelInfo(UserDataManager.User.level);
            code = info.loadId + "_" + UserDataManager.User.page;
        }
        SingleBase<TerrainDataManager>.Instance().LoadNextLevelData(code);
    }
    #endregion

    #region sign-in and hints
    /// <summary>
    /// Opens the sign-in window by itself when a day's award is waiting.
    /// </summary>
    public static void AutoEveryDayOpenSign()
    {
        if (UserDataManager.CanSignWindowAutoShow())
        {
            FUIPopupManager.Show(FUIWindowId.SignInUI);
        }
    }

    /// <summary>
    /// Opens the daily sign hint (meiriUI, which leads to the achievements' sign-in list); false
    /// when there is nothing left to sign for.
    /// </summary>
    public static bool OpenSignHintUI()
    {
        if (!UserDataManager.CanSignWindowNoAward())
        {
            return false;
        }
        FUIPopupManager.Show(FUIWindowId.meiriUI);
        return true;
    }

    /// <summary>
    /// The drone trial prompt; its button runs action.
    /// </summary>
    public static void OpenUAVHintUI(Action action)
    {
        FUIPopupManager.Show(FUIWindowId.WurenjiUI, action);
    }
    #endregion

    #region red packets
    public static void ClickBubble(Action openSuccess)
    {
        SingleBase<RedPackManager>.Instance().ShowRedPacket(RedPackManager.GameRedPacket.bubble, openSuccess);
    }

    /// <summary>
    /// The level packet: one for each level passed (levelRedpacketCount, counted at the win);
    /// opening one uses it up.
    /// </summary>
    public static void ClickLevelRedpacket(Action openSuccess)
    {
        if (UserDataManager.User.levelRedpacketCount <= 0)
        {
            return;
        }
        SingleBase<RedPackManager>.Instance().ShowRedPacket(RedPackManager.GameRedPacket.level, delegate
        {
            UserDataManager.User.levelRedpacketCount--;
            UserDataManager.SaveUser();
            openSuccess();
        });
    }

    public static void ClickSanxuanyi(Action openSuccess)
    {
        SingleBase<RedPackManager>.Instance().ShowRedPacket(RedPackManager.GameRedPacket.sanxuanyi, openSuccess);
    }

    /// <summary>
    /// The award of the red-packet button: opened at once, its amount shown.
    /// </summary>
    public static void ClickBtnAwardRedPacket(Action callBack)
    {
        SingleBase<RedPackManager>.Instance().OpenRedPacket(TeldanexRedPacketManager.RedPacketType.noraml, callBack);
    }

    public static void ClickBtnGoodluckAwardRedPacket()
    {
        SingleBase<RedPackManager>.Instance().OpenRedPacket(TeldanexRedPacketManager.RedPacketType.noraml2, delegate { }, true, true);
    }
    #endregion

    #region vibration feedback (only with vibration on in the settings)
    public static void Feedback_ButtonPressDown()
    {
        Vibrate(15);
    }

    public static void Feedback_shoot()
    {
        Vibrate(20);
    }

    public static void Feedback_roleDie()
    {
        Vibrate(40);
    }

    public static void Feedback_AddHitRate()
    {
        Vibrate(25);
    }

    private static void Vibrate(long milliseconds)
    {
        if (UserDataManager.User.vibrate == 1)
        {
            BXSDK.Vibrate(milliseconds);
        }
    }
    #endregion
}
