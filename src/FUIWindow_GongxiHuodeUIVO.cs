/*
 * Shows the popup for a red packet reward that has been received. ReStart reads the amount and
 * optional flags from an ArrayList param, fills in the amount and RMB estimate texts, and arms a
 * close button whose delay comes from online params. Both buttons route to CloseThis, which posts
 * a notification so total-money displays refresh, then either opens the wallet once or runs the
 * caller's close callback. RefreshOLParam runs on each ReStart and on every REFRESH_OL_PARAM
 * notification, so the claim button follows the AD guide switch.
 */
using FairyGUI;

public class FUIWindow_GongxiHuodeUIVO : FUIWindowBase
{
	private float _money;

	private System.Action closeCallBack;

	/// <summary>
	/// Static, so every instance shares it; once CloseThis sets it to 1, nothing here resets it,
	/// and the wallet auto-opens at most once while the class stays loaded.
	/// </summary>
	private static int autoOpenWalletUI;

	protected global::HongBao.UI_GongxiHuodeUI _fui;

	public override void InitOnAwake()
	{
		_fui.m_com.m_Btn_guanbi.onClick.Add(CloseThis);
		_fui.m_com.m_Btn_lingqu.onClick.Add(CloseThis);
		NotificationCenter.DefaultCenter().AddObserver(this, RefreshOLParam, "REFRESH_OL_PARAM");
	}

	public override void ReStart()
	{
		System.Collections.ArrayList arrayList = (System.Collections.ArrayList)param;
		_money = (float)arrayList[1];
		_fui.m_com.c_type.SetSelectedIndex(0);
		// Index 3 is optional and switches the controller to page 1 only when it is present and
		// true; a two-item list such as [type, 12.5f] keeps page 0.
		if (arrayList.Count >= 4 && (bool)arrayList[3])
		{
			_fui.m_com.c_type.SetSelectedIndex(1);
		}
		_fui.m_com.m_Text_sl.text = "x" + SingleBase<RedPackManager>.Instance().CoverCard(_money);
		_fui.m_com.m_Text_sl2.text = SingleBase<RedPackManager>.Instance().CoverAboutRMB() + "元";
		ADDataManager.RED_PACKAGE_SHOW_NATIVE_COUNT++;
		ADDataManager.RED_PACKAGE_SHOW_INSTER_COUNT++;
		RefreshOLParam();
		_fui.m_com.m_Btn_guanbi.visible = true;
		UIUtils.SetButtonDelayTime(_fui.m_com.m_Btn_guanbi, SingleBase<OnlineParamManager>.Instance().Btn_RedCloseDelayTime());
		closeCallBack = null;
		// The callback at index 4 is optional; with fewer items it stays null and CloseThis skips
		// it.
		if (arrayList.Count >= 5)
		{
			closeCallBack = arrayList[4] as System.Action;
		}
	}

	private void CloseThis()
	{
		NotificationCenter.DefaultCenter().PostNotification("UI_SET_RAD_ALLMONEY");
		FUIPopupManager.Close(this);
		// The wallet branch and the callback exclude each other: when the wallet auto-opens,
		// closeCallBack is not invoked.
		if (SingleBase<RedPackManager>.Instance().IsAutoOpenTixian() && autoOpenWalletUI == 0)
		{
			autoOpenWalletUI = 1;
			FUIPopupManager.Show(FUIWindowId.MyWalletUI);
		}
		else if (closeCallBack != null)
		{
			closeCallBack();
		}
	}

	private void RefreshOLParam(Notification notif = null)
	{
		_fui.m_com.m_Btn_lingqu.visible = false;
		if (SingleBase<OnlineParamManager>.Instance().IsADGuideSwitch())
		{
			_fui.m_com.m_Btn_lingqu.visible = true;
		}
	}

	public static FUIWindowBase CreateWindow()
	{
		FairyGUI.UIPackage.AddPackage("UI/HongBao");
		global::HongBao.UI_GongxiHuodeUI uI_GongxiHuodeUI = global::HongBao.UI_GongxiHuodeUI.CreateInstance();
		GRoot.inst.AddChild(uI_GongxiHuodeUI);
		FUIWindow_GongxiHuodeUIVO fUIWindow_GongxiHuodeUIVO = new FUIWindow_GongxiHuodeUIVO();
		fUIWindow_GongxiHuodeUIVO.SetWindow(uI_GongxiHuodeUI);
		return fUIWindow_GongxiHuodeUIVO;
	}

	public override void SetWindow(GComponent window)
	{
		base.SetWindow(window);
		_fui = (global::HongBao.UI_GongxiHuodeUI)window;
	}
}
