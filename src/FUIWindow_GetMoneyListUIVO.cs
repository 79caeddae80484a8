/*
 * Runs the withdrawal popup: it lists the options in TeldanexRedPacketManager.WithdrawListData,
 * tracks one selected item, and withdraws it through WithdrawMoney once the agreement box is
 * ticked. Selecting goes through SetSelect, which calls RefreshCond. For items of tag type 4,
 * RefreshCond shows clock-in conditions that ParseTixianCond fetches asynchronously. WeChat
 * binding rebuilds the list. A successful withdrawal posts NOTIF_REFRESH_USER, and
 * NotifRefreshUser then updates the name and money. The action passed as param on ReStart runs
 * after the back button closes the popup.
 */
using System;
using System.Collections.Generic;
using FairyGUI;
using UnityEngine;

public class FUIWindow_GetMoneyListUIVO : FUIWindowBase
{
    /// <summary>
    /// Items currently in the list, kept so that a click can select one and unselect the rest;
    /// RefreshList clears and refills it.
    /// </summary>
    List<HongBao.UI_hongbaolist_item> list = new List<HongBao.UI_hongbaolist_item>();
    
    HongBao.UI_hongbaolist_item _selectItem = null;
    void SetSelect(HongBao.UI_hongbaolist_item item)
    {
         _selectItem = item;
        RefreshCond();
    }
    /// <summary>
    /// Starts ticked; the agree button toggles it, and withdrawals are refused while it is false.
    /// </summary>
    private bool isReadAgreement = true;
    private System.Action _closeAction;
    protected HongBao.UI_GetMoneyListUI _fui;
    public override void InitOnAwake()
    {
        SetSelect(null);
        _fui.m_com.m_Text_money.text = RedPackManager.Instance().GetUIAllMoney();

        // Binding needs a loaded user; on success the withdrawal list is fetched again and
        // rebuilt.
        _fui.m_com.m_btn_bindwechat.onClick.Add(() =>
        {
            if (TeldanexRedPacketManager.Instance && TeldanexRedPacketManager.Instance.User != null)
            {
                UIUtils.ShowWait();
                Statistics.ClickBindingWechat();
                TeldanexRedPacketManager.Instance.WechatAuth((type, desc, userInf) =>
                {
                    UIUtils.HideWait();
                    if (type == 1)
                    {
                        UIUtils.ShowAutoTip("绑定成功");
                        TeldanexRedPacketManager.Instance.AutoWithdaweGetList(() =>
                        {
                            RefreshList();
                        });
                        Statistics.BindingWechatSucceed();
                    }
                    else
                    {
                        UIUtils.ShowAutoTip(desc);
                    }
                });
            }
        });
        // The close action runs after the popup is closed, and only if ReStart stored one.
        _fui.m_com.m_btn_back.onClick.Add(() =>
        {
            SingleBase<TutorialManager>.Instance().First_Hongbao_End();
            FUIPopupManager.Close(this);
            if (_closeAction != null)
                _closeAction.Invoke();
        });
        _fui.m_com.m_btn_inrecord.onClick.Add(() =>
        {
            FUIPopupManager.Show(FUIWindowId.GetMoneyRecord);
        });
        _fui.m_com.m_btn_extract.onClick.Add(() =>
        {
            SingleBase<TutorialManager>.Instance().First_Hongbao_End();

            if (isReadAgreement)
            {
                // A selected item is required, because its Po.id names the option to withdraw.
                if (_selectItem == null)
                {
                    UIUtils.ShowAutoTip("请选择一个进行提现！");
                    return;
                }
                Statistics.ClickTixianBtn(_selectItem.Po.money);
                UIUtils.ShowWait();
                TeldanexRedPacketManager.Instance.WithdrawMoney(_selectItem.Po.id, (type, desc) =>
                {
                    UIUtils.HideWait();
                    Debug.Log("WithdrawMoney:" + desc);
                    UIUtils.ShowAutoTip(desc);
                    if (type == 1)
                    {
                        NotificationCenter.DefaultCenter().PostNotification(TeldanexRedPacketManager.NOTIF_REFRESH_USER);
                        // On success the item is locked and the selection cleared, which also
                        // hides the condition panel; the posted notification refreshes the
                        // displayed money.
                        if (_selectItem != null)
                        {
                            Statistics.TixianSucceed(_selectItem.Po.money);
                            _selectItem.Lock();
                            SetSelect(null);
                        }
                    }
                });
            }
            else
            {
                UIUtils.ShowAutoTip("提现前请阅仔细读结算协议！");
            }
        });

        _fui.m_com.m_btn_agree.onClick.Add(() =>
        {
            isReadAgreement = !isReadAgreement;
            _fui.m_com.m_btn_agree.m_icon.visible = isReadAgreement;
        });

        _fui.m_com.m_btn_agreement.touchable = true;
        _fui.m_com.m_btn_agreement.onClick.Add(() =>
        {
            TeldanexRedPacketManager.Instance.OpenJxAgreement("https://agreement.example/game/agreement.html");
        });
        // The list component is the first child of m_list; RefreshList and RefreshCond fetch it
        // the same way.
        HongBao.UI_Com_Tixian_List list_tixian = _fui.m_com.m_list.GetChildAt(0) as HongBao.UI_Com_Tixian_List;
        RefreshList();
        list_tixian.m_list.onClickItem.Add((context) =>
        {
            HongBao.UI_hongbaolist_item item = (HongBao.UI_hongbaolist_item)context.data;
            // Items are matched by Po.id, so the clicked item ends up selected and every other
            // item unselected.
            list.ForEach((HongBao.UI_hongbaolist_item obj) =>
            {
                if (obj.Po.id == item.Po.id)
                {
                    obj.Select();
                    SetSelect(obj);
                }
                else
                {
                    obj.UnSelect();
                }
            });
        });

        NotificationCenter.DefaultCenter().AddObserver(this, NotifRefreshUser, TeldanexRedPacketManager.NOTIF_REFRESH_USER);
        // Called once directly so that the display is filled before any notification arrives.
        NotifRefreshUser(null);
    }


	void RefreshList()
	{
        // The selection and the tracked item list are cleared with the items removed.
        _selectItem = null;
		HongBao.UI_Com_Tixian_List list_tixian = _fui.m_com.m_list.GetChildAt(0) as HongBao.UI_Com_Tixian_List;
		list_tixian.m_list.RemoveChildren();
        list.Clear();
		if (TeldanexRedPacketManager.Instance != null && TeldanexRedPacketManager.Instance.WithdrawListData != null)
		{
			for (int i = 0; i < TeldanexRedPacketManager.Instance.WithdrawListData.Length; i++)
			{
				HongBao.UI_hongbaolist_item item = (HongBao.UI_hongbaolist_item)list_tixian.m_list.AddItemFromPool();
				item.SetItem(TeldanexRedPacketManager.Instance.WithdrawListData[i]);
                list.Add(item);
                // During tutorial step 3 an item with tag type 1 is preselected; if several match,
                // the last one stays selected.
                if (item.Po.tagtype == 1 && SingleBase<TutorialManager>.Instance().HongBaoStep3)
                {
                    item.Select();
                    SetSelect(item);
                }
            }
        }
	}
    
    void RefreshCond()
    {
        HongBao.UI_Com_Tixian_List list_tixian = _fui.m_com.m_list.GetChildAt(0) as HongBao.UI_Com_Tixian_List;
        var com_cond = list_tixian.m_cond;
        // The panel collapses to zero height by default. It reappears at height 200 only when the
        // answer for a selected tag type 4 item arrives.
        com_cond.visible = false;
        com_cond.height = 0;
        if (_selectItem != null && _selectItem.Po.tagtype==4)
        {
            ParseTixianCond(com_cond);
        }
    }
    
    void ParseTixianCond(HongBao.UI_Com_Tixian_Cond com_cond)
    {
        HongBao.UI_hongbaolist_item item = _selectItem;
        // The item's Po.days is used both as the reward count passed with the request and as the
        // day target shown.
        int totalHongbao = item.Po.days;
		TeldanexRedPacketManager.Instance.GetClockInData(totalHongbao, (TeldanexRedPacketManager.ClockInListRespose data) =>
		{
			// The answer may come after the selection changed; it is shown only for the item still selected.
			if (_selectItem != item) return;
			com_cond.visible = true;
			com_cond.height = 200;
			var dakacount = TeldanexRedPacketManager.Instance.User.clockin.dktodaynum;
			string extractMoney = _selectItem.m_se.text;
			int se_days = _selectItem.Po.days;
			
			int clockindays = TeldanexRedPacketManager.Instance.User.clockin.dkdays;

			com_cond.m_text_huoyue.text = "连续活跃" + se_days + "天后可提取" + extractMoney + "元 [color=#FF6600](当天领取" + totalHongbao + "个过关礼包视为活跃)[/color]";
			com_cond.m_text_jindu.text = "已连续活跃" + clockindays + "天,今日已经领取" + dakacount + "个过关红包";
			// For example, 3 days of a 7-day target gives 42.86 percent, the text 3 / 7 and a grey
			// unfinished button; reaching 7 turns the button orange.
			com_cond.m_progress.value = ((double)clockindays / se_days) * 100;
			com_cond.m_text_prog.text = clockindays + " / " + se_days;
			if (clockindays >= se_days)
			{
				com_cond.m_btn_bg0.color = new Color(1, 0.4f, 0);
				com_cond.m_btn_title.text = "已完成";
			}
			else
			{
				com_cond.m_btn_bg0.color = new Color(0.5686f, 0.5686f, 0.5686f, 1);
				com_cond.m_btn_title.text = "未完成";
			}
		});
    }

    void NotifRefreshUser(Notification notif)
    {
        // Only a non-empty username updates the display, so the bind button keeps its default
        // title until the user has one.
        if (TeldanexRedPacketManager.Instance && TeldanexRedPacketManager.Instance.User != null
            && TeldanexRedPacketManager.Instance.User.username != null
            && !TeldanexRedPacketManager.Instance.User.username.Equals(""))
        {
            _fui.m_com.m_btn_bindwechat.m_title.text = TeldanexRedPacketManager.Instance.User.username;
            _fui.m_com.m_Text_money.text = RedPackManager.Instance().GetUIAllMoney();
        }
    }

    public override void ReStart()
    {
        SingleBase<TutorialManager>.Instance().Check_First_Hongbao();
        // A null param keeps the previously stored close action.
        if (param != null)
            _closeAction = (System.Action)param;
    }

	public static FUIWindowBase CreateWindow()
	{
		UIPackage.AddPackage("UI/HongBao");
		var window =
			HongBao.UI_GetMoneyListUI.CreateInstance();
		GRoot.inst.AddChild(window);
		var tempPanel = new FUIWindow_GetMoneyListUIVO();
		tempPanel.SetWindow(window);
        
		return tempPanel;
	}

	public override void SetWindow(GComponent window)
	{
		base.SetWindow(window);
		_fui = (HongBao.UI_GetMoneyListUI)window;
	}
}
