using UnityEngine;
using FairyGUI;
using AllGlobal;

/// <summary>
/// 解锁挂件
/// </summary>
public class FUIWindow_UnLockPendantUIVO : FUIWindowBase
{
    protected UI_UnLockPendantUI _fui;

    public override void InitOnAwake()
    {
        _fui.m_Btn_UnLock.onClick.Set(Click_UnLock);
    }

    private void Click_UnLock()
    {
        //是否装备
        bool _isEquip = PlayerPrefs.GetInt("Pendant" + PendantUtils.CurPendantInfo().id, 0) == 1 ? true : false;

        // Nothing below runs if WeaponCreat returns false.
        if (!WeaponCreat())
        {
            return;
        }

        // The equipped flag for this pendant is reset to 0, then DressOnPass is called on it.
        UIUtils.HideWait(); 
        //解锁之后，挂件状态设为未装备，1表示解锁，装备状态通过PlayerPrefab存储：0未装备，1装备
        PlayerPrefs.SetInt("Pendant" + PendantUtils.CurPendantInfo().id, 0);
        //购买之后穿戴
        PendantUtils.DressOnPass(PendantUtils.CurPendantInfo(), false);
        //玩家信息改变刷新
        PlayerInfoUtils.PlayerInfoRefresh();
        CloseThisView();
    }

    public override void TouchDisable()
    {
        TouchManager.Instance.TouchDisable(this.GetType());
    }

    public override void TouchEnable()
    {
        TouchManager.Instance.TouchEnable(this.GetType());
    }

    public override void ReStart()
    {
        // Touch input is turned off for this window type as soon as it opens.
        TouchDisable();
    }

    public static FUIWindowBase CreateWindow()
    {
        UIPackage.AddPackage("UI/AllGlobal");
        UIPackage.AddPackage("UI/shieldui");
        // The ChengJiu package is loaded here as well, which the existing note links to the
        // duplicate controller name error.
        UIPackage.AddPackage("UI/ChengJiu"); //会导致parent is already has a controller named解决方法，
        UI_UnLockPendantUI window = UI_UnLockPendantUI.CreateInstance();
        GRoot.inst.AddChild(window);
        FUIWindow_UnLockPendantUIVO vo = new FUIWindow_UnLockPendantUIVO();
        vo.SetWindow(window);
        return vo;
    }

    public override void SetWindow(GComponent window)
    {
        base.SetWindow(window);
        this._fui = (UI_UnLockPendantUI)window;
    }
}
