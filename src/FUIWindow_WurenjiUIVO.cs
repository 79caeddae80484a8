/*
 * Popup whose single button runs the Action passed as param when the window is shown, then closes.
 */
using System;
using AllGlobal;
using BXGame;
using DG.Tweening;
using FairyGUI;
using UnityEngine;
using ZhuJieMian;

public class FUIWindow_WurenjiUIVO : FUIWindowBase
{
    protected UI_WurenjiUI _fui;
    private System.Action callback;
    public override void InitOnAwake()
    {
        _fui.m_com.m_btn_tiyan.onClick.Add(TryUAV);
    }

    public override void ReStart()
    {
        // param must be an Action; it is replaced on each show, and TryUAV calls it before
        // closing.
        callback = (Action) param;
    }

    private void TryUAV()
    {
        callback();
        FUIPopupManager.Close(this);
    }

    public static FUIWindowBase CreateWindow()
    {
        UIPackage.AddPackage("UI/ZhuJieMian");
        ZhuJieMian.UI_WurenjiUI fui = ZhuJieMian.UI_WurenjiUI.CreateInstance();
        GRoot.inst.AddChild(fui);
        FUIWindow_WurenjiUIVO win = new FUIWindow_WurenjiUIVO();
        win.SetWindow(fui);
        return win;
    }

    public override void SetWindow(GComponent window)
    {
        base.SetWindow(window);
        _fui = (ZhuJieMian.UI_WurenjiUI)window;
    }
}
