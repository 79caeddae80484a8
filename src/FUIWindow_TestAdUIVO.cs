/*
 * Shows and hides the groups of an ad test overlay in response to four notifications; a close
 * button also hides one of them. Each handler unboxes notif.Object into the exact type the poster
 * used, and the handlers change only visibility and position.
 */
using System.Collections;
using UnityEngine;
using FairyGUI;
using AllGlobal;

public class FUIWindow_TestAdUIVO : FUIWindowBase
{
    protected UI_TestAdUI _fui;

    public override void InitOnAwake()
    {
        NotificationCenter.DefaultCenter().AddObserver(this, ShowNative, "TEST_TYPE_NATIVE_AD");
        NotificationCenter.DefaultCenter().AddObserver(this, ShowBanner, "TEST_TYPE_BANNER_AD");
        NotificationCenter.DefaultCenter().AddObserver(this, ShowChaping, "TEST_TYPE_CHAPING_AD");
        NotificationCenter.DefaultCenter().AddObserver(this, ShowTeldanexCross, "TEST_TYPE_TELDANEX_CROSS_AD");

        // The close button only hides the group; it stays hidden until the next
        // TEST_TYPE_CHAPING_AD notification.
        _fui.m_btn_closeChaping.onClick.Add(()=> {
            _fui.m_chaping.visible = false;
        });
    }

    public override void ReStart()
    {
    }

    private void ShowNative(Notification notif)
    {
        // notif.Object has to be a boxed bool, or the cast throws.
        bool bActive = (bool)notif.Object;
        _fui.m_nativeAd.visible = bActive;
    }

    private void ShowBanner(Notification notif)
    {
        bool bActive = (bool)notif.Object;
        _fui.m_bannerAd.visible = bActive;
    }

    private void ShowTeldanexCross(Notification notif)
    {
        // The payload has to be an ArrayList of a bool and two boxed ints in that order; unboxing
        // a long or float throws. For example, [true, 100, 200] shows the group at (100, 200).
        ArrayList param = (ArrayList)notif.Object;
        bool bActive = (bool)param[0];
        int x = (int)param[1];
        int y = (int)param[2];

        _fui.m_pfucross.visible = bActive;
        _fui.m_pfucross.SetPosition(x, y, 0);
    }

    private void ShowChaping(Notification notif)
    {
        // This notification carries no payload and can only show the group.
        _fui.m_chaping.visible = true;
    }

    public static FUIWindowBase CreateWindow()
    {
        UIPackage.AddPackage("UI/AllGlobal");
        UI_TestAdUI window = UI_TestAdUI.CreateInstance();
        GRoot.inst.AddChild(window);
        FUIWindow_TestAdUIVO vo = new FUIWindow_TestAdUIVO();
        vo.SetWindow(window);
        return vo;
    }

    public override void SetWindow(GComponent window)
    {
        base.SetWindow(window);
        this._fui = (UI_TestAdUI)window;
    }
}
