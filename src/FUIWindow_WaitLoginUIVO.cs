/*
 * Shows the wait-for-login screen and closes it through FUIPopupManager one second after each
 * ReStart. The screen has no controls to wire, so InitOnAwake does nothing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using FairyGUI;
using AllGlobal;

public class FUIWindow_WaitLoginUIVO : FUIWindowBase
{
    protected UI_WaitLoginUI _fui;

    public override void InitOnAwake()
    {
    }

    public override void ReStart()
    {
        // The delay runs on the shared CoroutineManger, so a second ReStart within that second
        // starts a second close timer.
        SingleMonoBase<CoroutineManger>.GetInstance().StartCoroutine(DelayTime());
    }

    IEnumerator DelayTime()
    {
        yield return new WaitForSeconds(1);
        FUIPopupManager.Close(this, false);
    }

    public static FUIWindowBase CreateWindow()
    {
        UIPackage.AddPackage("UI/AllGlobal");
        UI_WaitLoginUI window = UI_WaitLoginUI.CreateInstance();
        GRoot.inst.AddChild(window);
        FUIWindow_WaitLoginUIVO vo = new FUIWindow_WaitLoginUIVO();
        vo.SetWindow(window);
        return vo;
    }

    public override void SetWindow(GComponent window)
    {
        base.SetWindow(window);
        this._fui = (UI_WaitLoginUI)window;
    }
}
