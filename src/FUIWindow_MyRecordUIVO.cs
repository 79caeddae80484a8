/*
 * Shows a withdrawal history popup that asks TeldanexRedPacketManager for the record list once, at
 * awake. In the callback it adds one pooled list row per record, showing amount, status and time.
 */
using FairyGUI;

public class FUIWindow_MyRecordUIVO : FUIWindowBase
{
	protected global::HongBao.UI_MyRecordUI _fui;

	public override void InitOnAwake()
	{
		_fui.m_com.m_Btn_guanbi.onClick.Add(delegate
		{
			FUIPopupManager.Close(this);
		});
		// The list is filled only here; ReStart is empty, so reopening the popup does not fetch
		// the records again.
		_fui.m_com.m_list.RemoveChildren();
		TeldanexRedPacketManager.Instance.WithdrawRecordList(delegate
		{
			TeldanexRedPacketManager.Instance.WthdrawRecord.ForEach(delegate(TeldanexRedPacketManager.WithdrawRecordDataRespose data)
			{
				global::HongBao.UI_Com_mine_list uI_Com_mine_list = (global::HongBao.UI_Com_mine_list)_fui.m_com.m_list.AddItemFromPool();
				// amount is a numeric string; a value float.Parse cannot read throws inside the
				// callback, and the rows after it are not added.
				float num = float.Parse(data.amount);
				uI_Com_mine_list.m_Text_qian.text = SingleBase<RedPackManager>.Instance().CoverMoney(num) + "元";
				// Only an exact "SUCCESS" status counts as success; any other value, including one
				// in a different case, shows the failure text.
				if (data.order_status.Equals("SUCCESS"))
				{
					uI_Com_mine_list.m_Text_dz.text = "提现成功";
				}
				else
				{
					uI_Com_mine_list.m_Text_dz.text = "提现失败";
				}
				// createtime holds milliseconds and is converted to a DateTime before it is
				// formatted.
				uI_Com_mine_list.m_Text_time.text = TeldanexRedPacketManager.MillisecondsToDateTime(data.createtime).ToString();
			});
		});
	}

	public override void ReStart()
	{
	}

	public static FUIWindowBase CreateWindow()
	{
		FairyGUI.UIPackage.AddPackage("UI/HongBao");
		global::HongBao.UI_MyRecordUI uI_MyRecordUI = global::HongBao.UI_MyRecordUI.CreateInstance();
		GRoot.inst.AddChild(uI_MyRecordUI);
		FUIWindow_MyRecordUIVO fUIWindow_MyRecordUIVO = new FUIWindow_MyRecordUIVO();
		fUIWindow_MyRecordUIVO.SetWindow(uI_MyRecordUI);
		return fUIWindow_MyRecordUIVO;
	}

	public override void SetWindow(GComponent window)
	{
		base.SetWindow(window);
		_fui = (global::HongBao.UI_MyRecordUI)window;
	}
}
