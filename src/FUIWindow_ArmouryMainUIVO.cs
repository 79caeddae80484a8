/*
 * Drives the armoury window through two list views that are rebuilt in full on every change.
 * CreateWindow loads the package, builds the UI and calls SetWindow, which stores the typed root
 * that every Com access reads, so it must come before InitOnAwake wires the buttons. ReStart
 * reloads the gun and pendant tables sorted by id and selects the player's current ones. SelectGun
 * and SelectPendant clamp the index they get, store it in _index or _pendantIndex, and redraw the
 * list and every button from UserDataManager, so each action redraws from the saved state.
 */
using System.Collections.Generic;
using FairyGUI;
using QiangXieKu;
using UnityEngine;

/// <summary>
/// The armoury. Gun tab: the guns of GunInfosPO in id order, chosen with left/right or from the
/// list; an owned gun can be put on (the current gun of UserDataManager), a gun that the win
/// progress has unlocked (Unclaimed) is got through a rewarded video, a locked trial gun is tried
/// for the next battle through one, and a locked gun shows its unlock progress. Pendant tab: the
/// pendants of PendantInfoPO, got and worn as the pendant popup does. Home goes back to the main
/// interface.
/// </summary>
public class FUIWindow_ArmouryMainUIVO : FUIWindowBase
{
    /// <summary>
    /// Pages of the c_tapType controller: page 0 is the gun tab and page 1 is the pendant tab.
    /// </summary>
    private const int TAB_GUN = 0;
    private const int TAB_PENDANT = 1;

    protected UI_ArmouryMainUI _fui;
    /// <summary>
    /// Guns are kept in ascending id order. List rows and _index use the same order, so a row's
    /// child index is its gun's index here.
    /// </summary>
    private List<GunInfoPO> _guns = new List<GunInfoPO>();
    private int _index;
    private List<PendantInfoPO> _pendants = new List<PendantInfoPO>();
    private int _pendantIndex;

    private UI_ArmouryMainCom Com
    {
        get { return _fui.m_com; }
    }

    public override void InitOnAwake()
    {
        Com.m_btn_back.onClick.Add(OnHome);
        // Left and right may pass -1 or Count, which SelectGun clamps; the arrows are also hidden
        // at either end.
        Com.m_btn_left.onClick.Add(delegate () { SelectGun(_index - 1); });
        Com.m_btn_right.onClick.Add(delegate () { SelectGun(_index + 1); });
        Com.m_gun_xz_list.onClickItem.Add(delegate (EventContext context)
        {
            // The clicked row's position in the list is the gun's index, because SelectGun adds
            // one row per gun in _guns order.
            SelectGun(Com.m_gun_xz_list.GetChildIndex((GObject)context.data));
        });
        Com.m_btn_change.onClick.Add(OnUseGun);
        // The video and medal variants share one handler; SelectGun shows only one of each pair,
        // chosen by the medal count.
        Com.m_btn_get_vido.onClick.Add(OnGetGun);
        Com.m_btn_get_medal.onClick.Add(OnGetGun);
        Com.m_Btn_try.onClick.Add(OnTryGun);
        Com.m_Btn_try_medal.onClick.Add(OnTryGun);

        Com.m_btn_gun.onClick.Add(delegate () { Com.c_tapType.selectedIndex = TAB_GUN; });
        Com.m_btn_decorate.onClick.Add(delegate () { Com.c_tapType.selectedIndex = TAB_PENDANT; });
        // Switching tabs redraws the newly shown tab from its stored index.
        Com.c_tapType.onChanged.Add(RefreshTab);
        Com.m_gun_guazhui_list.onClickItem.Add(delegate (EventContext context)
        {
            SelectPendant(Com.m_gun_guazhui_list.GetChildIndex((GObject)context.data));
        });
        Com.m_btn_get_vido_guazhui.onClick.Add(OnGetPendant);
        Com.m_btn_get_medal_guazhui.onClick.Add(OnGetPendant);
        Com.m_btn_use_gauzhui.onClick.Add(OnUsePendant);

        // Redraws the gold label whenever update_currency is posted; ReStart also draws it once.
        NotificationCenter.DefaultCenter().AddObserver(this, UpdateCurrency, "update_currency");
    }

    public override void ReStart()
    {
        // The lists are rebuilt from the tables on every show, and they must be filled before
        // SelectGun and SelectPendant index into them.
        _guns.Clear();
        foreach (GunInfoPO po in PropertyManager.GetDic<GunInfoPO>().Values)
        {
            _guns.Add(po);
        }
        _guns.Sort((a, b) => a.id.CompareTo(b.id));
        _pendants.Clear();
        foreach (PendantInfoPO po in PropertyManager.GetDic<PendantInfoPO>().Values)
        {
            _pendants.Add(po);
        }
        _pendants.Sort((a, b) => a.id.CompareTo(b.id));

        UpdateCurrency(null);
        Com.c_tapType.SetSelectedIndex(TAB_GUN);
        // If the current gun id is not in the table, FindIndex gives -1, which SelectGun clamps to
        // 0, the first gun.
        _index = _guns.FindIndex(po => po.id == UserDataManager.GetCurGunId());
        SelectGun(_index);
        // In the same way, a worn pendant id that is not found selects the first pendant.
        SelectPendant(_pendants.FindIndex(po => po.id == UserDataManager.Instance().GetUsePendantId()));
        Com.t_IN.Play();
    }

    private void UpdateCurrency(Notification notif)
    {
        Com.m_goldbar.m_gold.text = "" + UserDataManager.GetCurrency(CurrencyType.gold);
    }

    private void RefreshTab()
    {
        if (Com.c_tapType.selectedIndex == TAB_PENDANT)
        {
            SelectPendant(_pendantIndex);
        }
        else
        {
            SelectGun(_index);
        }
    }

    #region guns
    private GunInfoPO CurGun
    {
        get { return _guns[_index]; }
    }

    private void SelectGun(int index)
    {
        // Example: with 5 guns, -1 becomes 0 and 5 becomes 4.
        _index = Mathf.Clamp(index, 0, _guns.Count - 1);
        GunInfoPO info = CurGun;
        UserGun gun = UserDataManager.GetGunData(info.id);

        // Rows go back to the pool and are added again, so each row's state is set fresh every
        // time.
        Com.m_gun_xz_list.RemoveChildrenToPool();
        foreach (GunInfoPO po in _guns)
        {
            UI_Com_choice_item item = (UI_Com_choice_item)Com.m_gun_xz_list.AddItemFromPool(UI_Com_choice_item.URL);
            GunDataType type = UserDataManager.GetGunData(po.id).type;
            item.m_icon.url = UIPackage.GetItemURL("枪械库", po.icon_bar);
            item.m_selected.visible = po == info;
            // The lock shows on any gun not owned, and the bulb only on a gun that is ready to
            // claim.
            item.m_lock.visible = type != GunDataType.Owned;
            item.m_bulb.visible = type == GunDataType.Unclaimed;
        }
        Com.m_gun_xz_list.selectedIndex = _index;
        Com.m_btn_left.visible = _index > 0;
        Com.m_btn_right.visible = _index < _guns.Count - 1;

        Com.m_name.m_name.text = info.name;
        Com.m_have_des.text = info.des;
        SetAttr(Com.m_bar_atk.m_bar, info.id, GunAttrType.atk);
        SetAttr(Com.m_bar_zdl.m_bar, info.id, GunAttrType.capacity);
        SetAttr(Com.m_bar_jdx.m_bar, info.id, (GunAttrType)3);

        // A locked gun with a nonzero tryGun offers a try instead of the lock.
        bool locked = gun.type == GunDataType.Lock;
        bool isTry = locked && info.tryGun != 0;
        bool haveMedal = UserDataManager.GetCurrency(CurrencyType.medal) > 0;
        // Exactly one button group shows for each state. Owned shows use when worn and change
        // otherwise, Unclaimed shows get, a locked trial gun shows try, and any other locked gun
        // shows the lock. Each get and try has a video form and a medal form, picked by the medal
        // count.
        Com.m_btn_use.visible = gun.type == GunDataType.Owned && info.id == UserDataManager.GetCurGunId();
        Com.m_btn_change.visible = gun.type == GunDataType.Owned && info.id != UserDataManager.GetCurGunId();
        Com.m_btn_get_vido.visible = gun.type == GunDataType.Unclaimed && !haveMedal;
        Com.m_btn_get_medal.visible = gun.type == GunDataType.Unclaimed && haveMedal;
        Com.m_Btn_try.visible = isTry && !haveMedal;
        Com.m_Btn_try_medal.visible = isTry && haveMedal;
        Com.m_btn_Lock.visible = locked && !isTry;
        Com.m_btn_unLock.visible = false;

        // A locked gun shows how far the win progress has brought it; only the gun being unlocked
        // has progress.
        Com.m_com_kill.visible = locked && !isTry;
        UnLockGunProgress unlock = UserDataManager.User.unlockGun;
        Com.m_kill_des.text = info.kill_des;
        Com.m_kill_bar.value = unlock.unLockGunId == info.id ? unlock.progress : 0;

        // The gun tab's hot mark follows GunDataManager.IsGunUnLock, whichever gun is selected.
        Com.m_btn_gun.m_hot.visible = SingleBase<GunDataManager>.Instance().IsGunUnLock();
    }

    /// <summary>
    /// The bar is the gun's value against the highest value of all the guns.
    /// </summary>
    private void SetAttr(GProgressBar bar, int id, GunAttrType type)
    {
        // Example: atk values of 10, 25 and 40 give a max of 40, so the gun with 25 fills 25/40 of
        // the bar. The maximum is recomputed over all guns on each call.
        float max = 0;
        foreach (GunInfoPO po in _guns)
        {
            max = Mathf.Max(max, UserDataManager.GetGunAttr(po.id, type));
        }
        bar.max = max;
        bar.value = UserDataManager.GetGunAttr(id, type);
    }

    /// <summary>
    /// Puts the owned gun on: it is the player's gun from the next battle on.
    /// </summary>
    private void OnUseGun()
    {
        UIUtils.Feedback_ButtonPressDown();
        // SetSelectGun saves the choice, CHANGE_GUN makes GunManager swap the model now, and the
        // redraw turns change into the worn button.
        UserDataManager.SetSelectGun(CurGun.id);
        NotificationCenter.DefaultCenter().PostNotification("CHANGE_GUN", CurGun.id);
        SelectGun(_index);
    }

    /// <summary>
    /// Gets the gun that the win progress unlocked, through a rewarded video.
    /// </summary>
    private void OnGetGun()
    {
        UIUtils.Feedback_ButtonPressDown();
        // The id is read before the video starts, so the callback credits the gun that was shown
        // when the button was pressed.
        int id = CurGun.id;
        Statistics.ClickUnLockGun(id, true);
        ADDataManager.ShowRewardVideo((int result, string desc) =>
        {
            // Result 1 means the video was watched through; 2 and any other code each show their
            // own tip and change nothing.
            if (result == 1)
            {
                UserDataManager.SetOwnedGun(id);
                Statistics.UnLockGun(id, true);
                SelectGun(_index);
            }
            else
            {
                UIUtils.ShowAutoTip(result == 2 ? "需要完整看完哦!" : "播放准备中，请稍后再试!");
            }
        }, Statistics.Video_Point_Name.armory_unlock_gun);
    }

    /// <summary>
    /// Tries the locked trial gun in the next battle, through a rewarded video, as the try popup
    /// does, and goes back to the main interface.
    /// </summary>
    private void OnTryGun()
    {
        UIUtils.Feedback_ButtonPressDown();
        int id = CurGun.id;
        ADDataManager.ShowRewardVideo((int result, string desc) =>
        {
            if (result == 1)
            {
                // Here the gun is equipped through CHANGE_GUN alone, with no SetSelectGun.
                // GunManager's level_over_gun handler, when that is posted, returns to the saved
                // gun.
                SingleBase<OnlineParamManager>.Instance().TryGunFinish();
                NotificationCenter.DefaultCenter().PostNotification("CHANGE_GUN", id);
                OnHome();
            }
            else
            {
                UIUtils.ShowAutoTip(result == 2 ? "需要完整看完哦!" : "播放准备中，请稍后再试!");
            }
        }, Statistics.Video_Point_Name.armory_try_gun);
    }
    #endregion

    #region pendants
    private void SelectPendant(int index)
    {
        Com.m_gun_guazhui_list.RemoveChildrenToPool();
        // With no pendants, every action button is hidden and _pendantIndex keeps its old value.
        if (_pendants.Count == 0)
        {
            Com.m_btn_get_vido_guazhui.visible = false;
            Com.m_btn_get_medal_guazhui.visible = false;
            Com.m_btn_use_gauzhui.visible = false;
            Com.m_btn_guzhui_syz.visible = false;
            return;
        }
        // A -1 from a failed FindIndex selects the first pendant.
        _pendantIndex = Mathf.Clamp(index, 0, _pendants.Count - 1);
        PendantInfoPO info = _pendants[_pendantIndex];
        UserDataManager user = UserDataManager.Instance();
        bool pendantHot = false;
        foreach (PendantInfoPO po in _pendants)
        {
            UI_Com_guazhui item = (UI_Com_guazhui)Com.m_gun_guazhui_list.AddItemFromPool(UI_Com_guazhui.URL);
            item.m_guazhui.url = UIPackage.GetItemURL("AllGlobal", po.icon_skin);
            item.m_select.visible = po == info;
            // The lock shows on every pendant not owned, and the tab's hot mark shows if any
            // pendant is ready to claim.
            item.m_lock.visible = !user.HavePendantOwned(po.id);
            pendantHot |= user.HavePendantUnclaimed(po.id);
        }
        Com.m_gun_guazhui_list.selectedIndex = _pendantIndex;

        Com.m_name_guazhui.m_name.text = info.name;
        Com.m_guazhui_bigicon.url = UIPackage.GetItemURL("AllGlobal", info.icon_skin);
        // These flags come from separate checks. The description shows for a locked pendant, the
        // get buttons for an unclaimed one, and the use or worn button for an owned one.
        bool locked = user.IsLockPendant(info.id);
        bool unclaimed = user.HavePendantUnclaimed(info.id);
        bool owned = user.HavePendantOwned(info.id);
        bool haveMedal = UserDataManager.GetCurrency(CurrencyType.medal) > 0;
        Com.m_unlock_guazhui_desc_bg.visible = locked;
        Com.m_unlockgz_desc.visible = locked;
        Com.m_unlockgz_desc.text = info.unlockDesc;
        Com.m_btn_get_vido_guazhui.visible = unclaimed && !haveMedal;
        Com.m_btn_get_medal_guazhui.visible = unclaimed && haveMedal;
        Com.m_btn_use_gauzhui.visible = owned && user.GetUsePendantId() != info.id;
        Com.m_btn_guzhui_syz.visible = owned && user.GetUsePendantId() == info.id;
        Com.m_btn_decorate.m_hot.visible = pendantHot;
    }

    /// <summary>
    /// Gets and wears the unlocked pendant through a rewarded video, as the pendant popup does.
    /// </summary>
    private void OnGetPendant()
    {
        UIUtils.Feedback_ButtonPressDown();
        // The pendant is fixed before the video starts, so the callback acts on the one shown at
        // the press.
        PendantInfoPO info = _pendants[_pendantIndex];
        ADDataManager.ShowRewardVideo((int result, string desc) =>
        {
            if (result == 1)
            {
                UserDataManager.Instance().OwnedPendant(info.id);
                // Once owned, the pendant is worn at once. The tab is then redrawn, and
                // REFRESH_RED_HOT lets other views update their hot marks.
                PendantUtils.DressOnPass(info, true);
                SelectPendant(_pendantIndex);
                NotificationCenter.DefaultCenter().PostNotification("REFRESH_RED_HOT");
            }
            else
            {
                UIUtils.ShowAutoTip(result == 2 ? "领取需要完整看完哦!" : "播放准备中，请稍后再试!");
            }
        }, Statistics.Video_Point_Name.armory_unlock_peandant);
    }

    private void OnUsePendant()
    {
        UIUtils.Feedback_ButtonPressDown();
        PendantUtils.DressOnPass(_pendants[_pendantIndex], true);
        SelectPendant(_pendantIndex);
    }
    #endregion

    /// <summary>
    /// Shared by the home button, the try flow and PressBLogic.
    /// </summary>
    private void OnHome()
    {
        UIUtils.Feedback_ButtonPressDown();
        FUIManager.HideIF(FUIInterfaceId.Armoury);
        FUIManager.ShowIF(FUIInterfaceId.Main);
    }

    protected override void PressBLogic()
    {
        OnHome();
    }

    public static FUIWindowBase CreateWindow()
    {
        // The package is added before CreateInstance, which builds the window from it.
        UIPackage.AddPackage("UI/QiangXieKu");
        UI_ArmouryMainUI fui = UI_ArmouryMainUI.CreateInstance();
        GRoot.inst.AddChild(fui);
        FUIWindow_ArmouryMainUIVO win = new FUIWindow_ArmouryMainUIVO();
        win.SetWindow(fui);
        return win;
    }

    public override void SetWindow(GComponent window)
    {
        base.SetWindow(window);
        _fui = (UI_ArmouryMainUI)window;
    }
}
