/*
 * Shows a short text tip, taken from the window param, and disposes the window itself 1.5 seconds
 * after ReStart.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using FairyGUI;
using AllGlobal;

public class FUIWindow_AutoCloseTipUIVO : FUIWindowBase
{
    protected UI_AutoCloseTipUI _fui;

    public override void InitOnAwake()
    {
        // param has to be a string or null; anything else makes the cast throw
        // InvalidCastException.
        string param = (string)this.param;

        _fui.m_tips.visible = true;
        _fui.m_text.text = param;
    }

    public override void ReStart()
    {
        // The timer runs on the shared CoroutineManger, and DisposeWindow is called without going
        // through FUIPopupManager.
        SingleMonoBase<CoroutineManger>.GetInstance().StartCoroutine(DelayTime());
    }

    IEnumerator DelayTime()
    {
        yield return new WaitForSeconds(1.5f);
        DisposeWindow();
    }

    public static FUIWindowBase CreateWindow()
    {
        UIPackage.AddPackage("UI/AllGlobal");
        UI_AutoCloseTipUI window = UI_AutoCloseTipUI.CreateInstance();
        GRoot.inst.AddChild(window);
        FUIWindow_AutoCloseTipUIVO vo = new FUIWindow_AutoCloseTipUIVO();
        vo.SetWindow(window);
        return vo;
    }

    public override void SetWindow(GComponent window)
    {
        base.SetWindow(window);
        this._fui = (UI_AutoCloseTipUI)window;
    }
}
