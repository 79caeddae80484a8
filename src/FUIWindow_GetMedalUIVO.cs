/*
 * Opens the UI_GetMedalUI component from the ZhuJieMian package. CreateWindow adds the package,
 * creates the component, attaches it to GRoot and hands it to SetWindow, which keeps it as the
 * typed _fui that InitOnAwake uses to hook the close button.
 */
using UnityEngine;
using FairyGUI;
using DG.Tweening;

public class FUIWindow_GetMedalUIVO : FUIWindowBase
{
	///<summary>
	///创建并显示窗口
	///</summary>
	public static FUIWindowBase CreateWindow()
	{
		
		
		FairyGUI.UIPackage.AddPackage("UI/ZhuJieMian");
		ZhuJieMian.UI_GetMedalUI _window = ZhuJieMian.UI_GetMedalUI.CreateInstance();
		FairyGUI.GRoot.inst.AddChild(_window);
		
		FUIWindow_GetMedalUIVO winVO = new FUIWindow_GetMedalUIVO();
		winVO.SetWindow (_window);
		return winVO;
	}
	
	protected  ZhuJieMian.UI_GetMedalUI _fui = null;//自动生成的代码

	public override void InitOnAwake()
	{
		_fui.m_ns.m_btn_close.onClick.Add(OnClose);
	}

	/// <summary>
	/// The medal's rewards are taken through GetRewardUI, which MedalRewardManager opens.
	/// </summary>
	private void OnClose()
	{
		// The window is closed before GetReward is called, so the reward step starts after this
		// window has gone back to FUIPopupManager.
		FUIPopupManager.Close(this);
		MedalRewardManager.Instance().GetReward();
	}
	
	
	
	public override void SetWindow(FairyGUI.GComponent window)
	{
		base.SetWindow (window);
		
		
		_fui = (ZhuJieMian.UI_GetMedalUI)window;//自动生成的代码
		
		
	}
}
