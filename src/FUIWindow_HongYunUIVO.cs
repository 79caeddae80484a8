/*
 * Shows the pick-one popup that NextLevel opens, passing NextFinish as its param. ReStart stores
 * that param as an Action, which is null if the param is not an Action. Tapping any list item
 * hands the callback to UIUtils.ClickSanxuanyi and closes the popup. The close button closes the
 * popup, runs the callback if there is one and then auto-plays a video.
 */
using AllGlobal;
using FairyGUI;
using ZhuJieMian;
using Notice;

public class FUIWindow_HongYunUIVO : FUIWindowBase
{
    private System.Action callBack;
    protected UI_HongYunUI _fui;

    public override void InitOnAwake()
    {
        _fui.m_com.m_list.onClickItem.Add(OnClockRed);
        _fui.m_com.m_btn_close.onClick.Add(OnClick);
        // The close-button delay comes from online parameters.
        UIUtils.SetButtonDelayTime(_fui.m_com.m_btn_close, OnlineParamManager.Instance().Btn_RedCloseDelayTime());
    }

    public override void ReStart()
    {
        callBack = param as System.Action;
    }

    private void OnClockRed()
    {
        // The callback is passed on without a null check, unlike in OnClick.
        UIUtils.ClickSanxuanyi(callBack);
        FUIPopupManager.Close(this);
    }

    private void OnClick()
    {
        FUIPopupManager.Close(this);
        if (callBack != null) callBack();
        ADDataManager.AutoPlayVideo();
    }

    public static new FUIWindowBase CreateWindow()
    {
        UIPackage.AddPackage("UI/ZhuJieMian");
        var instance = UI_HongYunUI.CreateInstance();
        GRoot.inst.AddChild(instance);
        var ctl = new FUIWindow_HongYunUIVO();
        ctl.SetWindow(instance);
        return ctl;
    }

    public override void SetWindow(GComponent window)
    {
        base.SetWindow(window);
        _fui = (UI_HongYunUI) window;
    }
}
