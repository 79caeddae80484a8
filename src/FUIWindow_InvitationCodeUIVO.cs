/*
 * Shows an invitation-code popup whose background closes it and whose enter button only shows a
 * fixed tip, without reading the input.
 */
using FairyGUI;

public class FUIWindow_InvitationCodeUIVO : FUIWindowBase
{
	protected global::HongBao.UI_InvitationCodeUI _fui;

	public override void InitOnAwake()
	{
		_fui.m_bg.onClick.Add(delegate
		{
			FUIPopupManager.Close(this);
		});
		// The input is cleared only here at awake; ReStart does nothing, so text typed earlier is
		// still there when the popup is reopened.
		_fui.m_com.m_input.text = "";
		_fui.m_com.m_btn_enter.onClick.Add(delegate
		{
			UIUtils.ShowAutoTip("功能未开放!");
		});
	}

	public override void ReStart()
	{
	}

	public static FUIWindowBase CreateWindow()
	{
		FairyGUI.UIPackage.AddPackage("UI/HongBao");
		global::HongBao.UI_InvitationCodeUI uI_InvitationCodeUI = global::HongBao.UI_InvitationCodeUI.CreateInstance();
		GRoot.inst.AddChild(uI_InvitationCodeUI);
		FUIWindow_InvitationCodeUIVO fUIWindow_InvitationCodeUIVO = new FUIWindow_InvitationCodeUIVO();
		fUIWindow_InvitationCodeUIVO.SetWindow(uI_InvitationCodeUI);
		return fUIWindow_InvitationCodeUIVO;
	}

	public override void SetWindow(GComponent window)
	{
		base.SetWindow(window);
		_fui = (global::HongBao.UI_InvitationCodeUI)window;
	}
}
