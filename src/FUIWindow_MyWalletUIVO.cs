/*
 * Runs the wallet popup, which lists withdrawal options, tracks the selected one, shows the user's
 * balance, name and avatar, and submits withdrawals. ReStart stores an optional close action,
 * rebuilds the option list and refreshes user data. NOTIF_REFRESH_USER notifications rerun that
 * user refresh, and a successful withdrawal posts this same notification. Selection lives in
 * _selectItem plus the static defSelectIndex, which carries the chosen option index over to later
 * openings. Withdrawing needs a selected option and the agreement toggle on, and a successful
 * account bind fetches the option list again.
 */
using FairyGUI;

public class FUIWindow_MyWalletUIVO : FUIWindowBase
{
	private System.Action _closeAction;

	private global::HongBao.UI_Btn_mine_list _selectItem;

	/// <summary>
	/// Starts true, so the agreement counts as accepted until the player toggles it off.
	/// </summary>
	private bool isReadAgreement = true;

	/// <summary>
	/// Mirrors the rows added to m_list so that a click can select one row and unselect the rest.
	/// </summary>
	private System.Collections.Generic.List<global::HongBao.UI_Btn_mine_list> list = new System.Collections.Generic.List<global::HongBao.UI_Btn_mine_list>();

	private string url = "";

	/// <summary>
	/// Static and shared by all instances; -1 means the rebuilt list gets no default selection from
	/// it.
	/// </summary>
	private static int defSelectIndex;

	protected global::HongBao.UI_MyWalletUI _fui;

	public override void InitOnAwake()
	{
		NotificationCenter.DefaultCenter().AddObserver(this, NotifRefreshUser, TeldanexRedPacketManager.NOTIF_REFRESH_USER);
		_fui.m_com.m_Btn_guanbi.onClick.Add(delegate
		{
			SingleBase<TutorialManager>.Instance().First_Hongbao_End();
			FUIPopupManager.Close(this);
			if (_closeAction != null)
			{
				_closeAction();
			}
		});
		_fui.m_com.m_list.onClickItem.Add(delegate(EventContext context)
		{
			list.ForEach(delegate(global::HongBao.UI_Btn_mine_list item)
			{
				// Rows are matched by Po.id, so if ids are unique, only the clicked option ends up
				// selected.
				if (item.Po.id == ((global::HongBao.UI_Btn_mine_list)context.data).Po.id)
				{
					item.Select();
					SetSelect(item);
				}
				else
				{
					item.UnSelect();
				}
			});
		});
		_fui.m_com.m_btn_txjl.onClick.Add(delegate
		{
			FUIPopupManager.Show(FUIWindowId.MyRecordUI);
		});
		_fui.m_com.m_btn_bindwechat.onClick.Add(delegate
		{
			// The test on the manager itself is Unity's object test, which is false when it is missing or
			// destroyed.
			if (TeldanexRedPacketManager.Instance && TeldanexRedPacketManager.Instance.User != null)
			{
				UIUtils.ShowWait();
				Statistics.ClickBindingWechat();
				TeldanexRedPacketManager.Instance.WechatAuth(delegate(int type, string desc, BXUserInfo userInf)
				{
					UIUtils.HideWait();
					if (type == 1)
					{
						UIUtils.ShowAutoTip("绑定成功");
						// After binding, the withdrawal options are fetched again, and the list is
						// rebuilt once they arrive.
						TeldanexRedPacketManager.Instance.AutoWithdaweGetList(delegate
						{
							RefreshList();
						});
						Statistics.BindingWechatSucceed();
					}
					else
					{
						UIUtils.ShowAutoTip(desc);
					}
				});
			}
			else
			{
				UIUtils.ShowAutoTip("请认检查网络或重启游戏！");
			}
		});
		_fui.m_com.m_btn_agree.onClick.Add(delegate
		{
			// The flag and its checkmark flip together, so the icon always shows the current
			// state.
			isReadAgreement = !isReadAgreement;
			_fui.m_com.m_btn_agree.m_icon.visible = isReadAgreement;
		});
		_fui.m_com.m_btn_agreement.onClick.Add(delegate
		{
			TeldanexRedPacketManager.Instance.OpenJxAgreement("https://redpack.example/privacy/agreement.html");
		});
		_fui.m_com.m_Btn_lingqu.onClick.Add(OnDrawDeposits);
		_fui.m_com.m_teach_touch.visible = false;
	}

	private void RefreshList()
	{
		// Clearing the selection first means that if no row matches below, withdrawing reports
		// that nothing is selected.
		_selectItem = null;
		_fui.m_com.m_list.RemoveChildren();
		list.Clear();
		if (TeldanexRedPacketManager.Instance && TeldanexRedPacketManager.Instance.WithdrawListData != null)
		{
			for (int i = 0; i < TeldanexRedPacketManager.Instance.WithdrawListData.Length; i++)
			{
				// On one channel in test mode, options whose money divided by 10000 is under 100
				// are skipped: money "500000" gives 50 and is hidden, while "1000000" gives 100
				// and is listed.
				if (BXSDKTools.GetDicString(BXGameConfigManager.Config.param, "TELDANEX_CHANNEL").Equals("oppo") && SingleBase<OnlineParamManager>.Instance().IsMelbeTroTestMode() && int.Parse(TeldanexRedPacketManager.Instance.WithdrawListData[i].money) / 10000f < 100.0)
				{
					continue;
				}
				global::HongBao.UI_Btn_mine_list uI_Btn_mine_list = (global::HongBao.UI_Btn_mine_list)_fui.m_com.m_list.AddItemFromPool();
				uI_Btn_mine_list.SetItem(TeldanexRedPacketManager.Instance.WithdrawListData[i], i);
				list.Add(uI_Btn_mine_list);
				// A row is selected when its source index i equals defSelectIndex, or when it has
				// tagtype 1 while the tutorial step is active; if several rows match, the last one
				// becomes _selectItem.
				if (defSelectIndex == i || (uI_Btn_mine_list.Po.tagtype == 1 && SingleBase<TutorialManager>.Instance().HongBaoStep3))
				{
					uI_Btn_mine_list.Select();
					SetSelect(uI_Btn_mine_list);
				}
			}
		}
	}

	private void SetSelect(global::HongBao.UI_Btn_mine_list item)
	{
		_selectItem = item;
		if (item == null)
		{
			defSelectIndex = -1;
		}
		else
		{
			defSelectIndex = item.index;
		}
	}

	public override void ReStart()
	{
		if (param != null)
		{
			// A null param keeps the previous close action instead of clearing it.
			_closeAction = (System.Action)param;
		}
		// The avatar loader is emptied here, but NotifRefreshUser loads an image again only when
		// the head image URL differs from the cached url.
		_fui.m_com.m_touxiang.m_head.m_loader.url = "";
		_fui.m_com.m_list.RemoveChildren();
		RefreshList();
		NotifRefreshUser();
		// The tips animation plays only when the manager reports that a withdrawal is possible.
		if (SingleBase<RedPackManager>.Instance().CanTixian())
		{
			_fui.m_com.t_Tips.Play();
		}
	}

	private void NotifRefreshUser(Notification notif = null)
	{
		// The bind button's text changes to the username only when one is present and non-empty;
		// otherwise it keeps its current text.
		if (TeldanexRedPacketManager.Instance && TeldanexRedPacketManager.Instance.User != null && TeldanexRedPacketManager.Instance.User.username != null && !TeldanexRedPacketManager.Instance.User.username.Equals(""))
		{
			_fui.m_com.m_btn_bindwechat.m_btn_bindwechat.text = TeldanexRedPacketManager.Instance.User.username;
		}
		_fui.m_com.m_Text_hbj.text = SingleBase<RedPackManager>.Instance().GetUIAllMoney() + "红包卷";
		_fui.m_com.m_Text_qian.text = "约" + SingleBase<RedPackManager>.Instance().CoverAboutRMB() + "元";
		// Returns early when the manager or user is missing, when the head image URL is null or
		// empty, or when it equals the URL already loaded, so each distinct URL is requested only
		// once.
		if (!TeldanexRedPacketManager.Instance || TeldanexRedPacketManager.Instance.User == null || TeldanexRedPacketManager.Instance.User.headimgurl == null || TeldanexRedPacketManager.Instance.User.headimgurl.Equals("") || !(this.url != TeldanexRedPacketManager.Instance.User.headimgurl))
		{
			return;
		}
		this.url = TeldanexRedPacketManager.Instance.User.headimgurl;
		SingleMonoBase<CoroutineManger>.GetInstance().StartCoroutine(LoadHeadImage(this.url));
	}

	private System.Collections.IEnumerator LoadHeadImage(string url)
	{
		using (UnityEngine.Networking.UnityWebRequest uwr = UnityEngine.Networking.UnityWebRequestTexture.GetTexture(url))
		{
			// On a network or HTTP error, the error is logged and the loader keeps its current
			// content.
			yield return uwr.SendWebRequest();
			if (uwr.isNetworkError || uwr.isHttpError)
			{
				UnityEngine.Debug.Log(uwr.error);
				yield break;
			}
			UnityEngine.Texture2D content = UnityEngine.Networking.DownloadHandlerTexture.GetContent(uwr);
			_fui.m_com.m_touxiang.m_head.m_loader.texture = new FairyGUI.NTexture(content);
			// Scale fill stretches the downloaded texture to the loader's size.
			_fui.m_com.m_touxiang.m_head.m_loader.fill = FairyGUI.FillType.Scale;
		}
	}

	private void OnDrawDeposits()
	{
		SingleBase<TutorialManager>.Instance().First_Hongbao_End();
		// Checks run in order: a selected option, then agreement acceptance, and only then the
		// withdrawal request.
		if (_selectItem == null)
		{
			UIUtils.ShowAutoTip("请选择一个进行提现！");
		}
		else if (!isReadAgreement)
		{
			UIUtils.ShowAutoTip("请认真阅读结算协议，并同意！");
		}
		else
		{
			Statistics.ClickTixianBtn(_selectItem.Po.money);
			UIUtils.ShowWait();
			TeldanexRedPacketManager.Instance.WithdrawMoney(_selectItem.Po.id, delegate(int type, string desc)
			{
				UIUtils.HideWait();
				UnityEngine.Debug.Log("WithdrawMoney:" + desc);
				UIUtils.ShowAutoTip(desc);
				if (type == 1)
				{
					// This notification reruns NotifRefreshUser, so the balance texts update after
					// a withdrawal.
					NotificationCenter.DefaultCenter().PostNotification(TeldanexRedPacketManager.NOTIF_REFRESH_USER);
					if (_selectItem != null)
					{
						Statistics.TixianSucceed(_selectItem.Po.money);
						// SubNum and RefreshUI update the selected row; if the row then reports
						// isLock, the selection is cleared and defSelectIndex becomes -1.
						_selectItem.SubNum();
						_selectItem.RefreshUI();
						if (_selectItem.isLock)
						{
							SetSelect(null);
						}
						SingleBase<RedPackManager>.Instance().FirstTiXian();
					}
				}
			});
		}
	}

	public static System.Collections.IEnumerator FirstOpenChannelComment()
	{
		// Waits one second, then opens the channel comment page and records the event with false.
		yield return new UnityEngine.WaitForSeconds(1f);
		BXSDK.OpenChannelComment();
		Statistics.OpenAppstoreComment(false);
	}

	public static FUIWindowBase CreateWindow()
	{
		FairyGUI.UIPackage.AddPackage("UI/HongBao");
		global::HongBao.UI_MyWalletUI uI_MyWalletUI = global::HongBao.UI_MyWalletUI.CreateInstance();
		GRoot.inst.AddChild(uI_MyWalletUI);
		FUIWindow_MyWalletUIVO fUIWindow_MyWalletUIVO = new FUIWindow_MyWalletUIVO();
		fUIWindow_MyWalletUIVO.SetWindow(uI_MyWalletUI);
		return fUIWindow_MyWalletUIVO;
	}

	public override void SetWindow(GComponent window)
	{
		base.SetWindow(window);
		_fui = (global::HongBao.UI_MyWalletUI)window;
	}
}
