/*
 * Drives the game's main screen: it wires every button, subscribes to notification-centre events
 * and refreshes labels, progress bars and red-packet widgets from UserDataManager, RedPackManager
 * and OnlineParamManager. CreateWindow builds the component and calls SetWindow, which stores it
 * in _fui. InitOnAwake then runs once to register handlers and observers, and ReStart rebuilds the
 * visible state each time the screen is shown. Upgrade buttons pick between a gold price, a reward
 * video and a medal mode from the player's level, gold and ad flags. Timers and delays run as
 * coroutines on CoroutineManger, sharing fields such as _nextTime, isTouch and lockResetMoney.
 */
using Hotfix_LT.UI;
using FairyGUI;
using System;
using System.Collections;
using UnityEngine;
using System.Collections.Generic;
using ZhuJieMian;
using AllGlobal;
using DarkTonic.MasterAudio;

public class FUIWindow_MainUIVO :FUIWindowBase
{
    /// <summary>
    /// Shared static handle to the gold bar's point element, assigned in InitOnAwake so other code
    /// can target it without holding this window.
    /// </summary>
    public static GObject point;


    /// <summary>
    /// Tutorial check delegate assigned in InitOnAwake and invoked from ReStart, so ReStart must
    /// not run before InitOnAwake or the call throws on a null delegate.
    /// </summary>
    private Action checkTutorial;

    /// <summary>
    /// Instance flag: the offline-award popup and the automatic sign-in check run only on the first
    /// ReStart of this window object.
    /// </summary>
    private bool OnlineCheckOnce = true;

    /// <summary>
    /// Guards the one-second countdown coroutine so UpdateOnlineReward starts at most one copy of
    /// UpdateTime.
    /// </summary>
    private bool OnlineUpdateOpen = false;


    /// <summary>
    /// Debounce for ClickGetHongbao: set on a click and cleared by DelayTouchPost 0.1 s later, or
    /// 0.3 s later when a packet was awarded.
    /// </summary>
    private bool isTouch = false;
    public FUIWindow_MainUIVO()
    {
           
    }
    /// <summary>
    /// 免费升级次数
    /// </summary>
    static int not_Free_UpgreadLevel = 2;
    /// <summary>
    /// 强制升级视频是否开启
    /// </summary>
    static bool isOpenForceVideoLevel = true;

    static int forceVideoLevel
    {
        get
        {
            return SingleBase < OnlineParamManager>.Instance().GetForceVideoLevel();
        }
    }

    /// <summary>
    /// Read from the online parameters on every access, so a parameter refresh takes effect at the
    /// next IsForeAtkVideo call without caching.
    /// </summary>
    static int forceVideoLoopLevel
    {
        get
        {
          return SingleBase<OnlineParamManager>.Instance().GetForceVideoLoopLevel();
        }
    }

    static bool PopRedInfo = true;
    /// <summary>
    /// Static, so the new-player red packet opens at most once for the process lifetime, even if
    /// this window is created again.
    /// </summary>
    static bool isOpenNewRed = false;
    /// <summary>
    /// Counts damage upgrades made through NormalAddDamage; the tutorial upgrade path does not
    /// touch it. IsForeAtkVideo tests it modulo the loop level.
    /// </summary>
    static int foreAktVideoCount = 0;

    /// <summary>
    /// Seconds left until the current online reward can be claimed; set by UpdateOnlineReward and
    /// counted down once a second by UpdateTime.
    /// </summary>
    private int _nextTime = 0;

    /// <summary>
    /// Zeroing the countdown makes a running UpdateTime stop rewriting the online button text,
    /// since it only acts while _nextTime is above zero; the accumulated online-reward time is then
    /// saved.
    /// </summary>
    public override void DisposeWindow()
    {
        _nextTime = 0;
        UserDataManager.SaveOnlineReward();
    }

    /// <summary>
    /// One-time setup: binds click handlers, registers notification observers with this window as
    /// owner, draws the initial red-packet list and ATM label, and starts the looping bubble
    /// shakes.
    /// </summary>
    public override void InitOnAwake()
    {
        point = _fui.m_goldbar.m_point;
        _fui.m_btn_inAchievement.onClick.Add(InAchievement);
        _fui.m_btn_inArmoury.onClick.Add(InArmoury);
        _fui.m_btn_try_gun.onClick.Add(OnTryRocket);
        _fui.m_btn_start.onClick.Add(InBattle);
        _fui.m_btn_music.onClick.Add(TurnSound);
        _fui.m_btn_medal.onClick.Add(OpenMedal);
        // The online-reward button logs the click and opens the online reward popup; the countdown
        // text on it is driven separately by UpdateOnlineReward.
        _fui.m_btn_online.onClick.Add(delegate ()
        {
            Statistics.ClickOnlineBtn();
            FUIPopupManager.Show(FUIWindowId.OnlineUI);
        });

        _fui.m_btn_challenge.onClick.Add(InChallengeBattle);
        // The challenge button is wired but hidden here, and nothing else in this class shows it
        // again.
        _fui.m_btn_challenge.visible = false;
        _fui.m_btn_sign.onClick.Add(OpenSign);
        _fui.m_btn_tixian.onClick.Add(OpenMaoneyMain);

        Global.ShowUISpine(_fui.m_btn_tixian, "spine_point", Global.RES_SPINE_ID_HBAO, 100);
        NotificationCenter.DefaultCenter().AddObserver(this, delegate (Notification notify)
        {
            UpdateOnlineReward();
        }, "ui_update_online");

        NotificationCenter.DefaultCenter().AddObserver(this, UpdateCurrency, "update_currency");
        NotificationCenter.DefaultCenter().AddObserver(this, UpdateTryRocket, "UI_ADD_TRY_ROCKET_P");
        NotificationCenter.DefaultCenter().AddObserver(this, ReSetAllMoney, "UI_SET_RAD_ALLMONEY");
        NotificationCenter.DefaultCenter().AddObserver(this, ReSetAllUser, "redpack_NOTIF_REFRESH_USER");
        NotificationCenter.DefaultCenter().AddObserver(this, NotifRefreshRedHot, "ACHIEVEMENT_STATE");
        NotificationCenter.DefaultCenter().AddObserver(this, NotifRefreshRedHot, "REFRESH_RED_HOT");
        NotificationCenter.DefaultCenter().AddObserver(this, ReSetAllUser, "redpack_RESET_NEW_PEOPLE_REDPACKET");
        // When the tutorial reaches its upgrade step, the damage button is revealed and one damage
        // level is granted at once through TutorialAddDamage, with no gold or video needed.
        NotificationCenter.DefaultCenter().AddObserver(this, delegate (Notification notif) {
            if (TutorialState.Upgrade == (TutorialState)notif.Object)
            {
                _fui.m_btn_addDamage.visible = true;
                TutorialAddDamage();
            }
        }, "TUTORIAL_UI");

        // The first-win-update tutorial hides the damage button again until another step or
        // ReStart reveals it.
        NotificationCenter.DefaultCenter().AddObserver(this, delegate (Notification notif) {
            if (TutorialType.First_Win_Update == (TutorialType)notif.Object)
            {
                _fui.m_btn_addDamage.visible = false;
            }
        }, "TUTORIAL_OPEN");

        _fui.m_btn_addDamage.onClick.Add(AddDamage);
        _fui.m_btn_addEarnings.onClick.Add(AddEarnings);


        _fui.m_btn_inCunqianguai.onClick.Add(ClickATM);
        // Stored instead of run here so that each ReStart repeats the first-win-update tutorial
        // check.
        checkTutorial = delegate () {
            SingleBase<TutorialManager>.Instance().Check_First_Win_Update();
        };


        //红包
        NotificationCenter.DefaultCenter().AddObserver(this, delegate (Notification notif) {
            HongbaoUIUtils.RefreshHongbaoList(this._fui.m_Com_hongbao_list);
        }, "NOTIF_REFRESH_CONTAINER");
        // Fills the red-packet list once at start; later changes arrive through the
        // NOTIF_REFRESH_CONTAINER observer above.
        HongbaoUIUtils.RefreshHongbaoList(_fui.m_Com_hongbao_list);
        _fui.m_btn_try_gun.m_icon.m_spine_point.visible = true;
        // The rocket spine is scaled to 100 by 88 by 100, which squashes it slightly on the y axis
        // to fit the try-gun icon.
        Global.ShowUISpine(_fui.m_btn_try_gun.m_icon, "spine_point", Global.RES_SPINE_ID_ROCKET, 100).transform.localScale = new Vector3(100, 88, 100);

        _fui.m_bubble_1.onClick.Add(ClickBuble);
        _fui.m_bubble_2.onClick.Add(ClickBuble);
        _fui.m_bubble_3.onClick.Add(ClickBuble);


        _fui.m_btn_try_gun.m_icon.m_spine_point_video.visible = false;

        // Level red packet: the click is passed to UIUtils, and once that flow completes the
        // pending count badge is redrawn.
        _fui.m_levelredpack.onClick.Add(delegate ()
        {
            UIUtils.Feedback_ButtonPressDown();
            UIUtils.ClickLevelRedpacket(delegate ()
            {
                RefreshUI_levelRedpacketCount();
            });
        });

        NotificationCenter.DefaultCenter().AddObserver(this, RefreshOLParam, "REFRESH_OL_PARAM");

        NotificationCenter.DefaultCenter().AddObserver(this, RefreshUI_levelRedpacketCount, "REFRESH_LEVEL_REDPACKET_COUNT");
        NotificationCenter.DefaultCenter().AddObserver(this, RefreshUI_ATM, "redpack_RESET_BANK_ATM_DATA");
        // Called directly as well as on notification so the ATM label is correct before the first
        // bank-data event arrives.
        RefreshUI_ATM();

       _fui.m_Btn_GetHonbao.m_Btn_GetHonbao.onClick.Add(ClickGetHongbao);
        // Index 0 of c_type is the clickable state; UpdateGetHongbao and ClickGetHongbao switch it
        // to 1 once the award cap is reached.
        _fui.m_Btn_GetHonbao.m_Btn_GetHonbao.m_icon.c_type.SetSelectedIndex(0);
        UpdateGetHongbao();

        // Transition.Play with -1 repeats forever; each bubble gets its own random start delay,
        // e.g. 2.3 s, 1.6 s and 3.9 s, so the three shakes do not run in step.
        _fui.m_bubble_1.t_shake.Play(-1, BXRandomUtil.Range(1.2f, 4.3f));
        _fui.m_bubble_2.t_shake.Play(-1, BXRandomUtil.Range(1.4f, 4.5f));
        _fui.m_bubble_3.t_shake.Play(-1, BXRandomUtil.Range(0.78f, 4));
        SingleMonoBase<TutorialAudioManager>.GetInstance().StartLevel();
    }

    /// <summary>
    /// Shared handler for the three bubble buttons. The sender's component name picks the bubble
    /// index passed to UseBubble, and the bubble is hidden only after UIUtils.ClickBubble runs its
    /// callback.
    /// </summary>
    void ClickBuble(EventContext context)
    {
        UIUtils.Feedback_ButtonPressDown();
        var red = (UI_Btn_bubbleRedPacket)context.sender;
        UIUtils.ClickBubble(delegate ()
        {
            red.visible = false;
            // Matches on the component name, so a bubble renamed in the UI package would hide on
            // claim but never be recorded as used.
            if (red.name.Equals("bubble_1"))
            {
                SingleBase<UserDataManager>.Instance().UseBubble(1);
            }
            else if (red.name.Equals("bubble_2"))
            {
                SingleBase<UserDataManager>.Instance().UseBubble(2);
            }
            else if (red.name.Equals("bubble_3"))
            {
                SingleBase<UserDataManager>.Instance().UseBubble(3);
            }
        });
    }

    void ClickATM()
    {
        Statistics.ClickATM();
        FUIPopupManager.Show(FUIWindowId.CunQianGuaiUI);
    }

    /// <summary>
    /// Shows yesterday's bank amount while one is pending, otherwise the current bank balance. For
    /// example, 35 pending shows 35; 0 pending and a balance of 120 shows 120.
    /// </summary>
    void RefreshUI_ATM(Notification notif=null)
    {
        int count = SingleBase<RedPackManager>.Instance().CanYesterdayBankMoney();
        int show = 0;
        if (count > 0)
        {
            show = count;
        }
        else
        {
            show = SingleBase<RedPackManager>.Instance().GetBankMoney();
        }
        _fui.m_btn_inCunqianguai.m_sl.text = "" + show;
    }

    /// <summary>
    /// Progress is the click count within the current cycle as a percentage. With ClickBtnRedNum 10
    /// and 7 clicks, 7 % 10 / 10.0 = 0.7, shown as 70; at 10 clicks it wraps to 0.
    /// GetClickBtnRedNum has to be nonzero, since the modulo is integer and would throw on zero.
    /// </summary>
    void UpdateGetHongbao(Notification notif = null)
    {
        float v = (SingleBase<RedPackManager>.Instance().GetCurClickRedBtnNun() % SingleBase<OnlineParamManager>.Instance().GetClickBtnRedNum()) / (SingleBase<OnlineParamManager>.Instance().GetClickBtnRedNum() * 1.0f);
        Debug.Log("v:"+ v);
        _fui.m_Btn_GetHonbao.m_Btn_GetHonbao.m_icon.m_progress.value = v * 100;
        // Once awards granted reach the configured maximum, the bar is pinned full and c_type
        // switches to 1, which ClickGetHongbao treats as exhausted.
        if (SingleBase<RedPackManager>.Instance().GetClickRedBtnAward() >= SingleBase<OnlineParamManager>.Instance().GetClickBtnRedPackMax())
        {
            _fui.m_Btn_GetHonbao.m_Btn_GetHonbao.m_icon.m_progress.value = 100;
            _fui.m_Btn_GetHonbao.m_Btn_GetHonbao.m_icon.c_type.SetSelectedIndex(1);
        }
    }

    /// <summary>
    /// Handles the red-packet button. A click is ignored while debounced or once the award cap is
    /// reached. Otherwise it counts the click and redraws the bar. When the cycle count reaches
    /// ClickBtnRedNum it grants an award packet and animates packets flying to the cash button. On
    /// other clicks it may open a luck packet instead. The click state is saved at the end either
    /// way.
    /// </summary>
    void ClickGetHongbao()
    {
        if (isTouch ) return;
        if (_fui.m_Btn_GetHonbao.m_Btn_GetHonbao.m_icon.c_type.selectedIndex == 1) return;
        isTouch = true;
        Statistics.Click_RedBtn();
        SingleBase<RedPackManager>.Instance().AddClickRedBtn();
        // Redrawn before the threshold test, so the bar already shows the new count, or 0 after a
        // wrap, before any award popup opens.
        UpdateGetHongbao();
        bool isGetHB = false;
        if (SingleBase<RedPackManager>.Instance().GetCurClickRedBtnNun() >= SingleBase<OnlineParamManager>.Instance().GetClickBtnRedNum())
        {
            SingleBase<RedPackManager>.Instance().AddClickRedBtnAward();
            // The cap is checked again after the award is counted, so the click that grants the
            // last allowed award also greys the button at once.
            if (SingleBase<RedPackManager>.Instance().GetClickRedBtnAward() >= SingleBase<OnlineParamManager>.Instance().GetClickBtnRedPackMax())
            {
                _fui.m_Btn_GetHonbao.m_Btn_GetHonbao.m_icon.m_progress.value = 100;
                _fui.m_Btn_GetHonbao.m_Btn_GetHonbao.m_icon.c_type.SetSelectedIndex(1);
            }
            Debug.Log("奖励红包!");
            isGetHB = true;
            UIUtils.ClickBtnAwardRedPacket(delegate ()
            {
                Statistics.Click_RedAward();
                // Sets lockResetMoney so ReSetAllUser stops overwriting the cash label while the
                // flying packets animate; when they land the lock is cleared and the label is
                // refreshed by the UI_SET_RAD_ALLMONEY post.
                lockResetMoney = true;
                SingleMonoBase<CoroutineManger>.GetInstance().StartCoroutine(SingleBase<CoinFlyManager>.Instance().SpawnHbao(_fui.m_Btn_GetHonbao.m_Btn_GetHonbao.m_icon, _fui.m_btn_tixian.m_bg, 2, delegate ()
                {
                    lockResetMoney = false;
                    NotificationCenter.DefaultCenter().PostNotification("UI_SET_RAD_ALLMONEY");
                }));
            });
        }
        else
        {
            SingleBase<RedPackManager>.Instance().AddClickCount();
            // For every click that is not an award click, a luck packet opens when the running
            // click total is a multiple of the award loop. With a loop of 5, that happens on the
            // 5th, 10th and 15th counted clicks.
            if (SingleBase<RedPackManager>.Instance().GetClickRedBtnNum() % SingleBase<OnlineParamManager>.Instance().GetClickBtnRedAwardLoop() == 0)
            {
                Debug.Log("直接打开红包!");
                UIUtils.ClickBtnGoodluckAwardRedPacket();
            }
        }
        SingleBase<RedPackManager>.Instance().SaveClick();
        // An award click keeps the debounce 0.2 s longer than an ordinary click, giving 0.3 s in
        // total.
        SingleMonoBase<CoroutineManger>.GetInstance().StartCoroutine(DelayTouchPost(isGetHB));
    }
    IEnumerator DelayTouchPost(bool isFinish)
    {
        if (isFinish)
        {
            yield return new WaitForSeconds(0.2f);
        }
        yield return new WaitForSeconds(0.1f);
        isTouch = false;
    }

    /// <summary>
    /// A zero count blanks the badge text and hides its background; any other value is shown as a
    /// plain number.
    /// </summary>
    void RefreshUI_levelRedpacketCount(Notification notif=null)
    {
        if (UserDataManager.User.levelRedpacketCount == 0)
        {
            _fui.m_levelredpack.m_redpackCount.text = "";
            _fui.m_levelredpack.m_bg.visible = false;
        }
        else {
            _fui.m_levelredpack.m_bg.visible = true;
            _fui.m_levelredpack.m_redpackCount.text = "" + UserDataManager.User.levelRedpacketCount;
        }
    }

    /// <summary>
    /// Sets which main-screen buttons are visible from the online parameters and the player's
    /// level. The try-rocket button depends only on its own flag. In each branch, most red-packet
    /// and feature buttons are first hidden and then revealed only at level 3 or above.
    /// </summary>
    void RefreshOLParam(Notification notif=null)
    {
        _fui.m_btn_try_gun.visible = false;
        if (SingleBase<OnlineParamManager>.Instance().IsShowTryRocketLevel())
        {
            _fui.m_btn_try_gun.visible = true;
            // The try-gun tutorial hand follows the first-try tutorial check, but only while the
            // button is visible.
            _fui.m_btn_try_gun.m_click.visible = SingleBase<TutorialManager>.Instance().Check_First_Try_RPG();
        }
        if (!SingleBase<OnlineParamManager>.Instance().IsOpenRedPacket())//不开启红包
        { 
            _fui.m_btn_sign.visible = false;
            _fui.m_btn_tixian.visible = false;
            _fui.m_bubbleUI.visible = false;
            _fui.m_btn_inAchievement.visible = false;
            _fui.m_levelredpack.visible = false;
            _fui.m_btn_inCunqianguai.visible = false;
            _fui.m_Btn_GetHonbao.visible = false;

            _fui.m_btn_online.visible = false;
            _fui.m_btn_inArmoury.visible = false;
            _fui.m_btn_medal.visible = false;
            // Without red packets, a player below level 3 sees none of the online, armoury, medal
            // or achievement buttons, and the level progress strip is not refreshed.
            if (UserDataManager.User.level >= 3)
            {
                _fui.m_btn_online.visible = true;
                _fui.m_btn_inArmoury.visible = true;
                _fui.m_btn_medal.visible = SingleBase<OnlineParamManager>.Instance().IsOpenMedal();
                
                _fui.m_btn_inAchievement.visible = true;
                ShowLevelProgress();
            }

        }
        else
        {
            _fui.m_btn_sign.visible = !SingleBase<OnlineParamManager>.Instance().IsHuaweiTestMode();
            _fui.m_bubbleUI.visible = SingleBase<OnlineParamManager>.Instance().IsOpenBubbleRed();
            _fui.m_btn_inAchievement.visible = !SingleBase<OnlineParamManager>.Instance().IsHuaweiTestMode();
            RefreshUI_levelRedpacketCount();
            // The new-player packet needs all of these: not yet shown this process, the feature
            // enabled, a first-game flag, and a red-packet manager whose User reports
            // isCanGetNewPeople. The nested null checks skip it quietly while that manager or its
            // User is not yet available.
            if (!isOpenNewRed && SingleBase<OnlineParamManager>.Instance().IsOpenNewPeopleRedPackge()&&SingleBase<OnlineParamManager>.Instance().IsFirstGameNewPeopleRedpacket())
            {
                if (TeldanexRedPacketManager.Instance != null)
                {
                    if (TeldanexRedPacketManager.Instance.User != null)
                    {
                        
                        if ( TeldanexRedPacketManager.Instance.User.isCanGetNewPeople)
                        {
                            isOpenNewRed = true;
                            SingleBase<RedPackManager>.Instance().ShowRedPacket(RedPackManager.GameRedPacket.newPeople);
                        }
                    }
                }
            }
            // Resets every red-packet widget to hidden so that the level gate below alone decides
            // what shows, overriding the visibility set earlier in this branch.
            _fui.m_btn_online.visible = false;
            _fui.m_btn_inArmoury.visible = false;
            _fui.m_levelredpack.visible = false;
            _fui.m_btn_tixian.visible = false;
            _fui.m_btn_inAchievement.visible = false;
            _fui.m_btn_inCunqianguai.visible = false;
            _fui.m_Btn_GetHonbao.visible = false;
            _fui.m_bubbleUI.visible = false;
            if (UserDataManager.User.level >= 3)
            {
                _fui.m_btn_online.visible = true;
                _fui.m_btn_inArmoury.visible = true;

                _fui.m_levelredpack.visible = SingleBase<OnlineParamManager>.Instance().IsOpenRedPacket();
                _fui.m_btn_tixian.visible = SingleBase<OnlineParamManager>.Instance().IsOpenRedPacket();
                _fui.m_btn_inAchievement.visible = true;
                _fui.m_btn_inCunqianguai.visible = SingleBase<OnlineParamManager>.Instance().IsOpenATMRed();
                _fui.m_Btn_GetHonbao.visible = SingleBase<OnlineParamManager>.Instance().IsOpenClickGetRed();
                _fui.m_btn_medal.visible = SingleBase<OnlineParamManager>.Instance().IsOpenMedal();
                _fui.m_bubbleUI.visible = SingleBase<OnlineParamManager>.Instance().IsOpenRedPacket();
                // Bubbles 1 and 3 are shown only when UserDataManager still reports them
                // available; bubble 2 is left hidden by this method.
                _fui.m_bubble_1.visible = false;
                _fui.m_bubble_2.visible = false;
                _fui.m_bubble_3.visible = false;
                if (SingleBase<UserDataManager>.Instance().IsBubbleShow(1))
                {
                    _fui.m_bubble_1.visible = true;
                }
                if (SingleBase<UserDataManager>.Instance().IsBubbleShow(3))
                {
                    _fui.m_bubble_3.visible = true;
                }
                ShowLevelProgress();
            }
        }
        // Runs after both branches, so the sign button always ends hidden here.
        _fui.m_btn_sign.visible = false;
    }


    /// <summary>
    /// Shows the offline-gold popup when gold is owed and passes it the continuation, or calls the
    /// continuation at once. The ArrayList order, amount first and then the action, is the argument
    /// layout sent to the OfflineUI popup.
    /// </summary>
    void CheckOfflineAward(Action closeAction)
    {
        int offLineAward = SingleMonoBase<OfflineAwardManager>.GetInstance().GetAwardGold();
        if (offLineAward > 0)
        {
            ArrayList list = new ArrayList();
            list.Add(offLineAward);
            list.Add(closeAction);
            FUIPopupManager.Show(FUIWindowId.OfflineUI,list);
        }
        else
        {
            closeAction();
        }
    }

    /// <summary>
    /// Opens the daily sign-in automatically only when the first-win-update tutorial check returns
    /// false.
    /// </summary>
    void CheckAutoOpenSign()
    {
        if (!SingleBase<TutorialManager>.Instance().CheckTutorial(TutorialType.First_Win_Update))
        {
            UIUtils.AutoEveryDayOpenSign();
        }
    }

    /// <summary>
    /// Debug loop that polls the keyboard once per frame. Because the tests form an else-if chain,
    /// at most one key is handled per frame, and the loop never ends by itself.
    /// </summary>
    IEnumerator TestUpdate()
    {
        while (true) 
        {
            if (Input.GetKeyUp(KeyCode.F1))
            {
                SingleMonoBase<DroneManager>.GetInstance().CallTestDrone();
            }
            else if (Input.GetKeyUp(KeyCode.F2))
            {
                SingleMonoBase<DroneManager>.GetInstance().HideDrone();
            }
            else if (Input.GetKeyUp(KeyCode.F3))
            {
                UIUtils.OpenSignHintUI();
            }
            else if (Input.GetKeyUp(KeyCode.F4))
            {
                UIUtils.MainToMoneyMain();
            }
            else if (Input.GetKeyUp(KeyCode.F5))
            {
                SingleMonoBase<OfflineAwardManager>.GetInstance().SaveTime();
            }
            else if (Input.GetKeyUp(KeyCode.F6))
            {
                SingleMonoBase<OfflineAwardManager>.GetInstance().GetOfflineAward();
                CheckOfflineAward(delegate (){ });
            }
            else if (Input.GetKeyUp(KeyCode.F9))
            {
                NotificationCenter.DefaultCenter().PostNotification("DEBUG_NEXT_BATTLE");

            }
            else if (Input.GetKeyUp(KeyCode.F12))
            {
                UserDataManager.AddCurrency(CurrencyType.medal, 100, true);
            }
            else if (Input.GetKeyUp(KeyCode.M))
            {
                FUIPopupManager.Show(FUIWindowId.GMUI);
            }
            else if (Input.GetKeyUp(KeyCode.O))
            {
                // Deals 100 damage to every truck in RoleManager's list.
                SingleBase<RoleManager>.Instance().Trucks.ForEach(delegate (FlyerControl temp)
                {
                    temp.Hurt(100);
                });
            }

            yield return 0;
        }
    }

    private void OpenGunShowAni()
    {
        SingleMonoBase<GunManager>.GetInstance().IsShowStart = true;
    }

    /// <summary>
    /// Rebuilds the screen each time it is shown. RefreshOLParam runs first because UpdateTryRocket
    /// reads the try-gun button's visibility that it sets. Currency, red-hot markers and the cash
    /// label follow. The offline award and sign-in chain then runs once per window instance.
    /// </summary>
    public override void ReStart()
    {
        RefreshOLParam();
        OpenGunShowAni();
        UpdateLevelPanel();
        UpdateDamage();
        UpdateEarnigs();
        UpdateTryRocket(null);

        ReSetAllMoney(null);
        // The gold text is blanked before UpdateCurrency so that its gold animation starts from an
        // empty label.
        _fui.m_goldbar.m_gold.text = "";
        UpdateCurrency(null);
        NotifRefreshRedHot(null);
        checkTutorial();
        SingleBase<TutorialManager>.Instance().Drone_Try_Sign();
        ReSetAllUser(null);

 


        if (OnlineCheckOnce)
        {
            OnlineCheckOnce = false;
            // The sign-in check is passed as the close continuation, so it runs only after the
            // offline popup is dismissed, or at once when no gold is owed.
            CheckOfflineAward(delegate ()
            {
                CheckAutoOpenSign();
            });
        }

        UpdateOnlineReward();

        // The bottom upgrade bar appears only from Global.upgreadAtkTeachLevel upward.
        if (UserDataManager.User.level >= Global.upgreadAtkTeachLevel)
        {
            _fui.m_buttom_ui.visible = true;
        }
        else
        {
            _fui.m_buttom_ui.visible = false;
        }

    }


    /// <summary>
    /// Updates the medal progress and count and toggles the try-gun's medal or video icon. With ads
    /// shielded, both icons are hidden and the medal widget is left untouched.
    /// </summary>
    void UpdataMedal(Notification notif=null)
    {
        if (SingleBase<OnlineParamManager>.Instance().isOpenShieldAllAd())
        {
            _fui.m_btn_try_gun.m_icon.m_medalIcon.visible = false;
            _fui.m_btn_try_gun.m_icon.m_videoIcon.visible = false;
        }
        else
        {
            // Fill percentage of watched videos against MedalRewardManager.MedalVideos. For
            // example, 3 of 5 gives 60.
            _fui.m_btn_medal.m_icon.m_Com_mian_medal.m_progress.value = ((float)UserDataManager.GetCurrency(CurrencyType.videoTimes)) / ((float)MedalRewardManager.MedalVideos) * 100f;
            _fui.m_btn_medal.m_icon.m_Com_mian_medal.m_titile.text = "x" + UserDataManager.GetCurrency(CurrencyType.medal);

            // Swaps the icon only when one of the two is already showing, so a try-gun that can be
            // used for free, with both icons hidden by UpdateTryRocket, stays without an icon.
            if (_fui.m_btn_try_gun.m_icon.m_videoIcon.visible || _fui.m_btn_try_gun.m_icon.m_medalIcon.visible)
            {
                bool hasMedal = UserDataManager.GetCurrency(CurrencyType.medal) > 0;
                _fui.m_btn_try_gun.m_icon.m_medalIcon.visible = hasMedal;
                _fui.m_btn_try_gun.m_icon.m_videoIcon.visible = !hasMedal;
            }
        }


    }

    /// <summary>
    /// Reads the current online-reward entry. No entry hides the button and stops its shake. An
    /// entry already reached shows the claimable text and shakes. An entry still ahead starts the
    /// countdown coroutine once. For example, onlineTime 300 with 120 seconds accrued leaves
    /// _nextTime at 180.
    /// </summary>
    void UpdateOnlineReward()
    {
        //在线奖励
        OnlineInfoPO info = SingleBase<OnlineRewardManager>.Instance().GetCurRewardInfo();

        if (info != null)
        {
            // Re-running this through the ui_update_online notification resets _nextTime for the
            // next reward, and the already running UpdateTime loop picks the new value up.
            _nextTime = info.onlineTime - UserDataManager.OnlineRewardTime();
            if (_nextTime <= 0)
            {
                //已经可领取
                _fui.m_btn_online.m_title.text = "可领取";
                _fui.m_btn_online.m_hot.visible = true;
                if (!_fui.m_btn_online.t_shake.playing)
                {
                    _fui.m_btn_online.t_shake.Play(-1, 0);
                }
            }
            else
            {
                if (!OnlineUpdateOpen)
                {
                    OnlineUpdateOpen = true;
                    //每秒更新UI
                    SingleMonoBase<CoroutineManger>.GetInstance().StartCoroutine(UpdateTime());
                }
            }
        }
        else
        {
            _fui.m_btn_online.m_title.text = "";
            _fui.m_btn_online.visible = false;
            //已经不需要了
            if (_fui.m_btn_online.t_shake.playing)
            {
                _fui.m_btn_online.t_shake.Stop();
            }
        }
    }

    /// <summary>
    /// Ticks once per second while OnlineUpdateOpen holds. Each tick removes one second from
    /// _nextTime and shows it through Global.GetHMSTime. At zero it switches to the claimable text
    /// and starts the shake. At zero or below it does nothing until _nextTime is set again.
    /// </summary>
    IEnumerator UpdateTime()
    {
        while (OnlineUpdateOpen)
        {
            if (_nextTime > 0)
            {
                _nextTime -= 1;
                _fui.m_btn_online.m_title.text = Global.GetHMSTime(_nextTime);
                _fui.m_btn_online.m_hot.visible = false;
                if (_nextTime <= 0)
                {
                    //已经可领取
                    _fui.m_btn_online.m_title.text = "可领取";
                    _fui.m_btn_online.m_hot.visible = true;
                    if (!_fui.m_btn_online.t_shake.playing)
                    {
                        _fui.m_btn_online.t_shake.Play(-1, 0);
                    }
                }
                else
                {
                    // While counting down, any shake left over from a claimable state is stopped.
                    if (_fui.m_btn_online.t_shake.playing)
                    {
                        _fui.m_btn_online.t_shake.Stop();
                    }
                }
            }
            yield return new WaitForSeconds(1);
        }
       
    }

    /// <summary>
    /// The achievement marker shows when an achievement award or the sign bulb is pending; the
    /// armoury marker shows when GunDataManager reports a gun unlock.
    /// </summary>
    public void NotifRefreshRedHot(Notification notif)
    {
        _fui.m_btn_inAchievement.m_hot.visible = AchievementUtils.CheckAward() || UserDataManager.SignBulb();
        _fui.m_btn_inArmoury.m_icon.m_hot.visible = SingleBase<GunDataManager>.Instance().IsGunUnLock();
    }

    public void ReSetAllMoney(Notification notif)//通用强刷提现按钮
    {
        // The cash label is RedPackManager's converted amount with the currency suffix appended.
        _fui.m_btn_tixian.m_title.text = SingleBase<RedPackManager>.Instance().CoverAboutRMB() + "元";
    }

    /// <summary>
    /// Set while award packets fly to the cash button so ReSetAllUser leaves the label alone; the
    /// SpawnHbao completion clears it.
    /// </summary>
    bool lockResetMoney = false;
    /// <summary>
    /// Always refreshes the ATM label. The cash label is refreshed only when the red-packet manager
    /// instance and its User exist and no fly-in animation holds lockResetMoney.
    /// </summary>
    public void ReSetAllUser(Notification notif)
    {
        RefreshUI_ATM();
            //自己做通用强刷
            if (TeldanexRedPacketManager.Instance != null)
            {
                if (TeldanexRedPacketManager.Instance.User != null)
                {
                    if (lockResetMoney) return;
                    lockResetMoney = false;
                    ReSetAllMoney(null);
                }
            }
    }

    /// <summary>
    /// Sets the try-rocket fill from the stored progress, then picks the icon. A free try shows no
    /// icon. With ads shielded, both icons are hidden and the method returns before the tutorial
    /// hint is updated. Otherwise the medal icon shows when medals are held, and the video icon
    /// when none are.
    /// </summary>
    public void UpdateTryRocket(Notification notif)
    {
        float progress = UserDataManager.GetTryRocket();
        _fui.m_btn_try_gun.m_icon.m_progress.value = progress;
        if (UserDataManager.CanTryRocket())
        {
            _fui.m_btn_try_gun.m_icon.m_videoIcon.visible = false;
            _fui.m_btn_try_gun.m_icon.m_medalIcon.visible = false;
        }
        else
        {
            if (SingleBase<OnlineParamManager>.Instance().isOpenShieldAllAd())
            {
                _fui.m_btn_try_gun.m_icon.m_videoIcon.visible = false;
                _fui.m_btn_try_gun.m_icon.m_medalIcon.visible = false;
                return;
            }
            else
            {
                bool hasMedal = UserDataManager.GetCurrency(CurrencyType.medal) > 0;
                _fui.m_btn_try_gun.m_icon.m_medalIcon.visible = hasMedal;
                _fui.m_btn_try_gun.m_icon.m_videoIcon.visible = !hasMedal;
            }
        }
        if (_fui.m_btn_try_gun.visible)
        {
            _fui.m_btn_try_gun.m_click.visible = SingleBase<TutorialManager>.Instance().Check_First_Try_RPG();
        }
    }

    /// <summary>
    /// Equips the rocket for free when allowed, or after a reward video with result 1. With ads
    /// shielded and no free try, the click does nothing. The shared action resets the try progress,
    /// completes the first-try tutorial if its hint was showing, refreshes the button and saves the
    /// user.
    /// </summary>
    public void OnTryRocket()
    {
        UIUtils.Feedback_ButtonPressDown();
        Action onAciton = delegate () {
            NotificationCenter.DefaultCenter().PostNotification("CHANGE_GUN", Global.RES_ID_RECTOR);
            UserDataManager.ResetTryRocket();
            if (_fui.m_btn_try_gun.m_click.visible)
            {
                SingleBase<TutorialManager>.Instance().Finish_First_Try_RPG();
            }
            UpdateTryRocket(null);
            UserDataManager.SaveUser();
            AudioManager.PlaySound(SoundId.sound_rpg);
        };
        // The two ClickTryRocket flags differ only in whether a video is needed: false for a free
        // try, true for the video path.
        if (UserDataManager.CanTryRocket())
        {
            Statistics.ClickTryRocket(false,true);
            onAciton();
            Statistics.TryRocketSucceed(false, true);
        }
        else
        {
            if (SingleBase<OnlineParamManager>.Instance().isOpenShieldAllAd())
            {
                return;
            }
            Statistics.ClickTryRocket(true, true);
            ADDataManager.ShowRewardVideo(delegate (int result, string desc)
            {
                // Result 1 grants the rocket. Result 2 and any other value each show their own tip
                // and grant nothing.
                if (result == 1)
                {
                    Statistics.TryRocketSucceed(true, true);
                    onAciton();
                }
                else if (result == 2)
                {
                    UIUtils.ShowAutoTip("完整看完才可以领取火箭筒哦!");
                }
                else
                {
                    UIUtils.ShowAutoTip("播放准备中，请稍后再试!");
                }
            }, Statistics.Video_Point_Name.try_rocket_main_ui);
        }
    }

    public void UpdateLevelPanel()
    {
        _fui.m_Com_guanka.UpdateData(true);
    }

    /// <summary>
    /// A currency change refreshes the medal widget, animates gold, and recomputes both upgrade
    /// buttons, whose mode and greying depend on gold and medals.
    /// </summary>
    public void UpdateCurrency(Notification notify)
    {
        //update medal
        UpdataMedal();
        UIUtils.SetUpdateGoldAni(_fui.m_goldbar.m_gold, UserDataManager.GetCurrency(CurrencyType.gold));
        UpdateDamage();
        UpdateEarnigs();
    }

    public void UpdateDamage()
    {
        UpdateDamage(_fui.m_btn_addDamage);
    }

    /// <summary>
    /// True when the next damage upgrade should go through a video or medal: ads not shielded, the
    /// switch on, and the paid-upgrade count a nonzero multiple of the loop level. With a loop of
    /// 3, counts 3, 6 and 9 return true; 0, 1 and 2 return false. The loop level must be nonzero,
    /// as the modulo is integer.
    /// </summary>
    static bool IsForeAtkVideo()
    {
        if (SingleBase<OnlineParamManager>.Instance().isOpenShieldAllAd())
        {
            return false;
        }
        if (isOpenForceVideoLevel)
        {
            if (foreAktVideoCount == 0)
            {
                return false;
            }
            if (foreAktVideoCount % forceVideoLoopLevel == 0)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Static so any damage-upgrade button of this type can be refreshed. c_type index 0 is gold
    /// price, 1 is video and 2 is medal; AddDamage routes on index 0 against any other.
    /// </summary>
    public static void UpdateDamage(UI_Btn_miian_bottom btn)
    {
        btn.m_icon.m_text_damage.text = "+" + UserDataManager.GetUIBaseDamage();
        int upprice = UserDataManager.GetUpgreadDamageCost();
        btn.m_icon.m_btn_buy.touchable = true;
        btn.m_icon.m_btn_buy.grayed = false;
        // Price mode is considered when the level is within the low-level range, when the gold
        // check passes, or when ads are shielded. If none hold, for example level 5 with 50 gold
        // and a price of 80, the button falls to video or medal mode below.
        if (UserDataManager.User.atkLevel <= not_Free_UpgreadLevel || UserDataManager.TrySubCurrency(CurrencyType.gold, upprice, false)|| SingleBase<OnlineParamManager>.Instance().isOpenShieldAllAd())
        {
            if (IsForeAtkVideo())
            {
                if (UserDataManager.GetCurrency(CurrencyType.medal) > 0)
                {
                    btn.m_icon.m_btn_buy.c_type.SetSelectedIndex(2);
                }
                else
                {
                    btn.m_icon.m_btn_buy.c_type.SetSelectedIndex(1);
                }
            }
            else
            {
                btn.m_icon.m_btn_buy.c_type.SetSelectedIndex(0);
                btn.m_icon.m_btn_buy.m_title.text = upprice+"";
                // Inside price mode the price is still shown but the button is greyed and
                // untouchable when gold is short. This happens for low levels and under ad
                // shielding.
                if (!UserDataManager.TrySubCurrency(CurrencyType.gold, upprice, false))
                {
                    btn.m_icon.m_btn_buy.touchable = false;
                    btn.m_icon.m_btn_buy.grayed = true;
                }
            }
        }
        else
        {
            if (UserDataManager.GetCurrency(CurrencyType.medal) > 0)
            {
                btn.m_icon.m_btn_buy.c_type.SetSelectedIndex(2);
            }
            else
            {
                btn.m_icon.m_btn_buy.c_type.SetSelectedIndex(1);
            }
        }
    }

    /// <summary>
    /// Earnings counterpart of IsForeAtkVideo; every path in its body returns false, so
    /// UpdateEarnigs never takes its forced-video branch.
    /// </summary>
    static bool IsForeEarnigsVideo()
    {
        if (SingleBase<OnlineParamManager>.Instance().isOpenShieldAllAd())
        {
            return false;
        }
            return false;


    }

    /// <summary>
    /// Mirrors the static UpdateDamage for the earnings button. It shows the hourly base earnings
    /// and uses earningsLevel against the same low-level threshold.
    /// </summary>
    public void UpdateEarnigs()
    {
        _fui.m_btn_addEarnings.m_icon.m_text_damage.text = UserDataManager.GetBaseEarnigs() + "/h";
        int upprice = UserDataManager.GetUpgreadEarnigsCost();

        _fui.m_btn_addEarnings.m_icon.m_btn_buy.touchable = true;
        _fui.m_btn_addEarnings.m_icon.m_btn_buy.grayed = false;
        if (UserDataManager.User.earningsLevel <= not_Free_UpgreadLevel || UserDataManager.TrySubCurrency(CurrencyType.gold, upprice, false)|| SingleBase<OnlineParamManager>.Instance().isOpenShieldAllAd())
        {
            if (IsForeEarnigsVideo())
            {
                if (UserDataManager.GetCurrency(CurrencyType.medal) > 0)
                {
                    _fui.m_btn_addEarnings.m_icon.m_btn_buy.c_type.SetSelectedIndex(2);
                }
                else
                {
                    _fui.m_btn_addEarnings.m_icon.m_btn_buy.c_type.SetSelectedIndex(1);
                }
            }
            else
            {
                _fui.m_btn_addEarnings.m_icon.m_btn_buy.c_type.SetSelectedIndex(0);
                _fui.m_btn_addEarnings.m_icon.m_btn_buy.m_title.text = upprice + "";
                if (!UserDataManager.TrySubCurrency(CurrencyType.gold, upprice, false))
                {
                    _fui.m_btn_addEarnings.m_icon.m_btn_buy.touchable = false;
                    _fui.m_btn_addEarnings.m_icon.m_btn_buy.grayed = true;
                }
            }
        }
        else
        {
            if (UserDataManager.GetCurrency(CurrencyType.medal) > 0)
            {
                _fui.m_btn_addEarnings.m_icon.m_btn_buy.c_type.SetSelectedIndex(2);
            }
            else
            {
                _fui.m_btn_addEarnings.m_icon.m_btn_buy.c_type.SetSelectedIndex(1);
            }
        }
    }
    /// <summary>
    /// Plays the main screen's intro transition backwards, then switches to the money screen and
    /// logs the entry once the reverse finishes.
    /// </summary>
    public void OpenMaoneyMain()
    {
        UIUtils.Feedback_ButtonPressDown();
        _fui.t_IN.PlayReverse(delegate ()
        {
            UIUtils.MainToMoneyMain();
            Statistics.MainInRedPacket();
        });

    }
    /// <summary>
    /// The main interface is hidden and the armoury shown only after the reverse transition ends,
    /// so the exit animation is not cut off.
    /// </summary>
    public void InArmoury()
    {
        UIUtils.Feedback_ButtonPressDown();
        _fui.t_IN.PlayReverse(delegate ()
        {
            FUIManager.HideIF(FUIInterfaceId.Main);
            FUIManager.ShowIF(FUIInterfaceId.Armoury);
        });
    }

    public void InAchievement()
    {
        FUIPopupManager.Show(FUIWindowId.AchievementUI);
    }

    /// <summary>
    /// Starts a normal battle. The game mode is set and tutorial audio stopped at once. The try-gun
    /// check, scene switch, GAME_START post and popup counting wait until the exit transition ends.
    /// </summary>
    public void InBattle()
    {
        Global.GameModel = GameModel.normal;
        SingleMonoBase<TutorialAudioManager>.GetInstance().StopLevel();
        _fui.t_IN.PlayReverse(delegate () {
            TryGunPopup();
            UIUtils.MainToBattle();
            SingleBase<TutorialManager>.Instance().Drone_Try_Start();
            NotificationCenter.DefaultCenter().PostNotification("GAME_START");
            
            UIUtils.IS_FIRST_PLAY_GAME = true;//第一次进入战斗界面
            SingleBase<OnlineParamManager>.Instance().AddPopupUICount();
        });
    }

    /// <summary>
    /// Offers a trial gun before the battle only when all of these hold: level above 1, the popup
    /// enabled, the current level not a flyer level, no drone trial running, and a next trial gun
    /// exists. Global.isPoupTryGunUI records whether the offer was made.
    /// </summary>
    void TryGunPopup()
    {
        Global.isPoupTryGunUI = false;
        if (UserDataManager.User.level > 1 && SingleBase<OnlineParamManager>.Instance().IsOpenTryGunPopupUI()&& SingleBase<LevelDataManager>.Instance().CurIsFlyerLevel() == false && !SingleBase<TutorialManager>.Instance().IsTryingDrone() && SingleBase<GunDataManager>.Instance().GetNextTryGun() != null)
        {
            SingleBase<OnlineParamManager>.Instance().ResetPopupUICount();
            // Resets the popup counter and posts the delay notice with true before opening the
            // popup 0.5 s later through OpenTcGun.
            NotificationCenter.DefaultCenter().PostNotification("DELAY_USER_SELECT_TRY_GUN", true);
            SingleMonoBase < CoroutineManger>.GetInstance().StartCoroutine(OpenTcGun());
            Global.isPoupTryGunUI = true;
        }
    }

    /// <summary>
    /// With no next challenge it shows a tip and returns before changing the game mode. Otherwise
    /// it sets challenge mode from page 0 and loads the level before the exit transition, then
    /// switches to battle and posts GAME_START.
    /// </summary>
    public void InChallengeBattle()
    {
        UIUtils.Feedback_ButtonPressDown();
        Global.curChallengeInfo = SingleBase<LevelDataManager>.Instance().GetNextChallengePo();
        if(Global.curChallengeInfo == null)
        {
            UIUtils.ShowAutoTip("暂无挑战！");
            return;
        }
        Global.GameModel = GameModel.challenge;
        Global.challengePage = 0;
        UIUtils.LoadLevel(false);
        _fui.t_IN.PlayReverse(delegate () {
            UIUtils.MainToBattle();
            NotificationCenter.DefaultCenter().PostNotification("GAME_START");
            UIUtils.IS_FIRST_PLAY_GAME = true;//第一次进入战斗界面
        });
    }

    IEnumerator OpenTcGun()
    {
        yield return new WaitForSeconds(0.5f);
        FUIPopupManager.Show(FUIWindowId.TcGunUI);
    }

    /// <summary>
    /// Common finish for any damage upgrade: raises atkLevel, refreshes both buttons since they
    /// share the gold balance, saves everything, then plays the level-up spine and sound and shows
    /// the success tip.
    /// </summary>
    void AddAction()
    {
        UserDataManager.User.atkLevel++;
        UpdateDamage();
        UpdateEarnigs();
        UserDataManager.SaveAllData();
        _fui.m_btn_addDamage.m_spine_point.visible = true;
        LevelUpEffect(_fui.m_btn_addDamage);
        UIUtils.ShowAutoTip("恭喜您！升级成功！");
    }

    /// <summary>
    /// Tutorial upgrade: logs a non-video click and success, then upgrades without charging gold
    /// and without touching foreAktVideoCount.
    /// </summary>
    void TutorialAddDamage()
    {
        Statistics.ClickAddAtk(false);
        Statistics.AddAtkSucceed(false);
        AddAction();
    }

    /// <summary>
    /// Every paid or video damage upgrade advances the counter that IsForeAtkVideo tests, so the
    /// upgrade after one that lands on a multiple of the loop level goes back to price mode.
    /// </summary>
    void NormalAddDamage()
    {
        foreAktVideoCount++ ;
        AddAction();
    }


    /// <summary>
    /// Spawns the level-up spine on the given component, schedules its removal after one second and
    /// plays the level-up sound; any exception is logged and not rethrown.
    /// </summary>
    void LevelUpEffect(GComponent com)
    {
        try
        {
            GameObject effect = Global.ShowUISpine(com, "spine_point", 10011, 140);
            SingleMonoBase<CoroutineManger>.GetInstance().StartCoroutine(DelayDestroyEffect(effect));
            AudioManager.PlaySound(SoundId.sound_levelup);
        }
        catch(Exception e)
        {
            Debug.Log(e.ToString());
        }
    }

    /// <summary>
    /// Static coroutine so it runs on CoroutineManger without this window. Unity's overloaded null
    /// check skips an effect already destroyed during the one-second wait.
    /// </summary>
    static IEnumerator DelayDestroyEffect(GameObject obj)
    {
        yield return new WaitForSeconds(1);
        if (obj != null)
        {
            try
            {
                MonoBehaviour.Destroy(obj);
            }
            catch (Exception e)
            {
                UnityEngine.Debug.Log(e.ToString());
            }
        }
    }

    /// <summary>
    /// Routes on the button mode UpdateDamage set. Index 0 charges the displayed gold price.
    /// Indexes 1 and 2 both go through a reward video, and only result 1 upgrades.
    /// </summary>
    void AddDamage()
    {
        UIUtils.Feedback_ButtonPressDown();
        if (_fui.m_btn_addDamage.m_icon.m_btn_buy.c_type.selectedIndex == 0)
        {
            Statistics.ClickAddAtk(false);
            int upprice = UserDataManager.GetUpgreadDamageCost();
            // The two-argument TrySubCurrency is the call that takes the gold here; failure shows
            // the not-enough-gold tip and leaves the level unchanged.
            if (UserDataManager.TrySubCurrency(CurrencyType.gold, upprice))
            {
                Statistics.AddAtkSucceed(false);
                NormalAddDamage();
            }
            else
            {
                UIUtils.ShowAutoTip("金币不足!");
            }
        }
        else
        {
            Statistics.ClickAddAtk(true);
            ADDataManager.ShowRewardVideo(delegate (int result, string desc)
            {
                if (result == 1)
                {
                    Statistics.AddAtkSucceed(true);
                    NormalAddDamage();
                }
                else if (result == 2)
                {
                    UIUtils.ShowAutoTip("免费升级要完整看完哦!");
                }
                else
                {
                    UIUtils.ShowAutoTip("播放准备中，请稍后再试!");
                }
            }, Statistics.Video_Point_Name.upgrade_damage_main_ui);
        }

    }

    void OpenSign()
    {
        FUIPopupManager.Show(FUIWindowId.SignInUI);
    }

    void TurnSound()
    {
        UIUtils.Feedback_ButtonPressDown();
        FUIPopupManager.Show(FUIWindowId.SetUI);
    }
    void OpenMedal()
    {
        FUIPopupManager.Show(FUIWindowId.MedalUI);
    }
    /// <summary>
    /// Same routing as AddDamage for earnings. The local action raises earningsLevel, refreshes
    /// both buttons, saves and plays the effect. No upgrade counter is kept, and no tip is shown on
    /// success.
    /// </summary>
    public void AddEarnings()
    {
        UIUtils.Feedback_ButtonPressDown();
        Action addAction = delegate ()
        {
            UserDataManager.User.earningsLevel++;
            UpdateDamage();
            UpdateEarnigs();
            UserDataManager.SaveAllData();
            _fui.m_btn_addEarnings.m_spine_point.visible = true;
            LevelUpEffect(_fui.m_btn_addEarnings);
        };
        if (_fui.m_btn_addEarnings.m_icon.m_btn_buy.c_type.selectedIndex == 0)
        {
            Statistics.ClickAddEarnings(false);
            int upprice = UserDataManager.GetUpgreadEarnigsCost();
            if (UserDataManager.TrySubCurrency(CurrencyType.gold, upprice))
            {
                addAction();
                Statistics.AddEarningsSucceed(false);
            }
            else
            {
                UIUtils.ShowAutoTip("金币不足!");
            }
        }
        else
        {
            Statistics.ClickAddEarnings(true);
            ADDataManager.ShowRewardVideo(delegate (int result, string desc)
            {
                if (result == 1)
                {
                    Statistics.AddEarningsSucceed(true);
                    addAction();
                }
                else if (result == 2)
                {
                    UIUtils.ShowAutoTip("免费升级要完整看完哦!");
                }
                else
                {
                    UIUtils.ShowAutoTip("播放准备中，请稍后再试!");
                }
            }, Statistics.Video_Point_Name.upgrade_earnings_main_ui);
        }
    }

    /// <summary>
    /// Hands exit to the SDK manager, which logs the stage exit in its callback.
    /// </summary>
    protected override void PressBLogic()
    {
        //退出游戏
        BXSDKGlobalManager.Instance.SdkExit(delegate ()
        {
            Statistics.ExitStage();
        });
    }

    /// <summary>
    /// Draws the level progress strip for the segment containing the current level. A negative left
    /// index leaves the strip untouched. Otherwise it sets the segment's two end icons and builds
    /// one list item per level.
    /// </summary>
    void ShowLevelProgress()
    {
        int currenLevel = SingleBase<LevelProgressMgr>.Instance().CurrentLevel();
        

        int leftIndex = SingleBase<LevelProgressMgr>.Instance().GetLeftIndex(currenLevel);
        if (leftIndex < 0)
        {
            return;
        }
        _fui.m_com_level.visible = true;

        string leftURL = SingleBase<LevelProgressMgr>.Instance().GetLeftIcon(leftIndex);
        _fui.m_com_level.m_num_left.m_icon.url = UIPackage.GetItemURL("主界面", leftURL);

        string rightURL = SingleBase<LevelProgressMgr>.Instance().GetRightIcon(leftIndex);
        _fui.m_com_level.m_num_right.m_icon.url = UIPackage.GetItemURL("主界面", rightURL);

        // The background is hidden only for the segment whose left icon is icon_xueshan.
        _fui.m_com_level.m_bg.visible = !leftURL.Equals("icon_xueshan");

        int left = SingleBase<LevelProgressMgr>.Instance().GetLeftLevel(leftIndex);
        int count = SingleBase<LevelProgressMgr>.Instance().GetLevelNums(leftIndex);

        var list = _fui.m_com_level.m_List_guanka.asList;
        // Items go back to the pool before rebuilding, so repeated refreshes reuse list items.
        list.RemoveChildrenToPool();
        for (int i = 0; i < count; i++)
        {
            int level = left + i;
            UI_Com_level_list item = list.AddItemFromPool() as UI_Com_level_list;
            string url = SingleBase<LevelProgressMgr>.Instance().GetLevelURLGun(level);
            // c_type index encodes passed or not and gun or not: 0 passed without gun, 2 ahead
            // without gun, 1 passed with gun, 3 ahead with gun. With current level 12, left 10 and
            // count 5, levels 10 and 11 are passed and 12 to 14 are ahead.
            if (url == null)
            {
                if (currenLevel > level)
                {
                    item.c_type.SetSelectedIndex(0);
                }
                else
                {
                    item.c_type.SetSelectedIndex(2);
                }
            }
            else
            {
                if (currenLevel > level)
                {
                    item.c_type.SetSelectedIndex(1);
                }
                else
                {
                    item.c_type.SetSelectedIndex(3);
                }
                item.m_title.m_icon.url = url;
            }
        }
        // The list is 240 wide for up to 10 levels and grows 22 per extra level; for example, 14
        // levels give 240 + 4 × 22 = 328.
        _fui.m_com_level.m_List_guanka.width = 240 + Mathf.Max(0, count - 10) * 22;
    }

    /// <summary>
    /// Factory: loads the ZhuJieMian package, creates the main component, attaches it to GRoot and
    /// binds it to a new window object through SetWindow.
    /// </summary>
    public static FUIWindowBase CreateWindow()
    {
        UIPackage.AddPackage("UI/ZhuJieMian");
        UI_MainUI comp = UI_MainUI.CreateInstance();
        GRoot.inst.AddChild(comp);

        FUIWindow_MainUIVO window = new FUIWindow_MainUIVO();
        window.SetWindow(comp);
        return window;
    }

    public override void SetWindow(GComponent window)
    {
        base.SetWindow(window);
        // An as-cast: a component that is not a UI_MainUI leaves _fui null, and every later
        // handler would fail on it.
        _fui = (window as UI_MainUI);
    }

    protected UI_MainUI _fui;
}
