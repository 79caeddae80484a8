/*
 * Shows the red packet popup for a game event. ReStart takes the packet kind and a success
 * callback from an ArrayList, picks the title image, and decides whether opening needs a rewarded
 * video. Either open button calls OpenRadPacket. For new-player packets or in test mode it goes
 * straight to GetRedPacket; otherwise it goes there only after a video reports success. On success
 * GetRedPacket closes this window, shows the GongxiHuode window with the amount, then runs the
 * success callback. RefreshOLParam shows or hides the ad-related close controls from online
 * params.
 */
using FairyGUI;

public class FUIWindow_GuoguanhongbaoUIVO : FUIWindowBase
{
	public RedPackManager.GameRedPacket _type;

	private float _money;

	private int _redPacketId;

	/// <summary>
	/// Set in ReStart when online params enable it; RefreshOLParam needs it before it shows the
	/// interstitial close button.
	/// </summary>
	private bool isShowInsertAd;

	private System.Action openSuccess;

	protected global::HongBao.UI_GuoguanhongbaoUI _fui;

	public override void InitOnAwake()
	{
		_fui.m_com.m_btn_close.onClick.Add(CloseThis);
		_fui.m_btn_close_banner.onClick.Add(CloseThis);
		_fui.m_com.m_btn_close_chaping.onClick.Add(CloseThis);
		_fui.m_com.m_btn_open.onClick.Add(OpenRadPacket);
		_fui.m_com.m_btn_open_1.onClick.Add(OpenRadPacket);
		NotificationCenter.DefaultCenter().AddObserver(this, RefreshOLParam, "REFRESH_OL_PARAM");
	}

	private void CloseThis()
	{
		FUIPopupManager.Close(this);
		// Level packets chain an automatic video after closing, and this also happens when
		// GetRedPacket closes the window after a successful open.
		if (_type == RedPackManager.GameRedPacket.level)
		{
			ADDataManager.AutoPlayVideo();
		}
	}

	public override void ReStart()
	{
		System.Collections.ArrayList arrayList = (System.Collections.ArrayList)param;
		// Index 0 must be a GameRedPacket and index 1 a System.Action or null; the casts throw for
		// any other type.
		RedPackManager.GameRedPacket gameRedPacket = (RedPackManager.GameRedPacket)arrayList[0];
		openSuccess = (System.Action)arrayList[1];
		_type = gameRedPacket;
		// Kinds without a case leave whatever title the loader already had.
		switch (_type)
		{
		case RedPackManager.GameRedPacket.achievement:
			_fui.m_com.m_title.url = FairyGUI.UIPackage.GetItemURL("红包", "img_gbhongbao_title_2");
			break;
		case RedPackManager.GameRedPacket.bubble:
			_fui.m_com.m_title.url = FairyGUI.UIPackage.GetItemURL("红包", "img_gbhongbao_title_3");
			break;
		case RedPackManager.GameRedPacket.kill:
			_fui.m_com.m_title.url = FairyGUI.UIPackage.GetItemURL("红包", "img_gbhongbao_title_5");
			break;
		case RedPackManager.GameRedPacket.level:
			_fui.m_com.m_title.url = FairyGUI.UIPackage.GetItemURL("红包", "img_gbhongbao_title_1");
			break;
		case RedPackManager.GameRedPacket.newPeople:
			_fui.m_com.m_title.url = FairyGUI.UIPackage.GetItemURL("红包", "img_gbhongbao_title_6");
			break;
		case RedPackManager.GameRedPacket.sign:
			_fui.m_com.m_title.url = FairyGUI.UIPackage.GetItemURL("红包", "img_gbhongbao_title_4");
			break;
		}
		_fui.m_com.c_type.SetSelectedIndex(0);
		// Page 1 is chosen in exactly the cases where OpenRadPacket skips the rewarded video, so
		// the two conditions must stay identical.
		if (_type == RedPackManager.GameRedPacket.newPeople || SingleBase<OnlineParamManager>.Instance().IsHuaweiTestMode())
		{
			_fui.m_com.c_type.SetSelectedIndex(1);
		}
		Statistics.PopupRedPacket(_type);
		if (SingleBase<OnlineParamManager>.Instance().IsOpenWindowShowInsert())
		{
			isShowInsertAd = true;
			UnityEngine.Debug.Log("ADState:插屏 按钮显示");
		}
		// New-player packets get no close button and do not add to the ad show counters; every
		// other kind gets a close button that becomes usable after the online-configured delay.
		if (_type != RedPackManager.GameRedPacket.newPeople)
		{
			ADDataManager.RED_PACKAGE_SHOW_INSTER_COUNT++;
			ADDataManager.RED_PACKAGE_SHOW_NATIVE_COUNT++;
			UIUtils.SetButtonDelayTime(_fui.m_com.m_btn_close, SingleBase<OnlineParamManager>.Instance().Btn_RedCloseDelayTime());
		}
		else
		{
			_fui.m_com.m_btn_close.visible = false;
		}
		RefreshOLParam();
	}

	private void RefreshOLParam(Notification notif = null)
	{
		// Both ad-related controls start hidden, so a later notification that turns the AD guide
		// switch off hides them again.
		_fui.m_com.m_btn_close_chaping.visible = false;
		_fui.m_btn_close_banner.m_icon.visible = false;
		if (_type != RedPackManager.GameRedPacket.newPeople)
		{
			if (SingleBase<OnlineParamManager>.Instance().IsADGuideSwitch())
			{
				_fui.m_btn_close_banner.m_icon.visible = true;
				// The interstitial close button needs both the guide switch and the insert-ad flag
				// set in ReStart.
				if (isShowInsertAd)
				{
					_fui.m_com.m_btn_close_chaping.visible = true;
				}
			}
		}
	}

	private void ShowDetails(float money)
	{
		// GongxiHuode reads index 1 as a float, so money must stay boxed as float; with only two
		// items, that window's optional page flag and close callback stay unset.
		System.Collections.ArrayList arrayList = new System.Collections.ArrayList();
		arrayList.Add(_type);
		arrayList.Add(money);
		FUIPopupManager.Show(FUIWindowId.GongxiHuodeUI, arrayList);
	}

	private void OpenRadPacket()
	{
		UIUtils.Feedback_ButtonPressDown();
		if (_type == RedPackManager.GameRedPacket.newPeople || SingleBase<OnlineParamManager>.Instance().IsHuaweiTestMode())
		{
			GetRedPacket();
		}
		else
		{
			// In the video callback, type 1 means success; any other value shows desc and leaves
			// the window open for another try.
			ADDataManager.ShowRewardVideo(delegate(int type, string desc)
			{
				if (type == 1)
				{
					GetRedPacket();
				}
				else
				{
					UIUtils.ShowAutoTip(desc);
				}
			}, Statistics.CoverRedPacketType(_type));
		}
	}

	private void GetRedPacket()
	{
		UIUtils.ShowWait();
		Statistics.ClickOpenRedPacket(_type);
		// Only two server packet kinds are sent: newPeople for new-player packets and level for
		// every other kind, including achievement, bubble, kill and sign.
		sendtype = _type == RedPackManager.GameRedPacket.newPeople ? TeldanexRedPacketManager.RedPacketType.newPeople : TeldanexRedPacketManager.RedPacketType.level;
		// The count argument is always 1, and stage keeps its initial value of 1 because nothing
		// here changes it.
		TeldanexRedPacketManager.Instance.OpenRedPacket(sendtype, 1, stage, delegate(int type, string desc, TeldanexRedPacketManager.RedOpenRespose respose)
		{
			UIUtils.HideWait();
			if (type == 1)
			{
				SingleBase<RedPackManager>.Instance().UpdateMoney();
				// redamount is parsed as an integer and stored in the float field; a string
				// int.Parse cannot read throws here.
				_money = int.Parse(respose.redamount);
				_redPacketId = respose.redpacketid;
				NotificationCenter.DefaultCenter().PostNotification("UI_SET_RAD_ALLMONEY");
				// The window closes before the reward popup is shown, and the success callback
				// runs last, after both.
				CloseThis();
				Statistics.OpenRedPacketSucceed(_type);
				ShowDetails(_money);
				if (openSuccess != null)
				{
					openSuccess();
				}
			}
			else
			{
				UIUtils.ShowAutoTip(desc);
				// A failed new-player packet closes the window; other kinds stay open so the
				// player can retry.
				if (_type == RedPackManager.GameRedPacket.newPeople)
				{
					CloseThis();
				}
			}
		});
	}

	/// <summary>
	/// InitOnAwake reads _fui, which only SetWindow assigns, so the view has to be created and
	/// passed to SetWindow before any handler is wired.
	/// </summary>
	public static FUIWindowBase CreateWindow()
	{
		FairyGUI.UIPackage.AddPackage("UI/HongBao");
		global::HongBao.UI_GuoguanhongbaoUI uI_GuoguanhongbaoUI = global::HongBao.UI_GuoguanhongbaoUI.CreateInstance();
		GRoot.inst.AddChild(uI_GuoguanhongbaoUI);
		FUIWindow_GuoguanhongbaoUIVO fUIWindow_GuoguanhongbaoUIVO = new FUIWindow_GuoguanhongbaoUIVO();
		fUIWindow_GuoguanhongbaoUIVO.SetWindow(uI_GuoguanhongbaoUI);
		return fUIWindow_GuoguanhongbaoUIVO;
	}

	public override void SetWindow(GComponent window)
	{
		base.SetWindow(window);
		_fui = (global::HongBao.UI_GuoguanhongbaoUI)window;
	}

	private TeldanexRedPacketManager.RedPacketType sendtype = TeldanexRedPacketManager.RedPacketType.level;

	private int stage = 1;
}
