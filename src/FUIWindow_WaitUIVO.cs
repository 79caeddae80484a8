/*
 * Creates the UI_WaitUI component from the AllGlobal package, adds it to GRoot and wraps it,
 * storing the typed reference in _fui via SetWindow.
 */
using UnityEngine;
using FairyGUI;
using DG.Tweening;

public class FUIWindow_WaitUIVO : FUIWindowBase
{
	///<summary>
	///创建并显示窗口
	///</summary>
	public static FUIWindowBase CreateWindow()
	{
		
		
		FairyGUI.UIPackage.AddPackage("UI/AllGlobal");
		AllGlobal.UI_WaitUI _window = AllGlobal.UI_WaitUI.CreateInstance();
		FairyGUI.GRoot.inst.AddChild(_window);
		
		FUIWindow_WaitUIVO winVO = new FUIWindow_WaitUIVO();
		winVO.SetWindow (_window);
		return winVO;
	}
	
	protected  AllGlobal.UI_WaitUI _fui = null;//自动生成的代码
	
	
	
	public override void SetWindow(FairyGUI.GComponent window)
	{
		base.SetWindow (window);
		
		
		// The cast throws InvalidCastException if SetWindow receives another component type.
		_fui = (AllGlobal.UI_WaitUI)window;//自动生成的代码
		
		
	}
}
