/*
 * Offers a trial of the next gun in exchange for a rewarded video. ReStart asks GunDataManager for
 * the next trial gun and closes at once if there is none; otherwise it shows the gun's name and
 * icon. A completed video marks the trial done and posts CHANGE_GUN with the gun id. Every close
 * posts DELAY_USER_SELECT_TRY_GUN with false and resumes in-game audio.
 */
using BXGame;
using DG.Tweening;
using FairyGUI;
using UnityEngine;
using ZhuJieMian;

public class FUIWindow_TcGunUIVO : FUIWindowBase
{
    protected UI_TcGunUI _fui;
    /// <summary>
    /// Gun shown by the last ReStart; while it is null, VideoTryGun does nothing.
    /// </summary>
    private GunInfoPO _curGun;
    public override void InitOnAwake()
    {
        _fui.m_com.m_btn_close.onClick.Add(OnClose);
        _fui.m_com.m_btn_video.onClick.Add(VideoTryGun);
        _fui.m_com.m_btn_medal.onClick.Add(VideoTryGun);
    }

    public override void ReStart()
    {
        // The medal/video swap runs only while the video button is visible; once a medal has
        // hidden it, later restarts keep showing the medal button.
        if (_fui.m_com.m_btn_video.visible)
        {
            bool haveMedal = UserDataManager.GetCurrency(CurrencyType.medal) > 0;
            _fui.m_com.m_btn_medal.visible = haveMedal;
            _fui.m_com.m_btn_video.visible = !haveMedal;
        }
        _curGun = GunDataManager.Instance().GetNextTryGun();
        if (_curGun == null)
        {
            OnClose();
            return;
        }
        _fui.m_com.m_Text_name.text = _curGun.name;
        _fui.m_com.m_icon.icon = UIPackage.GetItemURL("枪械库", _curGun.icon_bar_bg); ;
    }
    
    private void VideoTryGun()
    {
        if (_curGun == null)
        {
            return;
        }
        UIUtils.Feedback_ButtonPressDown();
        ADDataManager.ShowRewardVideo((int result, string desc) =>
        {
            // Only result 1 grants the trial; 2 shows the unfinished-video tip and any other value
            // the not-ready tip, and both leave the window open.
            if (result == 1)
            {
                OnlineParamManager.Instance().TryGunFinish();
                NotificationCenter.DefaultCenter().PostNotification("CHANGE_GUN", _curGun.id);
                OnClose();
            }
            else if (result == 2)
            {
                UIUtils.ShowAutoTip("需要完整看完哦!");
            }
            else
            {
                UIUtils.ShowAutoTip("播放准备中，请稍后再试!");
            }
        }, Statistics.Video_Point_Name.popupui_try_gun);
    }

    private void OnClose()
    {
        FUIPopupManager.Close(this);
        NotificationCenter.DefaultCenter().PostNotification("DELAY_USER_SELECT_TRY_GUN", false);
        SingleMonoBase<TutorialAudioManager>.GetInstance().InGameAudio();
        
    }

    public static FUIWindowBase CreateWindow()
    {
        UIPackage.AddPackage("UI/ZhuJieMian");
        ZhuJieMian.UI_TcGunUI fui = ZhuJieMian.UI_TcGunUI.CreateInstance();
        GRoot.inst.AddChild(fui);
        FUIWindow_TcGunUIVO win = new FUIWindow_TcGunUIVO();
        win.SetWindow(fui);
        return win;
    }

    public override void SetWindow(GComponent window)
    {
        base.SetWindow(window);
        _fui = (ZhuJieMian.UI_TcGunUI)window;
    }
}
