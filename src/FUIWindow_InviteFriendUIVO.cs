/*
 * Shows an invite-friend popup with a fixed invitation code and an empty link; both copy buttons
 * only show a fixed tip, and the back button closes it.
 */
using FairyGUI;

public class FUIWindow_InviteFriendUIVO : FUIWindowBase
{
	protected global::HongBao.UI_InviteFriendUI _fui;

	public override void InitOnAwake()
	{
		_fui.m_com.m_btn_back.onClick.Add(delegate
		{
			FUIPopupManager.Close(this);
		});
		// Both texts are set once at awake; ReStart is empty, so they are not refreshed on later
		// opens.
		_fui.m_com.m_yaoqingma.text = "7867266BH6";
		_fui.m_com.m_yaoqinglianjie.text = "";
		_fui.m_com.m_btn_copyCode.onClick.Add(delegate
		{
			UIUtils.ShowAutoTip("功能未开放");
		});
		_fui.m_com.m_btn_copyUrl.onClick.Add(delegate
		{
			UIUtils.ShowAutoTip("功能未开放");
		});
	}

	public override void ReStart()
	{
	}

	public static FUIWindowBase CreateWindow()
	{
		FairyGUI.UIPackage.AddPackage("UI/HongBao");
		global::HongBao.UI_InviteFriendUI uI_InviteFriendUI = global::HongBao.UI_InviteFriendUI.CreateInstance();
		GRoot.inst.AddChild(uI_InviteFriendUI);
		FUIWindow_InviteFriendUIVO fUIWindow_InviteFriendUIVO = new FUIWindow_InviteFriendUIVO();
		fUIWindow_InviteFriendUIVO.SetWindow(uI_InviteFriendUI);
		return fUIWindow_InviteFriendUIVO;
	}

	public override void SetWindow(GComponent window)
	{
		base.SetWindow(window);
		_fui = (global::HongBao.UI_InviteFriendUI)window;
	}
}
