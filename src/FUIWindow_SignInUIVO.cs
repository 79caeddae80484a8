/*
 * Runs a daily sign-in window that lists each configured day's reward and claims the current day's
 * reward. ReStart rebuilds the list from the sign config rows and each day's saved data,
 * remembering the claimable day and its config row in shared fields. A sign click first goes
 * through the red-packet prompt, then claims that day; a granted claim reaches SignAward, which
 * hands out the reward by type and closes the window. SetWindow must assign _fui before
 * InitOnAwake or ReStart touch the UI, and CreateWindow does this when it builds the window.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

using DG.Tweening;
using FairyGUI;
using QianDao;
using Spine.Unity;

public class FUIWindow_SignInUIVO : FUIWindowBase
{
    /// <summary>
    /// Config row for the claimable day, matched in ReStart; it stays null when no day is
    /// claimable, and then SignAward does nothing.
    /// </summary>
    private SignInfoPO _curInfo;
    /// <summary>
    /// The latest day seen with canget set; SignClick does nothing while this is null.
    /// </summary>
    private LocalSignData _curSignData;
    /// <summary>
    /// Icon of the last gold or battery item built, used as the coin-fly origin when gold is
    /// granted.
    /// </summary>
    private GObject _point;
    protected UI_SignInUI _fui;


    public override void InitOnAwake()
    {
        _fui.m_com.m_btn_back.onClick.Add(OnClose);
        _fui.m_com.m_btn_sign.onClick.Add(SignClick);
    }

    public override void ReStart()
    {
        // Items go back to the pool and the remembered day is cleared so a repeat ReStart neither
        // duplicates rows nor claims a stale day.
        _fui.m_com.m_sign_list.RemoveChildrenToPool();
        _curSignData = null;
        _curInfo = null;
        IDictionary dic = PropertyManager.GetDic<SignInfoPO>();
        // Days are read as keys 1 to Count; with 7 rows, days 1 to 6 become list items and day 7
        // fills the separate m_sign_seven panel. Days without saved data are skipped.
        for (int i = 1; i <= dic.Count; ++i)
        {
            LocalSignData data = UserDataManager.GetSignData(i);
            if (data != null)
            {
                SignInfoPO info = PropertyManager.GetValue<SignInfoPO>(i);
                if (i < dic.Count)
                {
                    var item = _fui.m_com.m_sign_list.AddItemFromPool() as UI_Com_qiandao_item;
                    item.data = info;
                    item.m_titile.text = info.des;
   
                    if (data != null)
                    {
                        // If several days are claimable, the later one overwrites the earlier.
                        if (data.canget)
                        {
                            _curSignData = data;
                        }
                        item.m_img_cur_data.visible = data.canget;
                        item.m_img_other_data.visible = !data.canget;
                        item.m_img_get.visible = data.isalreadyget;
                    }

                    // Only gold and battery show a count, guns use their own loader, and every
                    // other type uses m_icon.
                    item.m_gold_num.visible = info.rewardType == (int)PackType.pack_gold || info.rewardType == (int)PackType.pack_battery;
                    item.m_icon.visible = info.rewardType != (int)PackType.pack_gun;
                    item.m_icon_gun.visible = info.rewardType == (int)PackType.pack_gun;
                    if (info.rewardType == (int)PackType.pack_redpack)
                    {
                        item.m_icon.url = UIPackage.GetItemURL("签到", info.icon);
                    }
                    else if (info.rewardType == (int)PackType.pack_gold || info.rewardType == (int)PackType.pack_battery)
                    {
                        _point = item.m_icon;
                        // rewardId doubles as the amount shown, so a rewardId of 500 reads "x500".
                        item.m_gold_num.text = "x" + info.rewardId;
                        item.m_icon.url = UIPackage.GetItemURL("AllGlobal", info.icon);
                    }
                    else if (info.rewardType == (int)PackType.pack_gun)
                    {
                        item.m_icon_gun.url = UIPackage.GetItemURL("枪械库", info.icon);
                    }
                }
                else
                {
                    _fui.m_com.m_sign_seven.m_titile.text = info.des;
                    _fui.m_com.m_sign_seven.m_icon.url = UIPackage.GetItemURL("签到", info.icon);
                }

                // Checked on each pass, so the row is captured on the same pass that matches the
                // remembered day.
                if (_curSignData != null && i == _curSignData.day)
                {
                    _curInfo = info;
                }
            }
        }

        UpdateSignBtn();

        if (_curSignData != null)
        {
            if (!_curSignData.canget || _curSignData.isalreadyget)
            {
                _fui.m_com.m_btn_sign.visible = false;
                _fui.m_com.m_btn_signed.visible = true;
            }
        }
    }

    /// <summary>
    /// Shows the sign button only for a day that is claimable and not yet claimed, otherwise the
    /// signed button; with no day found, both keep their current visibility.
    /// </summary>
    private void UpdateSignBtn()
    {
        if (_curSignData != null)
        {
            if (_curSignData.canget && !_curSignData.isalreadyget)
            {
                _fui.m_com.m_btn_sign.visible = true;
                _fui.m_com.m_btn_signed.visible = false;
            }
            else
            {
                _fui.m_com.m_btn_sign.visible = false;
                _fui.m_com.m_btn_signed.visible = true;
            }
        }
    }

    private void SignClick()
    {
        if (_curSignData == null) return;
        // The day is claimed only after the red-packet prompt calls back.
        SingleBase<RedPackManager>.Instance().ShowRedPacket(RedPackManager.GameRedPacket.sign, () =>
        {
            // Both branches close the window: a granted award in SignAward (gold after the coin
            // fly), a failed or repeated claim here after the tip.
            UserDataManager.GetAward(_curSignData.day, (type, desc, award) =>
            {
                if (award)
                {
                    // SignAward is what closes the window on success.
                    SignAward();
                    NotificationCenter.DefaultCenter().PostNotification("REFRESH_RED_HOT");
                    Statistics.SignSucceed(_curSignData.day);
                }
                else
                {
                    UIUtils.ShowAutoTip("今天已经签到，请明天再来！");
                    OnClose();
                }
            });
        });
    }

    private void SignAward()
    {
        if (_curInfo != null)
        {
            // Any reward type not listed here leaves the window open.
            switch (_curInfo.rewardType)
            {
                case (int)PackType.pack_redpack:
                    var redType = TeldanexRedPacketManager.RedPacketType.noraml2;
                    UIUtils.ShowWait();
                    // The request runs asynchronously and OnClose below runs at once, so the
                    // result popup or tip appears after the window has closed. int.Parse throws if
                    // redamount is not a whole number.
                    TeldanexRedPacketManager.Instance.OpenRedPacket(redType, 1, 0, (type, desc, respose) =>
                    {
                        UIUtils.HideWait();
                        if (type == 1)
                        {
                            SingleBase<RedPackManager>.Instance().UpdateMoney();
                            int reward = int.Parse(respose.redamount);
                            ShowDetails(reward, redType);
                        }
                        else
                        {
                            UIUtils.ShowAutoTip(desc);
                        }
                    });

                    OnClose();
                    break;
                case (int)PackType.pack_gold:
                    UIUtils.ShowWait();
                    // The close coroutine runs on the shared manager, not this window, holding the
                    // wait indicator for 1.2 seconds while coins fly.
                    SingleMonoBase<CoroutineManger>.GetInstance().StartCoroutine(Close());
                    SingleBase<CoinFlyManager>.Instance().UISpawnGold(_point, CoinType.Gold,null);
                    UserDataManager.AddCurrency(CurrencyType.gold, _curInfo.rewardId,true);
                    break;
                case (int)PackType.pack_gun:
                    OnClose();
                    // NewGunUI gets the gun's rewardId followed by a null second argument.
                    ArrayList showList = new ArrayList();
                    showList.Add(_curInfo.rewardId);
                    showList.Add(null);
                    FUIPopupManager.Show(FUIWindowId.NewGunUI, showList);
                    break;
                case (int)PackType.pack_newgold_10:
                    OnClose();
                    UIUtils.MainToMoneyMain();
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
    /// GongxiHuodeUI gets the packet type followed by the amount.
    /// </summary>
    void ShowDetails(float money, TeldanexRedPacketManager.RedPacketType redType)
    {
        var showList = new ArrayList();
    
        showList.Add(redType);
        showList.Add(money);
        FUIPopupManager.Show(FUIWindowId.GongxiHuodeUI, showList);
    }

    private void OnClose()
    {
        // Currency is saved on every close, including right after gold is added.
        FUIPopupManager.Close(this,false);
        UserDataManager.SaveCurrency();
    }

    public static FUIWindowBase CreateWindow()
    {
        // Loads the UI package, creates the component under the root and wraps it so _fui is set.
        UIPackage.AddPackage("UI/QianDao");
        var window = UI_SignInUI.CreateInstance();
        GRoot.inst.AddChild(window);
        var windowObj = new FUIWindow_SignInUIVO();
        windowObj.SetWindow(window);
        return windowObj;
    }

    public override void SetWindow(GComponent window)
    {
        base.SetWindow(window);
        // The cast throws if the component is not a UI_SignInUI.
        _fui = (UI_SignInUI) window;
    }
}
