/*
 * Offers extra bullets in a challenge in exchange for a rewarded video. The bullet count is read
 * once at awake from the current challenge info. A paid-out video posts
 * "RESET_CHALLENGE_SHOOT_BULLET" with that count and closes the popup. The close button instead
 * closes the popup and posts "BATTLE_BACK_MAIN".
 */
using Config;
using FairyGUI;
using ZhuJieMian;
using Notice;

public class FUIWindow_ChallengeGetBulletVO : FUIWindowBase
{
    private int awardbullet;

    protected UI_ChallengeGetBullet _fui;

    public override void InitOnAwake()
    {
        _fui.m_com.m_btn_video.onClick.Add(ClickVide);
        _fui.m_com.m_btn_close.onClick.Add(delegate { Exit(); });
        // Fixed at awake, so later changes to the challenge info are not reflected.
        awardbullet = Global.curChallengeInfo.bullet;
        _fui.m_com.m_desc.text = "获得" + awardbullet + "颗子弹";
    }

    public override void ReStart()
    {
        // Delays the close button so the player sees the offer first.
        UIUtils.SetButtonDelayTime(_fui.m_com.m_btn_close, Global.NEXT_BTN_DELAYTIME);
    }
    
    private void Exit()
    {
        CloseThis();
        NotificationCenter.DefaultCenter().PostNotification("BATTLE_BACK_MAIN");
    }

    private void CloseThis()
    {
        FUIPopupManager.Close(this);
    }

    private void ClickVide()
    {
        ADDataManager.ShowRewardVideo(delegate(int type, string desc)
        {
            // Result 1 grants the bullets; result 2 and all other results only show different
            // tips. The success path does not post "BATTLE_BACK_MAIN".
            if (type == 1)
            {
                NotificationCenter.DefaultCenter()
                    .PostNotification("RESET_CHALLENGE_SHOOT_BULLET", awardbullet);
                CloseThis();
            }
            else if (type == 2)
            {
                UIUtils.ShowAutoTip("领取奖励需要完整看完哦!");
            }
            else
            {
                UIUtils.ShowAutoTip("播放准备中，请稍后再试!");
            }
        }, Statistics.Video_Point_Name.challenge_getbullet);
    }

    public static FUIWindowBase CreateWindow()
    {
        UIPackage.AddPackage("UI/ZhuJieMian");
        var instance = UI_ChallengeGetBullet.CreateInstance();
        GRoot.inst.AddChild(instance);
        var ctl = new FUIWindow_ChallengeGetBulletVO();
        ctl.SetWindow(instance);
        return ctl;
    }

    public override void SetWindow(GComponent window)
    {
        base.SetWindow(window);
        _fui = (UI_ChallengeGetBullet) window;
    }
}
