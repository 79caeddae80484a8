/*
 * Shows the gold earned while the game was closed and pays it when the window closes, optionally
 * doubled by a rewarded video. ReStart reads the amount and an optional close callback from the
 * ArrayList param. Every exit path goes through CloseThis, which awards the current awardGold,
 * closes the popup and then runs the callback. The medal and plain double buttons share one
 * handler, and which one shows depends on whether the player holds a medal.
 */
using System;
using System.Collections;
using BXGame;
using DG.Tweening;
using FairyGUI;
using UnityEngine;
using ZhuJieMian;

public class FUIWindow_OfflineUIVO : FUIWindowBase
{
    protected UI_OfflineUI _fui;
    /// <summary>
    /// Coin-fly multiplier passed to UISpawnGold; it is reset to 2 on each ReStart.
    /// </summary>
    private int goldRatio = 2;
    private int awardGold;
    private System.Action _closeAction;
    /// <summary>
    /// Set once a video finishes or is cut short, so closing afterwards skips the interstitial ad.
    /// </summary>
    private bool IsShowVideo = false;
    public override void InitOnAwake()
    {
        _fui.m_com.m_btn_close.onClick.Add(() =>
        {
            if (!IsShowVideo)
            {
                ADDataManager.ShowInterstialAd();
            }
            CloseThis();
        });
        _fui.m_com.m_btn_double.onClick.Add(Double);
        _fui.m_com.m_btn_double_medal.onClick.Add(Double);
        int minute = ConstantsInfoStatic.OfflineMaxTime/60;
        _fui.m_com.m_desc.text = "离线收益至多为" + minute + "小时";
        Global.ShowUISpine(_fui.m_com, "spine_point", Global.RES_SPINE_ID_COIN, 100);
    }

    public override void ReStart()
    {
        // param must be an ArrayList whose first element is the boxed int gold amount; a second
        // element, if present, is an Action run after closing.
        ArrayList list = (ArrayList) param;
        this.awardGold = (int) list[0];
        goldRatio = 2;
        IsShowVideo = false;
        bool haveMedal = UserDataManager.GetCurrency(CurrencyType.medal) > 0;
        _fui.m_com.m_btn_double_medal.visible = haveMedal;
        _fui.m_com.m_btn_double.visible = !haveMedal;
        _fui.m_com.m_awardGold.m_gold_hd.text = ""+awardGold;
        // The ad-shield switch hides the video double button even when no medal is held; the medal
        // button keeps the visibility set above.
        if (OnlineParamManager.Instance().isOpenShieldAllAd())
        {
            _fui.m_com.m_btn_double.visible = false;
        }
        if (list.Count > 1)
        {
            _closeAction = (Action) list[1];
        }
    }

    private void Award()
    {
         CoinFlyManager.Instance().UISpawnGold(_fui.m_com.m_gold_point,goldRatio);
         UserDataManager.AddCurrency(CurrencyType.gold,this.awardGold,false);
         UserDataManager.SaveCurrency ();
         UserDataManager.Instance ().RefreshCurrencyUI (0.5f);
    }

    private void Double()
    {
        ADDataManager.ShowRewardVideo((int result, string desc) =>
        {
            if (result == 1)
            {
                // Result 1 means the video completed: an award of 150 becomes 300 and the ratio 2
                // becomes 4, and CloseThis pays the doubled amount right away.
                goldRatio *= 2;
                awardGold *= 2;
                _fui.m_com.m_awardGold.m_gold_hd.text = ""+awardGold;
                _fui.m_com.m_btn_double.visible = false;
                CloseThis();
                IsShowVideo = true;
            }
            else if (result == 2)
            {
                // Result 2 pays nothing and leaves the window open, but still marks a video as
                // shown.
                UIUtils.ShowAutoTip("领取奖励需要完整看完哦!");
                IsShowVideo = true;
            }
            else
            {
                UIUtils.ShowAutoTip("播放准备中，请稍后再试!");
            }
        }, Statistics.Video_Point_Name.offline_double_gold);
    }

    private void CloseThis()
    {
        this.Award();
        FUIPopupManager.Close(this);
        if (_closeAction != null)
        {
            _closeAction();
            // Cleared so a later close cannot fire the callback again.
            _closeAction = null;
        }
    }

    public static FUIWindowBase CreateWindow()
    {
        UIPackage.AddPackage("UI/ZhuJieMian");
        ZhuJieMian.UI_OfflineUI fui = ZhuJieMian.UI_OfflineUI.CreateInstance();
        GRoot.inst.AddChild(fui);
        FUIWindow_OfflineUIVO win = new FUIWindow_OfflineUIVO();
        win.SetWindow(fui);
        return win;
    }

    public override void SetWindow(GComponent window)
    {
        base.SetWindow(window);
        _fui = (ZhuJieMian.UI_OfflineUI)window;
    }
}
