/*
 * Lists the timed online rewards, counts down to the next one, and grants it when it is ready.
 * ReStart marks each list item as claimable, claimed or pending from the accumulated online time,
 * and remembers the current reward's item in _item and _point. A coroutine on the shared
 * CoroutineManger then ticks _nextTime down once a second. GetReward pays by reward type and then
 * calls UpdateUI, which moves _item to the next current reward, or closes the window when none is
 * left or the next one is not yet due. OnClose calls SaveOnlineReward, stops the timer and posts
 * ui_update_online.
 */
using System.Collections;
using System.Collections.Generic;
using AllGlobal;
using BXGame;
using DG.Tweening;
using FairyGUI;
using UnityEngine;
using ZhuJieMian;

public class FUIWindow_OnlineUIVO : FUIWindowBase
{
    protected UI_OnlineUI _fui;
    /// <summary>
    /// List item of the reward returned by GetCurRewardInfo; GetReward reads its data to decide
    /// what to pay.
    /// </summary>
    private UI_Com_icon_bz _item;
    /// <summary>
    /// Number of rows treated as the first page; a current reward at index 6 or higher scrolls the
    /// list to the bottom.
    /// </summary>
    private int _listPageNum = 6;
    /// <summary>
    /// Seconds left until the current reward is due, counted down by UpdateTime.
    /// </summary>
    private int _nextTime;

    /// <summary>
    /// Cleared by OnClose, so a countdown coroutine that starts after closing does nothing.
    /// </summary>
    private bool _open;
    /// <summary>
    /// Icon the coin-fly effect starts from.
    /// </summary>
    private GObject _point;
    private Coroutine _timer;

    public override void InitOnAwake()
    {
        _fui.m_com.m_btn_close.onClick.Add(OnClose);
        _fui.m_com.m_btn_get.onClick.Add(GetReward);
    }

    public override void ReStart()
    {
        _open = true;
        _fui.m_com.m_btn_wait.visible = true;
        _fui.m_com.m_btn_get.visible = false;
        _fui.m_com.m_list.RemoveChildrenToPool();
        int online = UserDataManager.OnlineRewardTime();
        OnlineInfoPO curInfo = OnlineRewardManager.Instance().GetCurRewardInfo();
        for (int i = 0; i < OnlineRewardManager.Instance().infos.Count; i++)
        {
            var info = OnlineRewardManager.Instance().infos[i];
            UI_Com_icon_bz item = _fui.m_com.m_list.AddItemFromPool() as UI_Com_icon_bz;
            // The info is stored on the item so that UpdateUI can match rows against the new
            // current reward.
            item.data = info;
            // A reward whose time has been reached is claimable until it is recorded, then shown
            // as claimed with a grayed icon; rewards not yet reached show neither mark.
            item.m_get.visible = info.onlineTime <= online && !UserDataManager.IsGetOnlineReward(info.id);
            item.m_geted.visible = info.onlineTime <= online && UserDataManager.IsGetOnlineReward(info.id);
            item.m_icon.grayed = info.onlineTime <= online && UserDataManager.IsGetOnlineReward(info.id);
            item.m_icon.url = UIPackage.GetItemURL("AllGlobal", info.icon);
            // Red-pack rewards show no count label and no backing copy.
            item.m_titile.visible = info.rewardType != (int)PackType.pack_redpack;
            item.m_titile.text = "x"+info.rewardValue;
            item.m_titile_back.visible = item.m_titile.visible;
            item.m_titile_back.text = item.m_titile.text;
            // This is a reference comparison, so GetCurRewardInfo must return the same object that
            // is held in infos.
            if (curInfo == info)
            {
                _item = item;
                _point = item.m_icon;
                if (i >= _listPageNum)
                {
                    _fui.m_com.m_list.scrollPane.ScrollBottom(true);
                }
            }
        }

        _fui.m_com.m_desc.visible = curInfo != null;
        if (curInfo != null)
        {
            // Example: a reward at 600 seconds with 540 seconds online gives 60, so the countdown
            // runs for about a minute.
            _nextTime = curInfo.onlineTime - online;
            if (_nextTime <= 0)
            {
                _fui.m_com.m_btn_get.visible = true;
                _fui.m_com.m_btn_wait.visible = false;
                _fui.m_com.m_desc.visible = false;
                _fui.m_com.m_tips.visible = false;
            }
            else
            {
                _timer = SingleMonoBase<CoroutineManger>.GetInstance().StartCoroutine(UpdateTime());
            }
        }
        
    }

    IEnumerator UpdateTime()
    {
        // _open is checked only once at the start; the loop itself stops when OnClose sets
        // _nextTime to 0.
        if (_open)
        {
            while (_nextTime > 0)
            {
                _fui.m_com.m_desc.visible = true;
                _fui.m_com.m_tips.visible = true;
                _fui.m_com.m_desc.text = Global.GetHMSTime(_nextTime);
                // The text shows the value before the decrement, so a start of 60 displays 60 down
                // to 1 and switches to the get button on the 60th tick.
                _nextTime--;
                if (_nextTime <= 0)
                {
                    _fui.m_com.m_btn_get.visible = true;
                    _fui.m_com.m_btn_wait.visible = false;
                    _fui.m_com.m_desc.visible = false;
                    _fui.m_com.m_tips.visible = false;
                    if (_item != null)
                    {
                        _item.m_get.visible = true;
                        _item.m_geted.visible = false;
                        _item.m_icon.grayed = false;
                    }
                }

                yield return new WaitForSeconds(1);
            }
        }
    }

    private void GetReward()
    {
        UIUtils.Feedback_ButtonPressDown();
        // With no current reward, the button just closes the window.
        if (_item == null)
        {
            OnClose();
            return;
        }
        OnlineInfoPO info = _item.data as OnlineInfoPO;
        switch (info.rewardType)
        {
            case (int)PackType.pack_redpack:
                // Red-pack rewards are recorded only inside the callback, after the red packet
                // flow completes.
                RedPackManager.Instance().ShowRedPacket(RedPackManager.GameRedPacket.sign,()=>
                {
                    UserDataManager.RecordOnlineReward(info.id);
                    UpdateUI();
                    Statistics.GetOnlineAwardSucceed(info.id);
                });
                break;
            case (int)PackType.pack_gold:
                UserDataManager.RecordOnlineReward(info.id);
                // The wait overlay covers the 1.2 seconds that Close waits before UpdateUI
                // advances to the next reward.
                UIUtils.ShowWaitControl();
                SingleMonoBase<CoroutineManger>.GetInstance().StartCoroutine(Close());
                CoinFlyManager.Instance().UISpawnGold(_point, 2);
                UserDataManager.AddCurrency(CurrencyType.gold, info.rewardValue, false);
                UserDataManager.SaveCurrency();
                Statistics.GetOnlineAwardSucceed(info.id);
                UserDataManager.Instance().RefreshCurrencyUI (0.3f);
                break;
            case (int)PackType.pack_battery:
                UserDataManager.RecordOnlineReward(info.id);
                UpdateUI();
                UserDataManager.AddDroneBattery(info.rewardValue);
                Statistics.GetOnlineAwardSucceed(info.id);
                break;
        }
    }

    private IEnumerator Close()
    {
        yield return new WaitForSeconds(1.2f);
        UIUtils.HideWaitControl();
        UpdateUI();
    }

    private void UpdateUI()
    {
        // Runs after a reward is recorded, so GetCurRewardInfo yields the next one; if none is
        // left, the window closes.
        int online = UserDataManager.OnlineRewardTime();
        OnlineInfoPO curInfo = OnlineRewardManager.Instance().GetCurRewardInfo();
        if (curInfo != null)
        {
            _nextTime = curInfo.onlineTime - online;
        }
        else
        {
            OnClose();
            return;
        }
        

        // The window stays open only if the next reward is already due: the old item is marked
        // claimed and the list is scanned for the new current item. A next reward that is still
        // counting down closes the window instead.
        if (_nextTime <= 0)
        {
            _item.m_get.visible = false;
            _item.m_geted.visible = true;
            _item.m_icon.grayed = true;

            for (int i = 0; i < _fui.m_com.m_list.numChildren; i++)
            {
                UI_Com_icon_bz item = _fui.m_com.m_list.GetChildAt(i) as UI_Com_icon_bz;
                OnlineInfoPO info = item.data as OnlineInfoPO;
                if (curInfo == info)
                {
                    _item = item;
                    _point = item.m_icon;
                    _item.m_get.visible = true;
                    _item.m_geted.visible = false;
                    _item.m_icon.grayed = false;
                    if (i >= _listPageNum)
                    {
                        _fui.m_com.m_list.scrollPane.ScrollBottom(true);
                    }
                }
            }
        }
        else
        {
            OnClose();
        }
    }

    private void OnClose()
    {
        _open = false;
        _nextTime = 0;
        FUIPopupManager.Close(this);
        // Claimed rewards are persisted when the window closes.
        UserDataManager.SaveOnlineReward();
        SingleMonoBase<CoroutineManger>.GetInstance().StopCoroutine(_timer);
        NotificationCenter.DefaultCenter().PostNotification("ui_update_online");
    }

    private void ShowDetails(float money, TeldanexRedPacketManager.RedPacketType redType)
    {
        // The list passes the red packet type first and the amount second.
        ArrayList list = new ArrayList();
        list.Add(redType);
        list.Add(money);
        FUIPopupManager.Show(FUIWindowId.GongxiHuodeUI, list);
    }

    public static FUIWindowBase CreateWindow()
    {
        UIPackage.AddPackage("UI/ZhuJieMian");
        ZhuJieMian.UI_OnlineUI fui = ZhuJieMian.UI_OnlineUI.CreateInstance();
        GRoot.inst.AddChild(fui);
        FUIWindow_OnlineUIVO win = new FUIWindow_OnlineUIVO();
        win.SetWindow(fui);
        return win;
    }

    public override void SetWindow(GComponent window)
    {
        base.SetWindow(window);
        _fui = (ZhuJieMian.UI_OnlineUI)window;
    }
}
