/*
 * Runs the achievement and sign-in window. It fills one list with achievement items and another
 * with daily sign-in rows, keeps the red-dot markers on the two tab buttons current through
 * notifications, and grants sign-in rewards. CreateWindow loads the package and builds the
 * component, and SetWindow stores it in _fui; only then may InitOnAwake wire the buttons and
 * observers, and ReStart rebuild both lists. A claim click goes to UserDataManager.GetAward, and
 * on success SignAward handles the reward by type; each type it handles closes the window, some at
 * once and gold after a delay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using ChengJiu;
using FairyGUI;

public class FUIWindow_AchievementUIVO : FUIWindowBase
{
    /// <summary>
    /// These three values are page indices of each sign row's c_type controller.
    /// </summary>
    int ITEM_TYPE_NORMAL = 0;
    int ITEM_TYPE_SIGN = 1;
    int ITEM_TYPE_GUN = 2;

    protected UI_AchievementUI _fui;

    public override void InitOnAwake()
    {
        _fui.m_btn_back.onClick.Add(CloseThis);

        // When achievements change, the list is rebuilt and the achievement red dot is recomputed.
        NotificationCenter.DefaultCenter().AddObserver(this, (notif) =>
        {
            Refresh();
            _fui.m_btn_c.m_hot.visible = AchievementUtils.CheckAward();
        }, "ACHIEVEMENT_STATE");

        // REFRESH_RED_HOT is also posted by this window after a claim and by the pendant unlock
        // popup when it closes.
        NotificationCenter.DefaultCenter().AddObserver(this, UpdataBulb, "REFRESH_RED_HOT");
    }

    public override void ReStart()
    {
        Refresh();
        SetSignUI();
        UpdataBulb(null);

        // c_toggle switches to page 1 only when SignBulb is false; otherwise the page stays as it
        // was.
        if (!UserDataManager.SignBulb())
        {
            _fui.c_toggle.selectedIndex = 1;
        }
    }

    public void Refresh()
    {
        // Indices 0 to -1 cover every child, and passing true disposes them, so each refresh
        // builds fresh items from GetSortedInfos.
        _fui.m_list.RemoveChildren(0, -1, true);
        List<AchievementInfoPO> sortedInfos = AchievementUtils.GetSortedInfos();
        for (int i = 0; i < sortedInfos.Count; i++)
        {
            var item = UI_Com_list_1.CreateInstance();
            _fui.m_list.AddChild(item);
            // Init runs after AddChild, so each item is already in the list when it fills itself
            // from its AchievementInfoPO.
            item.Init(sortedInfos[i]);
        }
    }

    private void UpdataBulb(Notification notif)
    {
        // Each tab's red dot shows when its award check reports something to claim.
        _fui.m_btn_c.m_hot.visible = AchievementUtils.CheckAward();
        _fui.m_btn_s.m_hot.visible = UserDataManager.SignBulb();
    }

    void SetSignUI()
    {
        int count = 0;
        // Sign rows come from the list's pool, so an item can come back carrying an earlier day's
        // handler and visibility state; every field is reset below.
        _fui.m_list2.RemoveChildrenToPool();
        var dic = PropertyManager.GetDic<SignInfoPO>();
        // Days are read as ids 1 to dic.Count, so the table is expected to use consecutive ids
        // from 1, and a day without local sign data gets no row.
        for (int i = 1; i <= dic.Count; i++)
        {
            LocalSignData data = UserDataManager.GetSignData(i);
            if (data == null)
            {
                continue;
            }

            SignInfoPO info = PropertyManager.GetValue<SignInfoPO>(i);
            var item = _fui.m_list2.AddItemFromPool() as UI_Com_list_2;
            item.data = info;
            item.m_titile.text = info.des;
            item.m_name.text = GetSignName(info);

            if (data != null)
            {
                // Gun and drone rewards always use the gun page. Other rewards use the sign page
                // while they can be claimed and are not yet claimed, and the normal page
                // otherwise.
                if (info.rewardType == (int)PackType.pack_gun || info.rewardType == (int)PackType.pack_drone)
                {
                    item.c_type.SetSelectedIndex(ITEM_TYPE_GUN);
                }
                else if (data.canget && !data.isalreadyget)
                {
                    item.c_type.SetSelectedIndex(ITEM_TYPE_SIGN);
                }
                else
                {
                    item.c_type.SetSelectedIndex(ITEM_TYPE_NORMAL);
                }

                item.m_img_lingqu.visible = data.isalreadyget;
                item.m_img_other_data.visible = true;
                // Exactly one of the three buttons shows: wdc while the day can't be claimed yet,
                // ylq once it has been claimed, and lq while it can be claimed but hasn't been.
                item.m_btn_wdc.visible = !data.canget;
                item.m_btn_ylq.visible = data.canget && data.isalreadyget;
                item.m_btn_lq.visible = data.canget && !data.isalreadyget;

                if (data.canget && data.isalreadyget)
                {
                    count++;
                }
                // Set replaces any handler left on the pooled button by an earlier row, so one
                // click can't claim two days; the lambda captures this row's data, info and item.
                item.m_btn_lq.onClick.Set(() => { SignClick(data, info, item.m_icon); });
            }

            // The count text shows only for gold and battery. Guns use m_icon_gun, pendants and
            // drones use m_icon_pendant, and every other type uses m_icon.
            item.m_gold_num.visible = (info.rewardType == (int)PackType.pack_gold || info.rewardType == (int)PackType.pack_battery);
            item.m_icon.visible = !(info.rewardType == (int)PackType.pack_gun || info.rewardType == (int)PackType.pack_pendant || info.rewardType == (int)PackType.pack_drone);
            item.m_icon_gun.visible = info.rewardType == (int)PackType.pack_gun;
            item.m_icon_pendant.visible = (info.rewardType == (int)PackType.pack_pendant || info.rewardType == (int)PackType.pack_drone);

            if (info.rewardType == (int)PackType.pack_redpack)
            {
                // Red packet icons come from the sign-in package; gold, battery, pendant and drone
                // icons come from "AllGlobal", and gun icons from the gun library package.
                item.m_icon.url = UIPackage.GetItemURL("签到", info.icon);
            }
            else if (info.rewardType == (int)PackType.pack_gold || info.rewardType == (int)PackType.pack_battery)
            {
                // For gold and battery, rewardId holds the amount rather than an id: a rewardId of
                // 200 shows as "x200".
                item.m_gold_num.text = "x" + info.rewardId;
                item.m_icon.url = UIPackage.GetItemURL("AllGlobal", info.icon);
            }
            else if (info.rewardType == (int)PackType.pack_gun)
            {
                item.m_icon_gun.url = UIPackage.GetItemURL("枪械库", info.icon);
            }
            else if (info.rewardType == (int)PackType.pack_pendant || info.rewardType == (int)PackType.pack_drone)
            {
                item.m_icon_pendant.url = UIPackage.GetItemURL("AllGlobal", info.icon);
            }
        }
    }

    private string GetSignName(SignInfoPO info)
    {
        // Gold, red packet and battery rewards get fixed labels. Guns, pendants and drones get
        // their name from their own table, looked up by rewardId, and any other type gets an empty
        // string.
        if (info.rewardType == (int)PackType.pack_gold)
        {
            return "金币";
        }
        else if (info.rewardType == (int)PackType.pack_gun)
        {
            return PropertyManager.GetValue<GunInfoPO>(info.rewardId).name;
        }
        else if (info.rewardType == (int)PackType.pack_redpack)
        {
            return ("红包");
        }
        else if (info.rewardType == (int)PackType.pack_pendant)
        {
            return PropertyManager.GetValue<PendantInfoPO>(info.rewardId).name;
        }
        else if (info.rewardType == (int)PackType.pack_battery)
        {
            return "电池";
        }
        else if (info.rewardType == (int)PackType.pack_drone)
        {
            return PropertyManager.GetValue<DroneInfoPO>(info.rewardId).name;
        }
        return "";
    }

    private void SignClick(LocalSignData data, SignInfoPO info, GObject _point)
    {
        UIUtils.Feedback_ButtonPressDown();
        // A granted award closes the window in SignAward (gold after the coin fly); a refused one
        // closes it here.
        UserDataManager.GetAward(data.day, (type, desc, award) =>
        {
            if (award)
            {
                // The reward is handled first; REFRESH_RED_HOT then makes UpdataBulb recompute
                // both red dots.
                SignAward(info, _point);
                NotificationCenter.DefaultCenter().PostNotification("REFRESH_RED_HOT");
                Statistics.SignSucceed(data.day);
            }
            else
            {
                UIUtils.ShowAutoTip("今天已经签到，请明天再来！");
                OnClose();
            }
        });
    }

    private void SignAward(SignInfoPO info, GObject _point)
    {
        if (info != null)
        {
            PackType rewardType = (PackType)info.rewardType;
            switch (rewardType)
            {
                case PackType.pack_redpack:
                    {
                        TeldanexRedPacketManager.RedPacketType redType = TeldanexRedPacketManager.RedPacketType.noraml2;
                        UIUtils.ShowWait();
                        // The window closes at once, before the server answers; a success callback
                        // updates the money and opens GongxiHuodeUI with the amount.
                        TeldanexRedPacketManager.Instance.OpenRedPacket(redType, 1, 0, (type, desc, respose) =>
                        {
                            UIUtils.HideWait();
                            if (type == 1)
                            {
                                SingleBase<RedPackManager>.Instance().UpdateMoney();
                                // redamount has to be an integer string, since int.Parse throws
                                // FormatException on anything else.
                                int money = int.Parse(respose.redamount);
                                ShowDetails(money, redType);
                            }
                            else
                            {
                                UIUtils.ShowAutoTip(desc);
                            }
                        });
                        OnClose();
                    }
                    break;
                case PackType.pack_gold:
                    {
                        UIUtils.ShowWait();
                        // Close hides the wait indicator and closes the window after 1.2 seconds,
                        // giving the coin fly from the row's icon time to play. The coroutine runs
                        // on the shared CoroutineManger.
                        SingleMonoBase<CoroutineManger>.GetInstance().StartCoroutine(Close());
                        SingleBase<CoinFlyManager>.Instance().UISpawnGold(_point, 2, null);
                        // The currency is added straight away, and the displayed totals refresh
                        // after 0.4 seconds.
                        UserDataManager.AddCurrency(CurrencyType.gold, info.rewardId, false);
                        SingleBase<UserDataManager>.Instance().RefreshCurrencyUI(0.4f);
                    }
                    break;
                case PackType.pack_gun:
                    {
                        OnClose();
                        // NewGunUI receives two entries: the gun id, then null.
                        ArrayList parm = new ArrayList();
                        parm.Add(info.rewardId);
                        parm.Add(null);
                        FUIPopupManager.Show(FUIWindowId.NewGunUI, parm);
                    }
                    break;
                case PackType.pack_newgold_10:
                    {
                        OnClose();
                        UIUtils.MainToMoneyMain();
                    }
                    break;
                case PackType.pack_pendant:
                    {
                        OnClose();
                        // FUIWindow_UnLockPendantUIVO reads entry 0 as the pendant id and marks it
                        // owned as soon as it opens.
                        ArrayList parm = new ArrayList();
                        parm.Add(info.rewardId);
                        FUIPopupManager.Show(FUIWindowId.UnLockPendantUI, parm);
                    }
                    break;
                case PackType.pack_battery:
                    {
                        OnClose();
                        UserDataManager.AddDroneBattery(info.rewardId);
                        UIUtils.ShowAutoTip("成功放入无人机电池仓！");
                    }
                    break;
                case PackType.pack_drone:
                    {
                        OnClose();
                        SingleBase<UserDataManager>.Instance().OwnedUAV(info.rewardId, true);
                        FUIPopupManager.Show(FUIWindowId.WurenjiAwardUI, null);
                        SingleMonoBase<TutorialAudioManager>.GetInstance().Drone_Owned();
                    }
                    break;
            }
        }
    }

    IEnumerator Close()
    {
        yield return new WaitForSeconds(1.2f);
        UIUtils.HideWait();
        OnClose();
    }

    /// <summary>
    /// 显示详情
    /// </summary>
    void ShowDetails(float money, TeldanexRedPacketManager.RedPacketType redType)
    {
        // GongxiHuodeUI receives the red packet type first and the amount second, with the amount
        // widened to float.
        ArrayList parm = new ArrayList();
        parm.Add(redType);
        parm.Add(money);
        FUIPopupManager.Show(FUIWindowId.GongxiHuodeUI, parm);
    }

    private void OnClose()
    {
        // CloseThis is shared with the back button, which closes without saving; only this path
        // calls SaveCurrency.
        CloseThis();
        UserDataManager.SaveCurrency();
    }

    private void CloseThis()
    {
        FUIPopupManager.Close(this, false);
        // Drone_Sign_Finished runs on every close, whether from the back button or after a reward.
        SingleBase<TutorialManager>.Instance().Drone_Sign_Finished();
    }

    public static FUIWindowBase CreateWindow()
    {
        // The package has to be loaded before CreateInstance, because CreateObject looks the
        // component up in it.
        UIPackage.AddPackage("UI/ChengJiu");
        UI_AchievementUI window = UI_AchievementUI.CreateInstance();
        GRoot.inst.AddChild(window);
        FUIWindow_AchievementUIVO vo = new FUIWindow_AchievementUIVO();
        vo.SetWindow(window);
        return vo;
    }

    public override void SetWindow(GComponent window)
    {
        base.SetWindow(window);
        // _fui is set only here, and InitOnAwake and ReStart dereference it, so SetWindow has to
        // run first, as CreateWindow does.
        this._fui = (UI_AchievementUI)window;
    }
}
