/*
 * A sign-in popup window. CreateWindow loads the UI package, creates the view, adds it to the root
 * and binds it through SetWindow, which fills _fui before InitOnAwake wires the sign and close
 * buttons through it. ReStart picks one of three controller pages from the play-day count. Both
 * buttons close the window; sign also opens the achievement window, and close also reports the
 * tutorial step as finished.
 */
using FairyGUI;
using UnityEngine;

public class FUIWindow_meiriUIVO : FUIWindowBase
{
	protected ZhuJieMian.UI_meiriUI _fui;
	
	public override void InitOnAwake()
	{
		_fui.m_com.m_btn_sign.onClick.Add(this.SignThis);
		_fui.m_com.m_btn_close.onClick.Add(this.CloseThis);
	}

	public override void ReStart(){
		
		// Fewer than 3 play days selects page 0, exactly 3 selects page 1, and 4 or more selects
		// page 2; for example, day 5 gives page 2.
		if (SingleBase<EveryDayManager>.Instance().GetPlayGameDay()<3)
		{
			_fui.m_com.c_daytype.SetSelectedIndex(0);
		}
		else  if (SingleBase<EveryDayManager>.Instance().GetPlayGameDay()==3)
		{
			_fui.m_com.c_daytype.SetSelectedIndex(1);
		}
		else  
		{
			_fui.m_com.c_daytype.SetSelectedIndex(2);
		}
		Statistics.UAV_Sign_Open();
		
	}

	void SignThis()
	{
		FUIPopupManager.Show(FUIWindowId.AchievementUI);
		FUIPopupManager.Close(this);
		
		Statistics.UAV_Sign_Goto_Sign();

	}
	void CloseThis()
	{
		FUIPopupManager.Close(this);
		SingleBase<TutorialManager>.Instance().Drone_Sign_Finished();
		Statistics.UAV_Sign_Close();

	}

	public new static FUIWindowBase CreateWindow()
	{
		UIPackage.AddPackage("UI/ZhuJieMian");
		var UI = ZhuJieMian.UI_meiriUI.CreateInstance();
        GRoot.inst.AddChild(UI);
		FUIWindow_meiriUIVO uiUI_meiriUI=new FUIWindow_meiriUIVO();
		uiUI_meiriUI.SetWindow(UI);
		return uiUI_meiriUI;

	}

	/// <summary>
	/// The cast requires the component to be a ZhuJieMian.UI_meiriUI, as CreateWindow supplies.
	/// </summary>
	public override void SetWindow(GComponent window)
	{
		base.SetWindow(window);
		_fui=(ZhuJieMian.UI_meiriUI)window;
	}

}
