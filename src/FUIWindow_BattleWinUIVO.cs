/*
 * Runs the victory screen shown after a level is won. InitOnAwake subscribes to currency, new-gun
 * and red-packet notifications, wires the buttons and sets the starting UI state. Each ReStart
 * then credits the win: it advances and saves the level, animates the gun-unlock bar and sets
 * button visibility from online parameters. Leaving goes through NextLevel or DoubleVideoGold, and
 * both end in EnterNextLevel. The instance fields awardGold, goldRatio and getGold carry the
 * doubling result between those calls, while static isOpenNewRed is shared by every instance.
 */
using FairyGUI;
using ZhuJieMian;
using Notice;
using UnityEngine;

public class FUIWindow_BattleWinUIVO : FUIWindowBase
{
    /// <summary>
    /// Reward gold for this win, loaded from the level's kill count in ReStart and multiplied by 5
    /// when a doubling video pays out.
    /// </summary>
    private int awardGold;

    private int curLevel;
    /// <summary>
    /// Set once a doubling video succeeds; NextLevel then skips every follow-up popup. ReStart does
    /// not clear it.
    /// </summary>
    private bool getGold;
    /// <summary>
    /// Coin count passed to the fly-coin effect; it doubles on each successful video (2 becomes 4)
    /// and ReStart does not reset it.
    /// </summary>
    private int goldRatio = 2;
    /// <summary>
    /// Static, so it is shared by every window instance: after the new-player red packet has been
    /// shown once, NextLevel will not show it again while this value stays true.
    /// </summary>
    private static bool isOpenNewRed;

    protected UI_BattleWinUI _fui;

    public override void InitOnAwake()
    {
        NotificationCenter.DefaultCenter().AddObserver(this, UpdateCurrency, "update_currency");
        NotificationCenter.DefaultCenter().AddObserver(this, UpdateNewGunProgress, "ui_get_new_gun");
        // The level label is written only here, from the level at the time of this call; ReStart's
        // later increment of User.level does not update it.
        curLevel = UserDataManager.User.level;
        _fui.m_com.m_level_num.text = "" + curLevel;
        _fui.m_com.m_btn_next.onClick.Add(OnNextLevel);
        _fui.m_com.m_btn_double_gold.onClick.Add(OnClickDouble);
        _fui.m_com.m_btn_double_medal.onClick.Add(OnClickDouble);
        _fui.m_com.m_btn_double_hb.onClick.Add(OnClickDoubleAndRed);
        _fui.m_com.m_btn_double_hb.visible = false;
        _fui.m_com.m_unlockGun.value = 0;
        _fui.m_com.m_goldbar.m_gold.text = "";
        // Calls the handler directly with null so the gold bar is filled before any
        // "update_currency" notification arrives.
        UpdateCurrency(null);


        NotificationCenter.DefaultCenter().AddObserver(this, ReSetAllMoney, "UI_SET_RAD_ALLMONEY");
        Global.ShowUISpine(_fui.m_com.m_btn_tixian.m_icon, "spine_point", Global.RES_SPINE_ID_HBAO);
        _fui.m_com.m_btn_tixian.onClick.Add(OpenMaoneyMain);
        _fui.m_com.m_bubble_1.onClick.Add(ClickBuble);
        _fui.m_com.m_bubble_2.onClick.Add(ClickBuble);


        // Both bubbles shake forever (-1 repeats) with different random delays so they fall out of
        // step; they stay hidden until RefreshOLParam shows them.
        _fui.m_com.m_bubble_1.t_shake
            .Play(-1, BXRandomUtil.Range(1.1f, 4f));
        _fui.m_com.m_bubble_2.t_shake
            .Play(-1, BXRandomUtil.Range(1.2f, 4.54f));
        _fui.m_com.m_bubble_1.visible = false;
        _fui.m_com.m_bubble_2.visible = false;
        // The 1f factors force float division; for example, 1080x1920 gives 0.5625 and passes,
        // while 1080x2340 gives about 0.46 and skips the native ad transition.
        var height = Screen.height * 1f;
        if (Screen.width * 1f / height > 0.5f && VivoLoopAdUtils.Instance.isBeShowNative() &&
            WindowPO.nativeType != 0 && WindowPO.nativeType != -1)
            _fui.m_com.t_NativeAD.Play();
        // Counts one battle for the day each time this method runs.
        UserDataManager.Instance().AddEveryDayBattleCount();
    }

    /// <summary>
    /// The optional parameter lets ReStart call this directly and lets the same method serve as the
    /// "UI_SET_RAD_ALLMONEY" notification handler.
    /// </summary>
    public void ReSetAllMoney(Notification notif = null)
    {
        _fui.m_com.m_btn_tixian.m_icon.m_title.text =
            RedPackManager.Instance().CoverAboutRMB() + "元";
    }

    public void OpenMaoneyMain()
    {
        UIUtils.Feedback_ButtonPressDown();
        System.Action onWalletClose = delegate { };
        FUIPopupManager.Show(FUIWindowId.MyWalletUI, onWalletClose);
        Statistics.RedPacketInTXList();
    }


    private void ClickBuble(EventContext context)
    {
        UIUtils.Feedback_ButtonPressDown();
        // The sender is cast directly, so only bubble buttons of this type may have this handler.
        var red = (UI_Btn_bubbleRedPacket)context.sender;
        UIUtils.ClickBubble(delegate
        {
            red.visible = false;
            // Maps button names to bubble slots: bubble_1 uses slot 1 and bubble_2 uses slot 3,
            // the same slots RefreshOLParam checks with IsBubbleShow.
            if (red.name.Equals("bubble_1"))
                UserDataManager.Instance().UseBubble(1);
            else if (red.name.Equals("bubble_2")) UserDataManager.Instance().UseBubble(3);
        });
    }

    /// <summary>
    /// Sets which reward buttons, bubbles and withdraw button are visible. There are three cases:
    /// red packets off, red packets on with level above 2, and red packets on with level 2 or
    /// lower. In each case, shielded ads hide the ad-based doubling buttons and the award panel.
    /// Otherwise, a medal balance above 0 shows the medal-doubling button in place of the gold one.
    /// </summary>
    private void RefreshOLParam(Notification notif = null)
    {
        if (!OnlineParamManager.Instance().IsOpenRedPacket())
        {
            _fui.m_com.m_btn_tixian.visible = false;
            _fui.m_com.m_bubble_1.visible = false;
            _fui.m_com.m_bubble_2.visible = false;

            if (OnlineParamManager.Instance().isOpenShieldAllAd())
            {
                _fui.m_com.m_btn_double_medal.visible = false;
                _fui.m_com.m_btn_double_gold.visible = false;
                _fui.m_com.m_btn_double_hb.visible = false;
                _fui.m_com.m_award.visible = false;
            }
            else
            {
                var isVisible = UserDataManager.GetCurrency(CurrencyType.medal) > 0;
                _fui.m_com.m_btn_double_medal.visible = isVisible;
                _fui.m_com.m_btn_double_gold.visible = !isVisible;
            }
        }
        else
        {
            // ReStart has already incremented the level, so finishing level 2 gives 3 here and
            // enters this branch.
            if (UserDataManager.User.level > 2)
            {
                _fui.m_com.m_btn_tixian.visible = OnlineParamManager.Instance().IsOpenRedPacket();
                if (OnlineParamManager.Instance().isOpenShieldAllAd())
                {
                    _fui.m_com.m_btn_double_medal.visible = false;
                    _fui.m_com.m_btn_double_gold.visible = false;
                    _fui.m_com.m_btn_double_hb.visible = false;
                    _fui.m_com.m_award.visible = false;
                }
                else
                {
                    // In double-gold-and-red mode, the medal button's visibility is left as it
                    // was.
                    if (OnlineParamManager.Instance().IsOpenDoubleGoldAndRed())
                    {
                        _fui.m_com.m_btn_double_gold.visible = false;
                        _fui.m_com.m_btn_double_hb.visible = true;
                    }
                    else
                    {
                        var isVisible = UserDataManager.GetCurrency(CurrencyType.medal) > 0;
                        _fui.m_com.m_btn_double_medal.visible = isVisible;
                        _fui.m_com.m_btn_double_gold.visible = !isVisible;
                    }
                }

                // Both bubbles are hidden first, then each is shown only if its slot is still
                // available.
                _fui.m_com.m_bubble_1.visible = false;
                _fui.m_com.m_bubble_2.visible = false;
                if (UserDataManager.Instance().IsBubbleShow(1))
                    _fui.m_com.m_bubble_1.visible = true;

                if (UserDataManager.Instance().IsBubbleShow(3))
                    _fui.m_com.m_bubble_2.visible = true;
            }
            else
            {
                if (OnlineParamManager.Instance().isOpenShieldAllAd())
                {
                    _fui.m_com.m_btn_double_medal.visible = false;
                    _fui.m_com.m_btn_double_gold.visible = false;
                    _fui.m_com.m_award.visible = false;
                }
                else
                {
                    var isVisible = UserDataManager.GetCurrency(CurrencyType.medal) > 0;
                    _fui.m_com.m_btn_double_medal.visible = isVisible;
                    _fui.m_com.m_btn_double_gold.visible = !isVisible;
                }

                // Applied after either sub-branch, so low levels never show the red-packet
                // doubling or withdraw controls.
                _fui.m_com.m_btn_double_hb.visible = false;
                _fui.m_com.m_btn_tixian.visible = false;
                _fui.m_com.m_bubble_1.visible = false;
                _fui.m_com.m_bubble_2.visible = false;
            }
        }
    }

    public override void ReStart()
    {
        // The base award equals the kill count of the level just played.
        awardGold = Global.TempLevelKillEnemeyCount;
        OnlineParamManager.Instance().AddBubbleRedPackage();
        AudioManager.PlaySound(SoundId.sound_ui_win);
        _fui.m_com.m_award.m_gold_hd.text = "" + awardGold;
        // The level increment and the page reset are saved at once, so the win persists even if
        // the player leaves before pressing next.
        UserDataManager.User.level += 1;
        UserDataManager.User.page = 0;
        UserDataManager.AddTryRocket(0);
        UserDataManager.SaveUser();
        AchievementUtils.UpdateTimes(AchievementType.PassLevel, 1);
        // Called with no notification, so AddLockGunProgress receives true; the "ui_get_new_gun"
        // path passes false.
        UpdateNewGunProgress();
        _fui.m_com.m_spine_point1.visible = false;
        _fui.m_com.m_spine_point2.visible = false;
        Global.ShowUISpine(_fui.m_com, "spine_point2", Global.RES_SPINE_ID_WIN_XH);
        // Runs after the level increment, so the level thresholds in RefreshOLParam see the new
        // level.
        RefreshOLParam();
        ReSetAllMoney();
    }

    /// <summary>
    /// Animates the gun-unlock progress bar and holds back the next button until the animation
    /// ends. When no gun is pending (-1), only the button delay is applied.
    /// </summary>
    private void UpdateNewGunProgress(Notification notify = null)
    {
        if (UserDataManager.User.unlockGun.unLockGunId == -1)
        {
            _fui.m_com.m_Text_jindu.visible = false;
            _fui.m_com.m_unlockGun.visible = false;
            UIUtils.SetButtonDelayTime(_fui.m_com.m_btn_next, Global.NEXT_BTN_DELAYTIME);
            return;
        }

        var info = PropertyManager.GetValue<GunInfoPO>(UserDataManager.User.unlockGun.unLockGunId);
        if (info != null)
        {
            _fui.m_com.m_unlockGun.m_icon_bg.icon = UIPackage.GetItemURL("枪械库", info.icon_bar_bg);
            _fui.m_com.m_unlockGun.m_bar.icon = UIPackage.GetItemURL("枪械库", info.icon_bar);
        }

        _fui.m_com.m_btn_next.visible = false;
        // Captured before AddLockGunProgress changes the stored progress, so the animation runs
        // from the old value to the new one.
        var oldValue = UserDataManager.User.unlockGun.progress;
        _fui.m_com.m_unlockGun.m_icon_bg.grayed = oldValue < 100;
        _fui.m_com.m_Text_jindu.text = "新武器已解锁" + (int) oldValue + "%";
        var newGunId = GunDataManager.Instance().AddLockGunProgress(notify == null);
        var newValue = UserDataManager.User.unlockGun.progress;
        // A newly unlocked gun forces the target to 100 whatever the stored progress now reads.
        if (newGunId != -1) newValue = 100;
        var time = 1.5f;
        // If the target is 0, the start is also set to 0, so the bar does not animate downward.
        if (newValue == 0) oldValue = 0;
        // The text counts over 1.5 s starting at once, while the bar starts 0.3 s later; the
        // OnComplete below follows the bar.
        GTween.To(oldValue, newValue, time).OnUpdate(delegate(GTweener tween)
        {
            _fui.m_com.m_Text_jindu.text = "新武器已解锁" + (int) tween.value.d + "%";
        });
        _fui.m_com.m_unlockGun.value = oldValue;
        _fui.m_com.m_unlockGun.TweenValue(newValue, time).SetDelay(0.3f).OnComplete(delegate
        {
            _fui.m_com.m_btn_next.visible = true;
            UIUtils.SetButtonDelayTime(_fui.m_com.m_btn_next, 1f);
            if (newGunId != -1)
            {
                // NewGunUI receives a list of [gun id, callback]; the callback lets that popup
                // continue through NextLevel.
                System.Action<bool> nextLevel = delegate(bool isAuto) { NextLevel(isAuto); };
                var param = new System.Collections.ArrayList();
                param.Add(newGunId);
                param.Add(nextLevel);
                FUIPopupManager.Show(FUIWindowId.NewGunUI, param);
            }
            else
            {
                // When no gun was unlocked, the pendant popup is shown only if a next unlock
                // exists for the current level.
                if (PendantManager.Instance().GetNextUnLock(UserDataManager.User.level) != null)
                    FUIPopupManager.Show(FUIWindowId.UnLockPendantUI);
            }
        });
    }

    public void UpdateCurrency(Notification notify)
    {
        // Animates the gold label toward the stored gold balance.
        UIUtils.SetUpdateGoldAni(_fui.m_com.m_goldbar.m_gold, UserDataManager.GetCurrency(CurrencyType.gold), 0.3f,
            0.6f);
    }

    /// <summary>
    /// Shared exit path for the next button and both doubling buttons: it posts "level_over_gun",
    /// saves all data, loads the level and switches the UI back to main.
    /// </summary>
    private void EnterNextLevel()
    {
        NotificationCenter.DefaultCenter().PostNotification("level_over_gun");
        UserDataManager.SaveAllData();
        UIUtils.LoadLevel(false);
        UIUtils.BattleWinToMain();

        // The splash setting is applied only after the first level.
        if (UserDataManager.User.level > 1)
            OnlineParamManager.Instance().SetSplashActivityOnLevel();
    }


    private void OnNextLevel()
    {
        NextLevel(true);
    }

    /// <summary>
    /// EnterNextLevel always runs first; then exactly one follow-up is chosen. The order is the
    /// one-time new-player red packet, then NextFinish alone if gold was doubled, then the pick-one
    /// popup, then the level red packet, and last NextFinish followed by a video.
    /// </summary>
    public void NextLevel(bool isAuto)
    {
        UIUtils.Feedback_ButtonPressDown();
        EnterNextLevel();

        if (!Global.IsShieldHBao && !isOpenNewRed &&
            OnlineParamManager.Instance().IsOpenNewPeopleRedPackge() &&
            TeldanexRedPacketManager.Instance.User != null &&
            TeldanexRedPacketManager.Instance.User.isCanGetNewPeople)
        {
            TutorialManager.Instance().Check_First_Hongbao_Start();
            RedPackManager.Instance().ShowRedPacket(RedPackManager.GameRedPacket.newPeople);
            isOpenNewRed = true;
        }
        else
        {
            System.Action callBack = NextFinish;
            if (getGold)
            {
                callBack.Invoke();
                return;
            }

            if (OnlineParamManager.Instance().IsOpenMethodOfTriads()) //三选一
            {
                Statistics.OpenSanxuanyi();
                FUIPopupManager.Show(FUIWindowId.HongYunUI, callBack);
                return;
            }

            if (OnlineParamManager.Instance().IsPopupLevelRedPacket(UserDataManager.User.level)) //过关弹红包
            {
                UIUtils.ClickLevelRedpacket(delegate
                {
                    callBack.Invoke();
                    NotificationCenter.DefaultCenter().PostNotification("REFRESH_LEVEL_REDPACKET_COUNT");
                });
                return;
            }

            callBack.Invoke();
            if (LevelDataManager.GetCopterLevelNameCount(
                SingleBase<LevelDataManager>.Instance().GetLevelInfo(UserDataManager.User.level - 1)) > 0 &&
                OnlineParamManager.Instance().IsCopterLevelVideo()) //判断是否是直升机关
            {
                FUIManager.ShowIF(FUIInterfaceId.AutoVideoUI);
                ADDataManager.ShowRewardVideo(delegate { }, Statistics.Video_Point_Name.autoCopterVideo,
                    true);
            }
            else
            {
                ADDataManager.AutoPlayVideo();
            }
        }
    }

    private void NextFinish()
    {
        EveryDayManager.Instance().OpenAppraiseUI();
    }

    /// <summary>
    /// Plays a rewarded video. Only result 1 grants gold; for example, an award of 20 becomes 100
    /// and goldRatio goes from 2 to 4. The succeed callback then runs after the DelayFlyGold pause.
    /// Any other result only shows a tip, and succeed is not called.
    /// </summary>
    private void DoubleVideoGold(System.Action succeed)
    {
        ADDataManager.ShowRewardVideo(delegate(int result, string desc)
        {
            if (result == 1)
            {
                goldRatio *= 2;
                awardGold *= 5;
                getGold = true;
                UserDataManager.AddCurrency(CurrencyType.gold, awardGold, false);
                UserDataManager.SaveCurrency();
                CoinFlyManager.Instance()
                    .UISpawnGold(_fui.m_com.m_award.m_gold_hd, goldRatio, _fui.m_com.m_goldbar.m_point);
                UserDataManager.Instance().RefreshCurrencyUI(0.5f);
                CoroutineManger.GetInstance().StartCoroutine(DelayFlyGold(succeed));
            }
            else
            {
                UIUtils.ShowAutoTip("播放准备中，请稍后再试!");
            }
        }, Statistics.Video_Point_Name.win_double_gold);
    }

    private System.Collections.IEnumerator DelayFlyGold(System.Action succeed)
    {
        // The wait control covers the 1.5 s coin flight so the screen can't be left mid-animation.
        UIUtils.ShowWaitControl();
        yield return new WaitForSeconds(1.5f);
        UIUtils.HideWaitControl();
        succeed();
    }

    private void OnClickDoubleAndRed()
    {
        UIUtils.Feedback_ButtonPressDown();
        // The red packet opens only after a successful video, and before the window switches to
        // the next level.
        DoubleVideoGold(delegate
        {
            RedPackManager.Instance().OpenRedPacket(TeldanexRedPacketManager.RedPacketType.noraml,
                delegate { }, true);
            EnterNextLevel();
        });
    }

    public void OnClickDouble()
    {
        UIUtils.Feedback_ButtonPressDown();
        DoubleVideoGold(EnterNextLevel);
    }

    private void LoadUISpineEffect()
    {
    }


    /// <summary>
    /// Loads the package, creates the view, adds it to the root and binds the controller.
    /// </summary>
    public static FUIWindowBase CreateWindow()
    {
        UIPackage.AddPackage("UI/ZhuJieMian");
        var instance = UI_BattleWinUI.CreateInstance();
        GRoot.inst.AddChild(instance);
        var ctl = new FUIWindow_BattleWinUIVO();
        ctl.SetWindow(instance);
        return ctl;
    }

    public override void SetWindow(GComponent window)
    {
        base.SetWindow(window);
        // Casts after the base call; _fui must be set before InitOnAwake uses it.
        _fui = (UI_BattleWinUI) window;
    }
}
