/*
 * Shows clock-in progress toward the cash reward from the HongBao package. Each ReStart hides the
 * content and asks TeldanexRedPacketManager for the current clock-in data. ShowClockInData then
 * fills the content from that reply and from the manager's User.clockin counts.
 */
using FairyGUI;

public class FUIWindow_ClockInTaskUIVO : FUIWindowBase 
{
    protected HongBao.UI_ClockInTaskUI _fui;
	public override void InitOnAwake()
	{
        
	}

	public override void ReStart()
	{
       // The content stays hidden until clock-in data arrives and ShowClockInData fills it in.
       _fui.m_com.visible = false;
       TeldanexRedPacketManager.Instance.GetCurClockInData(ShowClockInData);
	}

	public static FUIWindowBase CreateWindow()
	{
		UIPackage.AddPackage("UI/HongBao");
		var window =
			HongBao.UI_ClockInTaskUI.CreateInstance();
		GRoot.inst.AddChild(window);
		var tempPanel = new FUIWindow_ClockInTaskUIVO();
		tempPanel.SetWindow(window);
        
		return tempPanel;
	}

	public override void SetWindow(GComponent window)
	{
		base.SetWindow(window);
		_fui = (HongBao.UI_ClockInTaskUI)window;
	}

    private void ShowClockInData(TeldanexRedPacketManager.ClockInListRespose data)
    {
        // A null reply leaves the content hidden.
        if (data == null)
            return;

        _fui.m_com.visible = true;

        var dakacount = TeldanexRedPacketManager.Instance.User.clockin.dktodaynum;
        var totalrednum = data.rednum;
        var clockindays = TeldanexRedPacketManager.Instance.User.clockin.dkdays;
        // A streak of zero days is displayed as 1 day.
        if (clockindays == 0)
            clockindays = 1;



        // Today's count is capped at the goal, so 7 of 5 shows as 5/5 with the finish tip in place
        // of the progress row.
        if (dakacount >= totalrednum)
        {
            _fui.m_com.m_finishTip.visible = true;
            _fui.m_com.m_dakajindu.visible = false;
            dakacount = totalrednum;
        }
        else
        {
            _fui.m_com.m_finishTip.visible = false;
            _fui.m_com.m_dakajindu.visible = true;
        }
        _fui.m_com.m_dayCount.SetVar("count", totalrednum + "");
        // The division runs only when dakacount is below totalrednum. For example, 3 of 5 resets
        // the bar to 0 and then tweens it to 60 over 0.5 s after a 0.5 s delay. A goal of 0 takes
        // the else branch and shows a full bar.
        if (dakacount < totalrednum)
        {
            _fui.m_com.m_text1.text = "持续打卡领取现金";
            _fui.m_com.m_daka.m_progress.value = 0;
            float percent = ((float)dakacount) / totalrednum * 100;
            _fui.m_com.m_daka.m_progress.TweenValue(percent, 0.5f).SetDelay(0.5f);
        }
        else
        {
            _fui.m_com.m_daka.m_progress.value = 100;
        }

        _fui.m_com.m_daka.m_Text_jindu.text = clockindays + "天";
        _fui.m_com.m_daka.m_Text_day.text = dakacount + "/" + totalrednum;
    }
}
