/*
 * Shows the savings popup from the HongBao package. RefreshUI runs on each ReStart and after a
 * successful claim. It picks controller page 1 with yesterday's claimable amount when there is
 * one, or else page 0 with the bank total. ClickLingqu lets the player claim through
 * TeldanexRedPacketManager.GetBankATMData only on page 1.
 */
using FairyGUI;

public class FUIWindow_CunQianGuaiUIVO : FUIWindowBase 
{
    protected HongBao.UI_CunQianGuaiUI _fui;

	public override void InitOnAwake()
	{
        // Page 0 is the not-claimable state until ReStart calls RefreshUI.
        _fui.m_com.c_type.SetSelectedIndex(0);
        _fui.m_com.m_Btn_lingqu.onClick.Add(ClickLingqu);
        // Both claim buttons share ClickLingqu, which acts on the current page.
        _fui.m_com.m_Btn_getlingqu.onClick.Add(ClickLingqu);
        _fui.m_com.m_Btn_guanbi.onClick.Add(CloseThis);
	}

    private void RefreshUI()
    {
        int yesterday = RedPackManager.Instance().CanYesterdayBankMoney();
        if (yesterday > 0)
        {
            _fui.m_com.m_Text_money.text = "" + yesterday;
            _fui.m_com.c_type.SetSelectedIndex(1);
        }
        else
        {
            int total = RedPackManager.Instance().GetBankMoney();
            _fui.m_com.m_Text_money.text = "" + total;
            _fui.m_com.c_type.SetSelectedIndex(0);
        }
    }

    private void ClickLingqu()
    {
        if (_fui.m_com.c_type.selectedIndex == 0)
        {
            UIUtils.ShowAutoTip("明日即可领取!");
            return;
        }
        Statistics.ClickGetATMMoney();
        UIUtils.ShowWait();
        TeldanexRedPacketManager.Instance.GetBankATMData((type, desc) =>
        {
            UIUtils.HideWait();
            // Type 1 means the claim succeeded, and the amount and page are then recomputed.
            if (type == 1)
            {
                UIUtils.ShowAutoTip("领取成功");
                RefreshUI();
                Statistics.GetATMMoneySucceed();
            }
            else
            {
                // A null description shows an empty tip.
                UIUtils.ShowAutoTip(desc ?? "");
            }
        });
    }

	public override void ReStart()
	{
        RefreshUI();
	}

    private void CloseThis()
    {
        FUIPopupManager.Close(this);
    }

	public static FUIWindowBase CreateWindow()
	{
		UIPackage.AddPackage("UI/HongBao");
		var window =
			HongBao.UI_CunQianGuaiUI.CreateInstance();
		GRoot.inst.AddChild(window);
		var tempPanel = new FUIWindow_CunQianGuaiUIVO();
		tempPanel.SetWindow(window);
        
		return tempPanel;
	}

	public override void SetWindow(GComponent window)
	{
		base.SetWindow(window);
		_fui = (HongBao.UI_CunQianGuaiUI)window;
	}
}
