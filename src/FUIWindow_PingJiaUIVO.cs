/*
 * Offers gold for leaving a store rating and lets the player mute the prompt for today.
 * GotoAppraise pays ConstantsInfoStatic.AppraiseGame gold at once. A coroutine then waits 1.2
 * seconds behind a wait overlay before it opens the channel comment page, closes the popup and
 * saves isOpenComment. Closing without rating records today's date under ToDayAppraise.
 */
using System.Collections;
using System.Collections.Generic;
using BXGame;
using DG.Tweening;
using FairyGUI;
using UnityEngine;
using ZhuJieMian;

public class FUIWindow_PingJiaUIVO : FUIWindowBase
{
    protected UI_PingJiaUI _fui;

    /// <summary>
    /// True while the reminder checkbox is unchecked; c_type index 0 shows this state and index 1
    /// the other.
    /// </summary>
    public bool isTip = true;
    public override void InitOnAwake()
    {
        _fui.m_com.m_btn_close.onClick.Add(OnClose);
        _fui.m_com.m_btn_tips.m_btn.onClick.Add(NotTips);
        _fui.m_com.m_btn_pingjia.onClick.Add(GotoAppraise);
        _fui.m_com.m_btn_tips.visible = false;
    }

    public override void ReStart()
    {
        _fui.m_com.m_Text_jinbi.text = "x"+ConstantsInfoStatic.AppraiseGame;
        // Starts as muted if today's date was stored earlier.
        isTip = !BXDateUtil.IsSameDayTip(BXDateUtil.ToDayAppraise);
        UpdateBtn();
    }

    /// <summary>
    /// 去评价
    /// </summary>
    private void GotoAppraise()
    {
        UIUtils.ShowWait();
        SingleMonoBase<CoroutineManger>.GetInstance().StartCoroutine(Appraise());
        CoinFlyManager.Instance().UISpawnGold(_fui.m_com.m_point, 2);
        UserDataManager.AddCurrency(CurrencyType.gold,ConstantsInfoStatic.AppraiseGame, true);
    }

    IEnumerator Appraise()
    {
        yield return new WaitForSeconds(1.2f);   
        UIUtils.HideWait();
        BXSDK.OpenChannelComment();
        FUIPopupManager.Close(this);
        UserDataManager.User.isOpenComment = true;
        UserDataManager.SaveUser();
        Statistics.OpenAppstoreComment(true);
    }

    
    /// <summary>
    /// 当天提示
    /// </summary>
    private void NotTips()
    {
        // Only the checkbox state changes; OnClose stores today's date whatever isTip holds.
        isTip = !isTip;
        UpdateBtn();
    }

    private void UpdateBtn()
    {
        if(isTip)
        {
            _fui.m_com.m_btn_tips.m_btn.c_type.SetSelectedIndex(0); 
        }
        else
        {
            _fui.m_com.m_btn_tips.m_btn.c_type.SetSelectedIndex(1); 
        }
    }

    private void OnClose()
    {
        
        BXDateUtil.ConvertDateTimeToLongTip(BXDateUtil.ToDayAppraise);
        FUIPopupManager.Close(this);
    }

    public static FUIWindowBase CreateWindow()
    {
        UIPackage.AddPackage("UI/ZhuJieMian");
        ZhuJieMian.UI_PingJiaUI fui = ZhuJieMian.UI_PingJiaUI.CreateInstance();
        GRoot.inst.AddChild(fui);
        FUIWindow_PingJiaUIVO win = new FUIWindow_PingJiaUIVO();
        win.SetWindow(fui);
        return win;
    }

    public override void SetWindow(GComponent window)
    {
        base.SetWindow(window);
        _fui = (ZhuJieMian.UI_PingJiaUI)window;
    }
}
