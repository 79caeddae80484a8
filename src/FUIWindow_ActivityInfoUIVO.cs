/*
 * Shows an activity info popup from the HongBao package; ReStart does nothing, and the action
 * passed as the window's param is read once in InitOnAwake and then run after the popup closes
 * when its content is clicked.
 */
using System;
using FairyGUI;

public class FUIWindow_ActivityInfoUIVO : FUIWindowBase 
{
    private System.Action callback = null;
    protected HongBao.UI_ActivityInfoUI _fui;
	public override void InitOnAwake()
	{
        callback = (System.Action)param;
        _fui.m_com.onClick.Add(() =>
       {
           FUIPopupManager.Close(this);
           callback();
       });
	}

	public override void ReStart()
	{
        
    }

	public static FUIWindowBase CreateWindow()
	{
		UIPackage.AddPackage("UI/HongBao");
		var window =
			HongBao.UI_ActivityInfoUI.CreateInstance();
		GRoot.inst.AddChild(window);
		var tempPanel = new FUIWindow_ActivityInfoUIVO();
		tempPanel.SetWindow(window);
        
		return tempPanel;
	}

	public override void SetWindow(GComponent window)
	{
		base.SetWindow(window);
		_fui = (HongBao.UI_ActivityInfoUI)window;
	}
}
