/*
 * Builds the in-battle HUD from a FairyGUI package and keeps it in step with the battle through
 * NotificationCenter messages that InitOnAwake subscribes to. CreateWindow must run first, because
 * SetWindow stores the typed component in _fui and every handler reads widgets through it. The
 * per-stage counters (shots, hits, kills, target total, challenge bullets) are zeroed or reloaded
 * in ReStart and changed by the shoot, hit and kill messages. When a stage is cleared, NextBattle
 * starts DelayNextBatle, which advances the page, plays the hit-rate animation in ShowKillAllUI,
 * and then calls InNextBattle. InNextBattle either finishes the level or loads the next stage and
 * calls ReStart again. NotifBackMain leaves the battle, resets the mode and page, and may show an
 * interstitial ad based on a static counter.
 */
using System.Collections;
using UnityEngine;
using DG.Tweening;
using FairyGUI;
using ZhuJieMian;
public class FUIWindow_BattleUIVO : FUIWindowBase
{
    /// <summary>
    /// Targets killed in the current stage. KillEnemey caps it at killAllEnemey, and ReStart sets
    /// it back to 0.
    /// </summary>
    private int killenmey;
    /// <summary>
    /// Total targets in the current stage. ReStart sets it to the gold count on gold levels and to
    /// the role count otherwise. The HUD shows killAllEnemey - killenmey as the remaining count.
    /// </summary>
    private int killAllEnemey;
	/// <summary>
	/// Shots fired in the current stage, counted by SHOOT_BULLET and zeroed in ReStart.
	/// ShowKillAllUI divides by it, and it returns early when the count is 0.
	/// </summary>
	private int shootBulletCount;
    /// <summary>
    /// Static, so other code can reach the gold bar's point element through the class. Each
    /// InitOnAwake overwrites it with the element of the newest window.
    /// </summary>
    public static GObject point;
    /// <summary>
    /// Bullets left in challenge mode. ReStart loads it from curChallengeInfo.bullet,
    /// RESET_CHALLENGE_SHOOT_BULLET replaces it, and ChallengeShoot lowers it by one per shot. It
    /// is not floored, so it can go below zero.
    /// </summary>
    private int _challengeBulletCount;
    /// <summary>
    /// Set from the BULLET_TIME message. While it is true, CloseShootCamera leaves m_touch visible.
    /// </summary>
    private bool inBulletTime;
    /// <summary>
    /// Reset on every hit and set only for a head hit, so it reflects the latest hit alone.
    /// DelayNextBatle waits an extra 1.75 s when it is true.
    /// </summary>
    private bool isHitEnemey;
    /// <summary>
    /// Hits in the current stage. On flyer levels it is the numerator of the hit rate in
    /// ShowKillAllUI.
    /// </summary>
    private int hitCount;
    /// <summary>
    /// Static, so it outlives window instances. It counts returns to the main screen and is checked
    /// before it is incremented, so the first return tests 0 % loop, which is 0.
    /// </summary>
    private static int battleBackMainCount;

    #region +创建并显示窗口
    // ウィンドウフォーム
    public static FUIWindowBase CreateWindow()
    {
        // The package has to be registered before UI_BattleUI.CreateInstance, because FairyGUI
        // resolves a component's resources from packages that are already added.
        UIPackage.AddPackage("UI/ZhuJieMian");

        FUIWindow_BattleUIVO window = new FUIWindow_BattleUIVO();
        var _ui = UI_BattleUI.CreateInstance();
		// Adding the instance to GRoot puts it on screen straight away, before the window wrapper
		// is set up.
		GRoot.inst.AddChild(_ui);
		
        // SetWindow fills _fui. InitOnAwake and all handlers dereference _fui, so this must happen
        // before they run.
        window.SetWindow(_ui);
        return window;
    }
    // 完成ウィンドウ
    public override void SetWindow(GComponent window)
    {
        base.SetWindow(window);
        // The as cast gives null when the component is not a UI_BattleUI. Only ReStart,
        // RefreshUI_levelRedpacketCount and a few coroutines check for that.
        _fui = window as UI_BattleUI;
    }

    /// <summary>
    /// Typed handle to the HUD root. Most methods use it without a null check, so they assume the
    /// window is still alive when a notification arrives.
    /// </summary>
    protected UI_BattleUI _fui;
    // 画面スクリーンが開く時に実行される
    public override void InitOnAwake()
    {
        // Published through the static field before anything else, so it is set even if a later
        // step throws.
        point = _fui.m_goldbar.m_point;

        NotificationCenter.DefaultCenter().AddObserver(this, UpdateCurrency, "update_currency");

        // The gold label is cleared here and then filled by the first UpdateCurrency call below
        // with the current gold amount.
        _fui.m_goldbar.m_gold.text = "";
        UpdateCurrency(null);

        // The back button and the BATTLE_BACK_MAIN message both lead to NotifBackMain, so they
        // follow the same exit path.
        _fui.m_btn_back.onClick.Add(() =>
        {
            UIUtils.Feedback_ButtonPressDown();
            NotifBackMain();
		});

		// Stage-progress messages: kill and hit counters, the normal stage advance, and the direct
		// debug jump.
		NotificationCenter.DefaultCenter().AddObserver(this, KillEnemey, "kill_enemey");
        NotificationCenter.DefaultCenter().AddObserver(this, HitEnemey, "hit_enemy");
        NotificationCenter.DefaultCenter().AddObserver(this, NextBattle, "NEXT_BATTLE");
        NotificationCenter.DefaultCenter().AddObserver(this, DebugNextBattle, "DEBUG_NEXT_BATTLE");

        // Shooting messages: shot counter, magazine display, bullet time, and aim open/close.
        NotificationCenter.DefaultCenter().AddObserver(this, ShootBullet, "SHOOT_BULLET");
        NotificationCenter.DefaultCenter().AddObserver(this, ResetMagazine, "RESET_BULLETCOUNT");
        NotificationCenter.DefaultCenter().AddObserver(this, ListenBulletTime, "BULLET_TIME");
        NotificationCenter.DefaultCenter().AddObserver(this, OpenShootCamera, "CAMERA_AIMING_OPEN");
        NotificationCenter.DefaultCenter().AddObserver(this, CloseShootCamera, "CAMERA_AIMING_CLOSE");

        NotificationCenter.DefaultCenter().AddObserver(this, UpdateTryRocket, "UI_ADD_TRY_ROCKET_P");
        NotificationCenter.DefaultCenter().AddObserver(this, ShootLater, "SHOOT_LATER");
        NotificationCenter.DefaultCenter().AddObserver(this, ResetChallengeShoot, "RESET_CHALLENGE_SHOOT_BULLET");

        // KILL_ENEMY_POSTION carries a Vector3 world position that NotifKillEnemey uses to spawn
        // coins.
        NotificationCenter.DefaultCenter().AddObserver(this, NotifBackMain, "BATTLE_BACK_MAIN");
        NotificationCenter.DefaultCenter().AddObserver(this, NotifKillEnemey, "KILL_ENEMY_POSTION");
        
        NotificationCenter.DefaultCenter().AddObserver(this, FlyerHurt, "flyer_hurt");
        NotificationCenter.DefaultCenter().AddObserver(this, ShowDrone, "DRONE_FLUSH_BATTERY");
        // Drone tutorial steps. Each handled state shows the mask and its text. onClick.Set
        // replaces all earlier listeners, so repeated steps don't stack handlers. States other
        // than these three are ignored.
        NotificationCenter.DefaultCenter().AddObserver(this, delegate (Notification notif)
        {
            // The payload must be a TutorialState; any other object makes the unboxing cast throw.
            TutorialState state = (TutorialState)notif.Object;
            if (state == TutorialState.Drone_UI_Call)
            {
                _fui.m_tutorial_mask.visible = true;
                _fui.m_tutorial_click.visible = true;
                _fui.m_tutorial_text.text = ConstantsInfoStatic.Tutorial_drone_calltext;
                _fui.m_tutorial_text.visible = true;
                // This replaces the DroneFight listener added at the end of InitOnAwake, so during
                // this step a drone click runs only DroneFightTutorial. The back button stays
                // hidden until the Callback step is dismissed.
                _fui.m_btn_drone.onClick.Set(DroneFightTutorial);
                _fui.m_touchTip.visible = false;
                _fui.m_btn_back.visible = false;
                TutorialAudioManager.GetInstance().Drone_Call();
            }
            else if (state == TutorialState.Drone_UI_Battery)
            {
                // The go button stays disabled until the tips button is pressed. The dismiss
                // handler resumes physics and camera touch and then re-enables it.
                _fui.m_btn_drone.m_btn_go.enabled = false;
                _fui.m_touchTip.visible = false;
                _fui.m_tutorial_mask.visible = true;
                _fui.m_tutorial_text.text = ConstantsInfoStatic.Tutorial_drone_costtext;
                _fui.m_tutorial_text.visible = true;
                _fui.m_tutorial_tips.visible = true;
                _fui.m_tutorial_tips_btn.onClick.Set(delegate ()
                {
                    _fui.m_tutorial_mask.visible = false;
                    _fui.m_tutorial_text.visible = false;
                    _fui.m_tutorial_tips.visible = false;
                    PhysxConfiguration.Instance.Resume();
                    PhysxConfiguration.Instance.CameraTouch.ResumeTouch();
                    _fui.m_btn_drone.m_btn_go.enabled = true;
                    Statistics.UAV_Tutorial_Click_GotIt_Battery();
                });
            }
            else if (state == TutorialState.Drone_UI_Callback)
            {
                // The drone's back button is locked until the tip is dismissed. The dismiss
                // handler also puts DroneFight back on the drone button, which DroneFightTutorial
                // had cleared.
                _fui.m_btn_drone.m_btn_back.enabled = false;
                _fui.m_touchTip.visible = false;
                _fui.m_tutorial_mask.visible = true;
                _fui.m_tutorial_text.text = ConstantsInfoStatic.Tutorial_drone_backtext;
                _fui.m_tutorial_text.visible = true;
                _fui.m_tutorial_tips.visible = true;
                _fui.m_tutorial_tips_btn.onClick.Set(delegate ()
                {
                    _fui.m_tutorial_mask.visible = false;
                    _fui.m_tutorial_text.visible = false;
                    _fui.m_tutorial_tips.visible = false;
                    PhysxConfiguration.Instance.Resume();
                    _fui.m_btn_drone.onClick.Set(DroneFight);
                    _fui.m_btn_drone.m_btn_back.enabled = true;
                    _fui.m_btn_back.visible = true;
                    Statistics.UAV_Tutorial_Click_GotIt_Callback();
                });
            }
        }, "TUTORIAL_UI");
        // After UIUtils.ClickLevelRedpacket finishes, the callback redraws the level red packet
        // count from user data.
        _fui.m_levelredpack.onClick.Add(() =>{
            UIUtils.Feedback_ButtonPressDown();
            UIUtils.ClickLevelRedpacket(() =>
            {
                RefreshUI_levelRedpacketCount();
            });
        });
        // The shoot-type controller starts at index 2 and switches to index 0 only when
        // IsShootTipAction holds, which is on page 0.
        _fui.c_shootType.SetSelectedIndex(2);
        _fui.m_baotouCom.visible = false;
        _fui.m_mingzhonglv.visible = false;
        _fui.m_danwuxufa.visible = false;
        if (IsShootTipAction())
        {
            _fui.c_shootType.SetSelectedIndex(0);
        }
        //Try RPG
        _fui.m_btn_try_gun.onClick.Add(OnTryRocket);

        NotificationCenter.DefaultCenter().AddObserver(this, (Notification notif) =>
        {
            // Rebuilds the hongbao list whenever NOTIF_REFRESH_CONTAINER is posted. The call below
            // does the first build.
            HongbaoUIUtils.RefreshHongbaoList(_fui.m_Com_hongbao_list);
        }, "NOTIF_REFRESH_CONTAINER");

        HongbaoUIUtils.RefreshHongbaoList(_fui.m_Com_hongbao_list);


        //spinee特效
        _fui.m_btn_try_gun.m_icon.m_spine_point.visible = true;
        // The spine is created under m_spine_point, and its transform is then scaled to 100, 88,
        // 100.
        Global.ShowUISpine(_fui.m_btn_try_gun.m_icon, "spine_point", Global.RES_SPINE_ID_ROCKET, 100).transform.localScale = new Vector3(100, 88, 100);
        _fui.m_btn_try_gun.m_icon.m_spine_point_video.visible = false;

        NotificationCenter.DefaultCenter().AddObserver(this, RefreshUI_levelRedpacketCount, "REFRESH_LEVEL_REDPACKET_COUNT");

        NotificationCenter.DefaultCenter().AddObserver(this, RefreshOLParam, "REFRESH_OL_PARAM");
        NotificationCenter.DefaultCenter().AddObserver(this, FlyerCount, "battle_flyer");
      

        // 无人机
        NotificationCenter.DefaultCenter().AddObserver(this, (Notification notif) => 
        {
            // The payload must be a DroneState; any other object makes the cast throw.
            DroneState state = (DroneState)notif.Object;
            switch (state)
            {
                case DroneState.Battle:
                    _fui.m_btn_drone.enabled = true;
                    _fui.m_btn_drone.m_btn_back.visible = true;
                    _fui.m_btn_drone.m_btn_go.visible = false;
                    break;
                case DroneState.Fall:
                    _fui.m_btn_drone.enabled = true;
                    _fui.m_btn_drone.m_btn_back.visible = false;
                    _fui.m_btn_drone.m_btn_go.visible = true;
                    break;
            }
        }, "DRONE_CHANGE_STATE");

        NotificationCenter.DefaultCenter().AddObserver(this, ShowDrone, "callorhide_drone");

        // 换枪抽奖获得红包
        NotificationCenter.DefaultCenter().AddObserver(this, ReSetAllMoney, "UI_SET_RAD_ALLMONEY");

        Global.ShowUISpine(_fui.m_btn_tixian.m_icon, "spine_point", Global.RES_SPINE_ID_HBAO, 100);
        _fui.m_btn_tixian.onClick.Add(OpenMaoneyMain);//点击打开钱包
        _fui.m_bubble_1.onClick.Add(ClickBuble);//气泡点击
        // This is added after the tutorial handlers are registered. Later onClick.Set or Clear
        // calls on this button remove it.
        _fui.m_btn_drone.onClick.Add(DroneFight);
    }
    #endregion

    #region 常规方法
    // 显示无人机按钮
    private void ShowDrone(Notification notif = null)
    {
        // The button is shown only when the drone manager holds a drone, and the battery display
        // is refreshed only in that case.
        _fui.m_btn_drone.visible = DroneManager.GetInstance().Drone != null;
        if (_fui.m_btn_drone.visible)
        {
            DroneDattery drone = UserDataManager.GetDroneDatteryData();
            float energy = drone.curEnergy;
            int number = drone.number;
            // An empty battery with spares left is displayed as if one spare were already loaded.
            // For example, curEnergy 0 and number 3 show a full icon (100) and "x2". Only locals
            // change, so the stored battery data stays the same.
            if (energy < 0.001f && number > 0)
            {
                energy = 100;
                number -= 1;
            }
            _fui.m_btn_drone.m_battery.m_enemy.icon = Global.energyIcon(energy);
            _fui.m_btn_drone.m_battery.m_title.text = "x" + number;
        }
    }

    // 新手教程无人机进战斗
    private void DroneFightTutorial()
    {
        // Unlike DroneFight, this skips the CheckDrone and battery checks. It then clears every
        // click listener, so the button does nothing until the Drone_UI_Callback tip puts
        // DroneFight back.
        DroneManager.GetInstance().Fight();
        PhysxConfiguration.Instance.CameraTouch.SkipTouch();
        _fui.m_tutorial_mask.visible = false;
        _fui.m_tutorial_click.visible = false;
        _fui.m_tutorial_text.visible = false;
        _fui.m_btn_drone.onClick.Clear();
        Statistics.UAV_Tutorial_Click_Support();
    }

    // 无人机进战斗
    private void DroneFight()
    {
        // Returns early when there is no usable drone or no battery energy. In those cases the
        // button stays enabled and the controls are not toggled.
        if (!DroneManager.GetInstance().CheckDrone(true))
        {
            return;
        }
        if (!UserDataManager.IsDroneDatteryEnergy())
        {
            UIUtils.ShowAutoTip(ConstantsInfoStatic.DroneBatteryEmpty);
            _fui.m_btn_drone.m_battery.t_noEnergy.Play();
            Statistics.UAV_Use_Fair();
            return;
        }
        // Disabled until a DRONE_CHANGE_STATE message re-enables it, which blocks double clicks
        // while the drone is moving.
        _fui.m_btn_drone.enabled = false;
        // A visible back control means the drone is out, so the click recalls it. Otherwise the
        // click sends the drone to fight.
        if (_fui.m_btn_drone.m_btn_back.visible)
        {
            DroneManager.GetInstance().Back();
        }
        else
        {
            DroneManager.GetInstance().Fight();
            Statistics.UAV_Use_Success();
        }
        // Swaps the two controls. This assumes exactly one of them was visible before the click.
        _fui.m_btn_drone.m_btn_back.visible = !_fui.m_btn_drone.m_btn_back.visible;
        _fui.m_btn_drone.m_btn_go.visible = !_fui.m_btn_drone.m_btn_go.visible;
    }

    // 飞行器数量显示
    private void FlyerCount(Notification notif)
    {
        // The intro animation runs only when notif is null, which is the ReStart call, and only on
        // flyer levels. battle_flyer messages refresh just the numbers. When there are both flyers
        // and trucks, the flyer counter scales in and then the combined transition plays.
        if (notif == null && SingleBase<LevelDataManager>.Instance().CurIsFlyerLevel())
        {
            bool isFlyer = SingleBase<RoleManager>.Instance().Flyers.Count > 0;
            bool isTruck = SingleBase<RoleManager>.Instance().Trucks.Count > 0;
            if (isFlyer && isTruck)
            {
                _fui.m_flyerCount.TweenScale(Vector2.one, 0.25f).OnComplete(() =>
                {
                    _fui.t_flyerAndTruck_inter.Play();
                });
            }
            else if (isFlyer)
            {
                _fui.m_flyerCount.TweenScale(Vector2.one, 0.25f).OnComplete(() =>
                {
                    _fui.t_flyer_inter.Play();
                });
            }
            else if (isTruck)
            {
                _fui.m_truckCount.TweenScale(Vector2.one, 0.25f).OnComplete(() =>
                {
                    _fui.t_truck_inter.Play();
                });
            }
        }
        // The numbers are read again from the managers on every call, so the labels never rely on
        // a stored count.
        _fui.m_flyerCount.m_text_enemy_num.text = "" + AirplaneManager.Instance.AirplaneNum();
        _fui.m_truckCount.m_text_enemy_num.text = "" + TruckManager.Instance.TruckNum();
    }

    // 飞行器展示生命条
    private void ShowFlyerLifeBar(Notification notif = null)
    {
        // Shows the bar only when at least one flyer exists and tracks only the first flyer. While
        // it is shown, the level panel that ReStart just made visible is hidden.
        _fui.m_flyer_life_bar.visible = SingleBase<RoleManager>.Instance().Flyers.Count > 0;
        if (SingleBase<RoleManager>.Instance().Flyers.Count > 0)
        {
            _fui.m_Com_guanka.visible = false;
            FlyerControl flyer = SingleBase<RoleManager>.Instance().Flyers[0];
            if (flyer != null)
            {
                _fui.m_flyer_life_bar.m_life_num.text = "x" + flyer.numLife;
                // Old bars go back to the pool, and one full bar (value 100) is added for each
                // remaining life.
                _fui.m_flyer_life_bar.m_bar_list.RemoveChildrenToPool();
                for (int i = 0; i < flyer.numLife; i ++)
                {
                    UI_ProgressBar_flyer_life item = (_fui.m_flyer_life_bar.m_bar_list.AddItemFromPool()) as UI_ProgressBar_flyer_life;
                    int iconCount = FlyerControl.Life_icons.Length;
                    // Picks which life-bar icon a bar uses. Bars below the icon count use the
                    // icons in order; after that the index jumps ahead so that two neighbouring
                    // bars never get the same icon after the modulo. With 3 icons: i=3 gives
                    // 3+0/2+1=4, i.e. icon 1; i=4 gives 4+1/2+1=5, i.e. icon 2; i=5 gives
                    // 5+2/2+1=7, i.e. icon 1. This needs at least two icons, or the division by
                    // (iconCount - 1) fails.
                    int index = i < iconCount ? i :i + (i - iconCount) / (iconCount - 1) + 1;
                    item.m_bar.icon = UIPackage.GetItemURL("主界面", FlyerControl.Life_icons[index % iconCount]);
                    item.value = 100;
                }
            }
            else
            {
                _fui.m_flyer_life_bar.visible = false;
            }
        }
    }

    // 飞行器受伤 血量掉落
    private void FlyerHurt(Notification notif = null)
    {
        // Runs on flyer_hurt. It walks the bars from last to first. Any bar above numLife that is
        // still filled drains to 0, each 0.1 s after the previous one. The bar at numLife tweens
        // to attrLife as a percent of attrMaxLife.
        if (SingleBase<RoleManager>.Instance().Flyers.Count > 0)
        {
            FlyerControl flyer = SingleBase<RoleManager>.Instance().Flyers[0];
            if (flyer != null && flyer.numLife > 0)
            {
                _fui.m_flyer_life_bar.m_life_num.text = "x" + flyer.numLife;
                GList bar_list = _fui.m_flyer_life_bar.m_bar_list;
                int showBarCount = 0;
                float dur = 0.1f;
                // Example: 3 full bars and numLife drops to 1. Bar 3 drains at delay 0, bar 2
                // drains at delay 0.1, and bar 1 tweens to the current life ratio at delay 0.2.
                // Bars already at 0 are skipped, so later hits don't drain them again.
                for (int i = bar_list.numChildren - 1; i >= 0; i--)
                {
                    UI_ProgressBar_flyer_life bar = bar_list.GetChildAt(i) as UI_ProgressBar_flyer_life;
                    if (bar.value > 0)
                    {
                        int curLife = i + 1;
                        if (curLife > flyer.numLife)
                        {
                            bar.TweenValue(0, dur).SetDelay(showBarCount * dur);
                            showBarCount++;
                        }
                        else if (curLife == flyer.numLife)
                        {
                            float value = flyer.attrLife / flyer.attrMaxLife * 100;
                            bar.TweenValue(value,0.1f).SetDelay(showBarCount * dur);
                        }
                    }
                }
            }
            else
            {
                // A flyer with no lives left, or a null first entry, hides the whole bar.
                _fui.m_flyer_life_bar.visible = false;
            }
        }
    }

    // 获取所有的RMB数量
    /// <summary>
    /// ReSetAllMoney
    /// </summary>
    public void ReSetAllMoney(Notification notif = null)
    {
        // Shows the total from RedPackManager.CoverAboutRMB with 元 added at the end.
        _fui.m_btn_tixian.m_icon.m_title.text = SingleBase<RedPackManager>.Instance().CoverAboutRMB()+"元";
    }


    // 点击打开钱包
    public void OpenMaoneyMain()
    {
        System.Action cb = () =>
        {
        };
        // The wallet popup gets a callback that does nothing, so closing it has no effect on this
        // window.
        FUIPopupManager.Show(FUIWindowId.MyWalletUI, cb);
        Statistics.RedPacketInTXList();
    }

    private void ClickBuble(EventContext context)
    {
        // The sender is the bubble that was clicked. This is the same component that
        // CheckBubbleVisible later shows again as m_bubble_1.
        UI_Btn_bubbleRedPacket red = (UI_Btn_bubbleRedPacket)context.sender;

        UIUtils.ClickBubble(() =>
        {
            // The callback may run after the window has gone. If _fui is null, the bubble is left
            // as it is and no coroutine starts.
            if (_fui != null)
            {
                red.visible = false;
                SingleMonoBase<CoroutineManger>.GetInstance().StartCoroutine(CheckBubbleVisible());
            }
        });
    }
    
    private IEnumerator CheckBubbleVisible()
    {
        // If the bubble is already visible, there is nothing to do. Otherwise it is shown again
        // after one second, unless something else has shown it in the meantime.
        if (_fui.m_bubble_1.visible)
        {
            yield break;

        }
        yield return new WaitForSeconds(1f);
        if (!_fui.m_bubble_1.visible)
        {
            _fui.m_bubble_1.visible = true;
        }
    }

    /// <summary>
    /// 刷新在线参数
    /// </summary>
    /// <param name="notif"></param>
    private void RefreshOLParam(Notification notif = null)
    {
        // The try gun button starts hidden and is shown only when the online parameter allows it.
        // Its click hint follows the first-try tutorial flag.
        _fui.m_btn_try_gun.visible = false;
        if(SingleBase<OnlineParamManager>.Instance().IsShowTryRocketLevel())
        {
            _fui.m_btn_try_gun.visible = true;
            _fui.m_btn_try_gun.m_click.visible =
                SingleBase<TutorialManager>.Instance().Check_First_Try_RPG();
        }
        // With red packets turned off, all three red packet widgets are hidden and the rest of the
        // method is skipped.
        if(!SingleBase<OnlineParamManager>.Instance().IsOpenRedPacket())
        {
            _fui.m_levelredpack.visible = false;
            _fui.m_btn_tixian.visible = false;
            _fui.m_bubble_1.visible = false;
            return;
        }
        _fui.m_bubble_1.visible = 
        SingleBase<OnlineParamManager>.Instance().IsOpenBubbleRed();
        // Plays the shake transition with times -1, which in FairyGUI means it loops, starting
        // after a random delay between 1 and 4 seconds.
        _fui.m_bubble_1.t_shake.Play(-1,
                BXRandomUtil.Range(1f, 4f),
                null);
        RefreshUI_levelRedpacketCount();

        _fui.m_bubble_1.visible = false;
        _fui.m_btn_tixian.visible = false;


        // The level red packet button appears only from level 2 onward. At level 1 it stays
        // hidden.
        if (UserDataManager.User.level > 1)
        {
            _fui.m_levelredpack.visible = SingleBase<OnlineParamManager>.Instance().IsOpenRedPacket();
        }
        else
        {
            _fui.m_levelredpack.visible = false;
        }
    }

    private void RefreshUI_levelRedpacketCount(Notification notif = null)
    {
        // Returns quietly when the window or the user data is missing. This method is also reached
        // through a notification and a click callback.
        if (_fui == null || UserDataManager.User == null)
        {
            return;
        }
        // A count of zero blanks the text and hides its background. Any other count is shown as a
        // plain number.
        if (UserDataManager.User.levelRedpacketCount == 0)
        {
            _fui.m_levelredpack.m_redpackCount.text = "";
            _fui.m_levelredpack.m_bg.visible = false;
        }
        else
        {
            _fui.m_levelredpack.m_bg.visible = true;
            _fui.m_levelredpack.m_redpackCount.text = "" + UserDataManager.User.levelRedpacketCount;
        }
    }

    // 更新来尝试火箭筒
    public void UpdateTryRocket(Notification notif)
    {
        // The progress bar always shows the stored value. The icons then depend on whether a free
        // try is available.
        float value = UserDataManager.GetTryRocket();
        _fui.m_btn_try_gun.m_icon.m_progress.value = value;


        // When a free try is available, both cost icons are hidden. Otherwise a medal icon shows
        // if the player has medals, and a video icon shows if not.
        if (UserDataManager.CanTryRocket())
        {
            _fui.m_btn_try_gun.m_icon.m_videoIcon.visible = false;
            _fui.m_btn_try_gun.m_icon.m_medalIcon.visible = false;
        }
        else
        {
            // With all ads shielded, both icons are hidden and the method returns before it
            // updates the click hint.
            if (SingleBase<OnlineParamManager>.Instance().isOpenShieldAllAd())
            {
                _fui.m_btn_try_gun.m_icon.m_videoIcon.visible = false;
                _fui.m_btn_try_gun.m_icon.m_medalIcon.visible = false;
                return;
            }
            else
            {
                bool hasMadel = UserDataManager.GetCurrency(CurrencyType.medal) > 0;
                _fui.m_btn_try_gun.m_icon.m_medalIcon.visible = hasMadel;
                _fui.m_btn_try_gun.m_icon.m_videoIcon.visible = !hasMadel;
            }
        }

        if (_fui.m_btn_try_gun.visible)
        {
            _fui.m_btn_try_gun.m_click.visible =
            SingleBase<TutorialManager>.Instance().Check_First_Try_RPG();
        }
    }

    // 点击尝试火箭筒
    public void OnTryRocket()
    {
        UIUtils.Feedback_ButtonPressDown();
        // Shared grant step for the free path and the rewarded-video path. It posts CHANGE_GUN
        // with the rocket id, resets try progress, refreshes the button, saves the user and plays
        // the sound.
        System.Action action = () =>
        {
            NotificationCenter.DefaultCenter().PostNotification("CHANGE_GUN", Global.RES_ID_RECTOR);
            UserDataManager.ResetTryRocket();
            // The hint flag is read before UpdateTryRocket(null) recomputes m_click. Reversing the
            // two steps would test the refreshed flag instead of the one the player saw.
            if (_fui.m_btn_try_gun.m_click.visible)
            {
                SingleBase<TutorialManager>.Instance().Finish_First_Try_RPG();
            }
            UpdateTryRocket(null);
            UserDataManager.SaveUser();
            AudioManager.PlaySound(SoundId.sound_rpg);
        };

        if (UserDataManager.CanTryRocket())
        {
            Statistics.ClickTryRocket(false);
            action.Invoke();
            Statistics.TryRocketSucceed(false, false);
        }
        else
        {
            // With no free try and all ads shielded, the click does nothing.
            if (SingleBase<OnlineParamManager>.Instance().isOpenShieldAllAd())
            {
                return;
            }

            Statistics.ClickTryRocket(true);
            // Flyers are paused while the video plays, and the callback unpauses them for every
            // result.
            SingleBase<RoleManager>.Instance().FlyerPause(true);
            ADDataManager.ShowRewardVideo((int result, string desc) =>
            {
                SingleBase<RoleManager>.Instance().FlyerPause(false);
                // Result 1 grants the rocket, result 2 means the video was cancelled part way, and
                // any other value is treated as a failure.
                if (result == 1) // 全部完成
                {
                    action.Invoke();
                    Statistics.TryRocketSucceed(true, false);
                }
                else if (result == 2) // 中途取消
                {
                    UIUtils.ShowAutoTip("领取奖励需要完整看完哦!");
                }
                else // 损失异常 默认为拒绝
                {
                    UIUtils.ShowAutoTip("播放失败!");
                }
            }, Statistics.Video_Point_Name.try_rocket_game_ui, false, -1);
        }
    }


    /// <summary>
    /// 是否展示射击引导
    /// </summary>
    /// <returns></returns>
    private bool IsShootTipAction()
    {
        // Page 0 is the first stage of a level. That is when InitOnAwake selects the shoot tip
        // index.
        return UserDataManager.User.page == 0;
    }

    // 子弹时间
    private void ListenBulletTime(Notification notif)
    {
        // The payload must be a bool. m_touch is shown or hidden to match it.
        inBulletTime = (bool)notif.Object;
        _fui.m_touch.visible = inBulletTime;
    }

    // 展示瞄准
    private void OpenShootCamera(Notification notif)
    {
        // Aiming selects shoot-type index 1 and always shows the touch layer.
        _fui.c_shootType.SetSelectedIndex(1);
        _fui.m_touch.visible = true;
    }
    
    // 关闭瞄准
    private void CloseShootCamera(Notification notif)
    {
        // While bullet time is on, the touch layer stays visible after aiming closes.
        if (!inBulletTime)
        {
            _fui.m_touch.visible = false;
        }

        // Runs on every aim close, including the one NextBattle triggers when a stage is cleared.
        SingleBase<RedPackManager>.Instance().CheckAutoOpenKillRedPacket();

    }

    public override void DisposeWindow()
    {
        base.DisposeWindow();
    }

    // 重置UI
    public override void ReStart()
    {
        // The counters are cleared before the null checks, so they reset even when the UI is gone.
        shootBulletCount = 0;
        hitCount = 0;
        killenmey = 0;
        if (_fui == null)
        {
            return;
        }

        // Returns when the back button no longer has a GameObject, so nothing below touches a
        // destroyed widget.
        if (_fui.m_btn_back.displayObject.gameObject == null)
        {
            return;
        }

        // Restores the touch and back-button state that NextBattle and DebugNextBattle turned off
        // during the stage transition.
        _fui.m_btn_back.visible = true;
        _fui.m_levelredpack.touchable = true;
        _fui.m_bubble_1.touchable = true;

        UpdateLevelPanel();
        _fui.m_Com_guanka.visible = true;

        // Normal mode reports level and page, hides the bullet counter and picks panel type 0.
        // Challenge mode reports challenge id and page, loads the bullet budget from
        // curChallengeInfo, and picks panel type 1.
        if (Global.GameModel == GameModel.normal)
        {
            Statistics.InGame(UserDataManager.User.level, UserDataManager.User.page);
            _fui.m_Com_guanka.c_type.SetSelectedIndex(0);
            _fui.m_canBulletCount.visible = false;
        }
        else
        {
            Statistics.InGame(Global.curChallengeInfo.id, Global.challengePage);
            _fui.m_Com_guanka.c_type.SetSelectedIndex(1);
            _challengeBulletCount = Global.curChallengeInfo.bullet; //子弹数量
            _fui.m_canBulletCount.visible = true;
            _fui.m_canBulletCount.text = "子弹:" + _challengeBulletCount;
        }

        // The reward added to Global.TempLevelKillEnemeyCount is the per-target award times the
        // target count. For example, 5 roles with an award of 10 add 50. It accumulates on every
        // ReStart and is not reset here.
        if (PhysxConfiguration.Instance.IsGoldLevel())
        {
            killAllEnemey = PhysxConfiguration.Instance.GetGoldCount();
            _fui.m_enemyCount.c_type.SetSelectedIndex(1);
            Global.TempLevelKillEnemeyCount += ConstantsInfoStatic.KillGoldBrickAward * killAllEnemey;
        }
        else
        {
            killAllEnemey = PhysxConfiguration.Instance.GetRoleCount();
            _fui.m_enemyCount.c_type.SetSelectedIndex(0);
            Global.TempLevelKillEnemeyCount += ConstantsInfoStatic.KillEnemeyAward * killAllEnemey;
        }

        if (SingleBase<LevelDataManager>.Instance().CurIsFlyerLevel())
        {
            // Flyer levels add the fixed flyer gold amount on top of the per-target reward.
            Global.TempLevelKillEnemeyCount += ConstantsInfoStatic.FlyerGoldNum;
        }


        _fui.m_enemyCount.m_text_enemy_num.text = (killAllEnemey - killenmey) + "";
        _fui.c_magazineType.SetSelectedIndex(0);
        // The magazine display starts at index 0 and is then drawn from the gun's current and
        // maximum capacity.
        UIUtils.SetUIGunShoot(SingleMonoBase<GunManager>.GetInstance().GetCapacityMax(), SingleMonoBase<GunManager>.GetInstance().GetCapacity());

        UpdateTryRocket(null);
        ReSetAllMoney(null);
        RefreshOLParam(null);
        ShowFlyerLifeBar(null);
        // Called with null on purpose: that is the case where FlyerCount plays its intro
        // animation.
        FlyerCount(null);
		ShowDrone(null);
        // In-game audio starts only when the try-gun popup flag is false.
        if (Global.isPoupTryGunUI == false)
        {
            TutorialAudioManager.GetInstance().InGameAudio();
        }
    }

    // 挑战模式子弹切换
    private void ResetChallengeShoot(Notification notif)
    {
        // The payload must be an int. It replaces the remaining challenge bullets outright.
        _challengeBulletCount = (int)notif.Object;
        _fui.m_canBulletCount.text = "子弹:" + _challengeBulletCount;
    }

    // 挑战模式打一枪
    private void ChallengeShoot()
    {
        // Only challenge mode uses a bullet budget. Running out is checked separately in
        // CheckChallengeShootOver, which SHOOT_LATER triggers.
        if (Global.GameModel == GameModel.challenge)
        {
            _challengeBulletCount--;
            _fui.m_canBulletCount.text = "子弹:" + _challengeBulletCount;
        }
    }

    private void ShootLater(Notification notif)
    {
        CheckChallengeShootOver();
    }

    // 挑战模式子弹消耗完毕
    private void CheckChallengeShootOver()
    {
        // When the budget is zero or below, aiming is closed first and then the bullet popup is
        // shown. CloseShootCamera in this window also listens for CAMERA_AIMING_CLOSE.
        if (Global.GameModel == GameModel.challenge && _challengeBulletCount <= 0)
        {
            NotificationCenter.DefaultCenter().PostNotification("CAMERA_AIMING_CLOSE");
            FUIPopupManager.Show(FUIWindowId.ChallengeGetBullet);
        }
    }

    // 子弹发生改变
    private void ResetMagazine(Notification notif)
    {
        // The payload is an ArrayList holding magazine size first and bullet count second, both as
        // ints.
        ArrayList list = (ArrayList) notif.Object;
        int magazineCount = (int)list[0];
        int bulletCount = (int)list[1];
        // More bullets than one magazine holds, or more than 10, switches to the compact "xN"
        // view. For example, magazine 6 with 12 bullets shows "x12".
        if (bulletCount > magazineCount || bulletCount > 10)
        {
            // The controller is changed only when it differs from the current index.
            if(_fui.c_magazineType.selectedIndex != 1)
                _fui.c_magazineType.SetSelectedIndex(1);
            // 多弹匣
            _fui.m_Com_bullet_2.m_num.text = "x" + bulletCount;
        }
        else
        {
            if(_fui.c_magazineType.selectedIndex != 0)
                _fui.c_magazineType.SetSelectedIndex(0);
            // 子弹个数
            int loopCount = Mathf.Min(magazineCount, 10);
            if (_fui.m_Com_bullet_1.m_list.numChildren != loopCount)
            {
                _fui.m_Com_bullet_1.m_list.RemoveChildrenToPool();
                for (int i = 0; i < loopCount; i++)
                {
                    _fui.m_Com_bullet_1.m_list.AddItemFromPool();
                }
            }
            for (int i = 0; i < _fui.m_Com_bullet_1.m_list.numChildren; i++)
            {
                UI_Com_bullet_item item = _fui.m_Com_bullet_1.m_list.GetChildAt(i) as UI_Com_bullet_item;
                item.m_select.visible = i < bulletCount;
            }
        }
    }
    #endregion

    #region +关卡逻辑
    private IEnumerator ShowKillAllUI()
    {
        // No shots means no hit rate, and returning here also avoids dividing by zero.
        if (shootBulletCount == 0)
        {
            Debug.Log("没有发子弹就过关了？");
            yield break;
        }

        float dur = 0.5f;
        float value = 0;
        try
        {
            AudioManager.PlaySound(SoundId.sound_ui_hitRatio1);

            // Flyer levels use hits over shots. Other levels use the target total over shots. For
            // example, 5 targets in 8 shots gives 62.5, and the label counts up to 62% over 0.5 s
            // because of the int cast.
            if (SingleBase<LevelDataManager>.Instance().CurIsFlyerLevel())
            {
                value = (float)hitCount / (float)shootBulletCount * 100;
            }
            else
            {
                value = (float)killAllEnemey / (float)shootBulletCount * 100;
            }

            Statistics.LevelHit(UserDataManager.User.level, UserDataManager.User.page, value);

            _fui.t_showMingzhong.Play();
            _fui.m_mingzhonglv.m_value.text = "0%";
            GTween.To(0, value, dur).OnUpdate((GTweener tween) =>
            {
                _fui.m_mingzhonglv.m_value.text = ((int)tween.value.d) + "%";
            });
            // Vibrate runs alongside the count-up and spreads four pulses over the same 0.5 s.
            SingleMonoBase<CoroutineManger>.GetInstance().StartCoroutine(Vibrate(dur));
        }
        catch (System.Exception e)
        {
        }
        // The catch blocks drop any exception, so the wait and the next phase still run. After the
        // wait, a window that has been removed ends the coroutine.
        yield return new WaitForSeconds(dur);

        //如果进入到 ui 还为空/return
        if (_fui == null)
        {
            yield break;
        }
        try
        {
            // The grade lookup uses the same percentage. When there is a grade, its image, sound
            // and transition play, and the spine appears 0.25 s later through SpineEffect.
            // PlayCharge runs whether or not a grade was found.
            HitRateInfoPO hitRateInfo = SingleBase<LevelDataManager>.Instance().GetHitRate(value);
            if (hitRateInfo != null)
            {
                AudioManager.PlaySound(SoundId.sound_ui_hitRatio2);
                _fui.m_danwuxufa.m_loader.icon = UIPackage.GetItemURL("主界面", hitRateInfo.image);
                _fui.t_showDanwuxufa.Play(() =>
                {
                    _fui.m_danwuxufa.m_spine_point.visible = false;
                });
                SingleMonoBase<CoroutineManger>.GetInstance().StartCoroutine(SpineEffect());
            }
            SingleMonoBase<GunManager>.GetInstance().PlayCharge();
        }
        catch (System.Exception e)
        {
        }
        // DelayNextBatle waits for this whole coroutine, so this 0.7 s is part of the pause before
        // the next stage.
        yield return new WaitForSeconds(0.7f);
    }
    private IEnumerator Vibrate(float time)
    {
        // Four pulses, each followed by a wait of time / 4. With 0.5 s that is one pulse every
        // 0.125 s.
        for (int i = 0; i < 4; i++)
        {
            UIUtils.Feedback_AddHitRate();
            yield return new WaitForSeconds(time / 4);
        }
    }

    private IEnumerator SpineEffect()
    {
        yield return new WaitForSeconds(0.25f);
        // The transition completion handler set in ShowKillAllUI hides this spine again.
        _fui.m_danwuxufa.m_spine_point.visible = true;
        Global.ShowUISpine(_fui.m_danwuxufa, "spine_point", Global.RES_SPINE_ID_LEVEL_WORD, 100);
    }

    // 进关UI
    public void UpdateLevelPanel()
    {
        // Redraws the level panel from current user or challenge data. DelayNextBatle calls it
        // after incrementing the page, so the panel shows the new page.
        _fui.m_Com_guanka.UpdateData(true);
    }
    #endregion

    #region +GameLogic
    private void HitEnemey(Notification notif)
    {
        // The payload is an ArrayList whose first element is a bool head-hit flag. Every hit adds
        // to hitCount, whether or not it was a head hit.
        ArrayList list = (ArrayList) notif.Object;
        bool isHead = (bool) list[0];
        int headHit = 0;
        hitCount++;
        isHitEnemey = false;
        if (isHead)
        {
            isHitEnemey = true;
            _fui.t_showBaotou.Play();
            if (headHit < 2)
            {
                AudioManager.PlaySound(SoundId.sound_ui_baotou);
            }
        }
    }

    // 击杀敌人
    private void KillEnemey(Notification notif)
    {
        killenmey++;
        // The cap keeps the remaining count shown on the HUD from going negative when extra kill
        // messages arrive.
        if (killenmey > killAllEnemey)
        {
            killenmey = killAllEnemey;
        }
        _fui.m_enemyCount.m_text_enemy_num.text = (killAllEnemey - killenmey) + "";
        UIUtils.Feedback_roleDie();
    }

    // 开始射击
    private void ShootBullet(Notification notif)
    {
        // Every shot counts toward the hit rate. In challenge mode the shot also uses up one
        // bullet from the budget.
        shootBulletCount++;
        ChallengeShoot();
    }

    // 改变货币
    public void UpdateCurrency(Notification notify)
    {
        // The medal and video icons are refreshed only when one of them is showing. The free-try
        // state, where both are hidden, is left alone. The gold label updates every time.
        if (_fui.m_btn_try_gun.m_icon.m_videoIcon.visible || _fui.m_btn_try_gun.m_icon.m_medalIcon.visible)
        {
            bool hasMadel = UserDataManager.GetCurrency(CurrencyType.medal) > 0;
            _fui.m_btn_try_gun.m_icon.m_medalIcon.visible = hasMadel;
            _fui.m_btn_try_gun.m_icon.m_videoIcon.visible = !hasMadel;
        }
        UIUtils.SetUpdateGoldAni(_fui.m_goldbar.m_gold, UserDataManager.GetCurrency(CurrencyType.gold));
    }

    // 进入下一关
    public void NextBattle(Notification notif)
    {
        // Closes aiming first, which also runs the kill red packet check. Then the back button,
        // level red packet and bubble are locked until ReStart restores them.
        CloseShootCamera(null);

        _fui.m_btn_back.visible = false;
        _fui.m_levelredpack.touchable = false;
        _fui.m_bubble_1.touchable = false;
        SingleMonoBase<CoroutineManger>.GetInstance().StartCoroutine(DelayNextBatle());
    }

    // 进入下一关
    public void DebugNextBattle(Notification notif)
    {
        // A null payload moves to the next page. An int payload jumps to that level at page 0. In
        // both cases the stage goes straight to InNextBattle without stats, the page completion or
        // the hit-rate screen.
        if (notif.Object == null)
        {
            _fui.m_btn_back.visible = false;
            _fui.m_levelredpack.touchable = false;

            UserDataManager.User.page ++;
            UpdateLevelPanel();
            InNextBattle();
        }
        else
        {
            int id = (int)notif.Object;
            _fui.m_btn_back.visible = false;
            _fui.m_levelredpack.touchable = false;
            UserDataManager.User.level = id;
            UserDataManager.User.page = 0;
            UpdateLevelPanel();
            InNextBattle();
        }

    }

    #region 在下一关前的一些动画
    private IEnumerator DelayNextBatle()
    {
        // After a head hit, the stage result waits an extra 1.75 s.
        if (isHitEnemey)
        {
            yield return new WaitForSeconds(1.75f);
        }

        try
        {
            // Normal mode records the win, marks the page complete, then increments the page.
            // Challenge mode increments only the challenge page. InNextBattle later compares these
            // incremented values with the page count.
            if (Global.GameModel == GameModel.normal)
            {
                Statistics.GameWin(UserDataManager.User.level, UserDataManager.User.page);
                SingleBase<UserDataManager>.Instance().CompleteLevelPage(UserDataManager.User.level, UserDataManager.User.page);

                UserDataManager.User.page++;
            }
            else if (Global.GameModel == GameModel.challenge)
            {
                Statistics.GameWin(Global.curChallengeInfo.id, Global.challengePage);
                Global.challengePage ++;
            }

            UpdateLevelPanel();
            // IsNextLevel is checked after the increment. A level with 3 pages that finishes page
            // index 2 reaches page 3, which is at least 3, so the level red packet count goes up
            // by one and is saved.
            if (IsNextLevel())
            {
                UserDataManager.User.levelRedpacketCount++;
                NotificationCenter.DefaultCenter().PostNotification("REFRESH_LEVEL_REDPACKET_COUNT");
                UserDataManager.SaveUser();
            }

            SingleMonoBase<CoroutineManger>.GetInstance().StopCoroutine(ShowKillAllUI());
        }
        catch (System.Exception e)
        {

        }
        // Waits for the whole hit-rate sequence, then one more second, before moving on.
        yield return SingleMonoBase<CoroutineManger>.GetInstance().StartCoroutine(ShowKillAllUI());

        yield return new WaitForSeconds(1f);

        Debug.Log("准备进入下一阶段");
        InNextBattle();
    }

    private bool IsNextLevel()
    {

        // Only normal mode can report a finished level. Challenge mode always returns false, so
        // challenges never add a level red packet.
        if (Global.GameModel == GameModel.normal)
        {
            if (UserDataManager.User.page >= SingleBase<LevelDataManager>.Instance().CurLevelPageNum())
            {
                return true;
            }

            return false;
        }
        else
        {
            ChallengeInfoPO challengeInfoPO = Global.curChallengeInfo;
            return false;
        }
    }
    #endregion

    // 进入下一阶段
    private void InNextBattle()
    {
        int page = 0;
        int curPage = 0;
        int level = 0;
        // Collects level, current page and page count for the active mode. curPage already holds
        // the value incremented in DelayNextBatle. For any other mode all three stay 0, which
        // leads to the finish branch.
        if (Global.GameModel == GameModel.normal)
        {
            level = UserDataManager.User.level;
            LevelInfoPO levelInfo = SingleBase<LevelDataManager>.Instance().GetLevelInfo(level);
            curPage = UserDataManager.User.page;
            page = SingleBase<LevelDataManager>.Instance().GetLevelPageNum(levelInfo);

            SingleBase<TutorialManager>.Instance().Drone_Try_Start();
        }
        else if (Global.GameModel == GameModel.challenge)
        {
            ChallengeInfoPO challengeInfo = Global.curChallengeInfo;
            level = challengeInfo.id;
            curPage = Global.challengePage;
            page = challengeInfo.page;
        }
        try
        {
            // A failure here is logged and does not stop the stage change.
            TeldanexRedPacketManager.Instance.SyncAddStage(level, (type, str) => { });
        }
        catch (System.Exception e)
        {
            Debug.Log("SyncAddStage error:" + e);
        }

        // Finishes the level once the page reaches the page count. For example, 3 pages with
        // curPage 3 finishes, while curPage 1 loads the next stage and runs ReStart.
        if (curPage >= page)
        {
            if (Global.GameModel == GameModel.normal)
            {
                UIUtils.BattleToWin();
            }
            else
            {
                ChallengeWin();
            }
        }
        else
        {
            UIUtils.LoadLevel();
            ReStart();

            // Pages count from 0, so curPage 1 is the second stage. The lack-of-damage popup can
            // appear only there, and only when its online switch is on, ads are not shielded and
            // user data allows it.
            if(curPage == 1 && SingleBase<OnlineParamManager>.Instance().IsOpenLackOfDamage() &&
                !SingleBase<OnlineParamManager>.Instance().isOpenShieldAllAd() && UserDataManager.IsPopupLackOfDamageUI())
            {
                FUIPopupManager.Show(FUIWindowId.LackOfDamageUI);
            }
        }
    }
    /// <summary>
    /// 杀死敌人位置
    /// </summary>
    /// <param name="notif"></param>
    private void NotifKillEnemey(Notification notif = null)
    {

        // The payload must be a Vector3 world position. Coins are spawned there, and the gold
        // itself is credited 0.3 s later in AddKillGold.
        Vector3 position = (Vector3)notif.Object;
        SingleBase<CoinFlyManager>.Instance().SpawnSKillGold(position);
        SingleMonoBase<CoroutineManger>.GetInstance().StartCoroutine(AddKillGold());

    }
    private IEnumerator AddKillGold()
    {
        yield return new WaitForSeconds(0.3f);

        UserDataManager.AddCurrency(CurrencyType.gold, ConstantsInfoStatic.KillEnemeyAward, true);
    }
    #endregion

    #region 返回主界面
    // 返回主界面
    private void NotifBackMain(Notification notif = null)
    {
        // Normal mode reports the exit and resets the page to 0. Challenge mode switches to normal
        // before reporting, clears the challenge page and loads a level. In both cases the mode is
        // normal when BackMain runs.
        if (Global.GameModel == GameModel.normal)
        {
            Statistics.ExitGame(UserDataManager.User.level, UserDataManager.User.page);
            UserDataManager.User.page = 0; // 回到主界面重置
            Global.GameModel = GameModel.normal;
        }
        else if (Global.GameModel == GameModel.challenge)
        {
            Global.GameModel = GameModel.normal;
            Statistics.ExitGame(Global.curChallengeInfo.id, Global.challengePage);
            Global.challengePage = 0;
            UIUtils.LoadLevel();
        }
        BackMain();

        // With a loop value of 3, the counter values 0, 3, 6 and so on pass the check, so the
        // first, fourth and seventh returns show the interstitial.
        if(SingleBase<OnlineParamManager>.Instance().IsOpenAutoVideoBattleBackMain() 
            && (battleBackMainCount % SingleBase<OnlineParamManager>.Instance().GetAutoVideoBattleBackMainLoop() == 0))
        {
            FUIManager.DisposeIF(FUIInterfaceId.AutoVideoUI);
            ADDataManager.ShowInterstialVideoAd((int result, string desc) => {
            }, Statistics.Video_Point_Name.autoBackGameInterstialVideo);
        }
        battleBackMainCount++;
		// The drone is recalled on every return, even when no ad was shown.
		DroneManager.GetInstance().Back();
    }

    // 返回主页逻辑
    private void BackMain()
    {
        // Battle terrain and camera position are reset before switching to the main screen.
        SingleBase<TerrainDataManager>.Instance().ResetBattle();
        PhysxConfiguration.Instance.CameraTouch.ResetCameraPos();
        UIUtils.BattleToMain();
    }

    // 挑战模式结束
    private void ChallengeWin()
    {
        // No win statistics are sent here; DelayNextBatle has already reported the stage win
        // before this point.
        Global.GameModel = GameModel.normal;
        UIUtils.LoadLevel();
        BackMain();
    }
    #endregion
}
