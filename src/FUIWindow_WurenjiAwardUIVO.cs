/*
 * Popup with one button that closes the window. When the online switch for the forced drone video
 * is on, the button also shows AutoVideoUI and plays a rewarded video whose result is ignored.
 */
using BXGame;
using DG.Tweening;
using FairyGUI;
using UnityEngine;
using ZhuJieMian;

public class FUIWindow_WurenjiAwardUIVO : FUIWindowBase
{
    protected UI_WurenjiAwardUI _fui;
    public override void InitOnAwake()
    {
        _fui.m_com.m_btn_tiyan.onClick.Add(TryUAV);
        
    }

    public override void ReStart()
    {
        
    }

    private void TryUAV()
    {
        // The popup closes first, so the video and AutoVideoUI appear with it already gone.
        FUIPopupManager.Close(this);
        if (OnlineParamManager.Instance().IsOpenForceGetUAVVideo())
        {
            FUIManager.ShowIF(FUIInterfaceId.AutoVideoUI,null);
            ADDataManager.ShowRewardVideo((int result, string desc) =>
            {
            }, Statistics.Video_Point_Name.autoGetUAVVideo, true);
        }
    }
    
    public static FUIWindowBase CreateWindow()
    {
        UIPackage.AddPackage("UI/ZhuJieMian");
        ZhuJieMian.UI_WurenjiAwardUI fui = ZhuJieMian.UI_WurenjiAwardUI.CreateInstance();
        GRoot.inst.AddChild(fui);
        FUIWindow_WurenjiAwardUIVO win = new FUIWindow_WurenjiAwardUIVO();
        win.SetWindow(fui);
        return win;
    }

    public override void SetWindow(GComponent window)
    {
        base.SetWindow(window);
        _fui = (ZhuJieMian.UI_WurenjiAwardUI)window;
    }
}
