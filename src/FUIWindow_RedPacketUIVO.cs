/*
 * Builds the UI_RedPacketUI window from the HongBao package, adds it under GRoot, and stores it as
 * _fui through SetWindow, with no event wiring.
 */
using UnityEngine;
using FairyGUI;
using DG.Tweening;

public class FUIWindow_RedPacketUIVO : FUIWindowBase
{
	///<summary>
	///创建并显示窗口
	///</summary>
	public static FUIWindowBase CreateWindow()
	{
		
		
		FairyGUI.UIPackage.AddPackage("UI/HongBao");
		HongBao.UI_RedPacketUI _window = HongBao.UI_RedPacketUI.CreateInstance();
		FairyGUI.GRoot.inst.AddChild(_window);
		
		FUIWindow_RedPacketUIVO winVO = new FUIWindow_RedPacketUIVO();
		winVO.SetWindow (_window);
		return winVO;
	}
	
	protected  HongBao.UI_RedPacketUI _fui = null;//自动生成的代码
	
	
	
	public override void SetWindow(FairyGUI.GComponent window)
	{
		base.SetWindow (window);
		
		
		// The base class gets the component first, then the typed cast follows; a wrong component
		// type throws here.
		_fui = (HongBao.UI_RedPacketUI)window;//自动生成的代码
		
		
	}
}
