/*
 * Shows a popup offering a damage upgrade and manages its buttons. CreateWindow builds the
 * FairyGUI component, SetWindow stores it, InitOnAwake wires the buttons and ReStart sets the tip
 * flag and which upgrade buttons are visible. A gold upgrade or a rewarded video raises atkLevel,
 * plays a spine effect and closes the window one second later. The shared isTip flag decides
 * whether closing records the "lackofdamage" date key through BXDateUtil.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using FairyGUI;
public class FUIWindow_LackOfDamageUIVO : FUIWindowBase
{
    protected ZhuJieMian.UI_LackOfDamageUI _fui;

    public bool isTip = true;

    public override void InitOnAwake()
    {
        _fui.m_com.m_btn_close.onClick.Add(CloseThis);
        _fui.m_com.m_btn_video.onClick.Add(VideoUpgrade);
        // The medal button runs the same video upgrade as the video button.
        _fui.m_com.m_btn_medal.onClick.Add(VideoUpgrade);
        _fui.m_com.m_btn_gold.onClick.Add(GoldUpgrade);
         _fui.m_com.m_btn_tips.m_btn.onClick.Add(SetPoupType);
    }
    public override void ReStart()
    {
        // isTip starts false when BXDateUtil reports the same day for the "lackofdamage" key, and
        // true otherwise.
        isTip = !BXDateUtil.IsSameDayTip("lackofdamage");
        UpdateBtn();
        UpdateVideoBtn();
    }
    
    void UpdateVideoBtn()
    {
        int cost = UserDataManager.GetUpgreadDamageCost(); //升级费用
        // The call is made with false. GoldUpgrade pairs the same call with an explicit
        // SubCurrency.
        if (UserDataManager.TrySubCurrency(CurrencyType.gold, cost, false))
        {
            _fui.m_com.m_btn_video.visible = false;
            _fui.m_com.m_btn_medal.visible = false;
            _fui.m_com.m_btn_gold.visible = true;
        }
        else
        {
            // When gold falls short, the medal button replaces the video button if any medals are
            // held. Both buttons lead to VideoUpgrade.
            bool isVisible = UserDataManager.GetCurrency(CurrencyType.medal) > 0;
            _fui.m_com.m_btn_medal.visible = isVisible;
            _fui.m_com.m_btn_video.visible = !isVisible;
            _fui.m_com.m_btn_gold.visible = false;
        }
    }
   
    void LevelUpEffect(GComponent com) //升级特效
    {
        try
        {
            // The wait control stays up until DelayDestroyEffect hides it. If this block throws,
            // it is hidden at once and the window stays open.
            UIUtils.ShowWaitControl();
            GameObject obj = Global.ShowUISpine(com, "spine_point",  10011, 140);
            CoroutineManger.GetInstance().StartCoroutine(DelayDestroyEffect(obj));
        }
        catch (Exception e)
        {
            UIUtils.HideWaitControl();
            Debug.Log(e.ToString());
        }
    }
    IEnumerator DelayDestroyEffect(GameObject obj)
    {
        yield return new WaitForSeconds(1f);
        UIUtils.HideWaitControl();  //将遮罩去掉
        if (obj != null)
        {
            try
            {
                GameObject.Destroy(obj);
            }
            catch (Exception e)
            {
                Debug.Log(e.ToString());
            }
            
        }
        // The window closes only after the effect's one-second delay.
        CloseWindow();
    }
    public void SetPoupType()
    {
        isTip = !isTip;
        UpdateBtn();
    }

    void UpdateBtn()
    {
        if (isTip)
        {
            // Selected index 0 shows the tip as on and index 1 shows it as off.
            _fui.m_com.m_btn_tips.m_btn.c_type.SetSelectedIndex(0);
        }
        else
        {
            _fui.m_com.m_btn_tips.m_btn.c_type.SetSelectedIndex(1);
        }
    }
    public void GoldUpgrade()
    {
        Statistics.ClickAutoDamageTipBtn("gold");
        // The cost is read again on every pass, so levels are bought until gold runs out. For
        // example, with 300 gold and costs of 100 then 150, two levels are bought and 50 gold
        // remains. If even one level is unaffordable, saving, the effect and closing still run.
        while (true)
        {
            int cost = UserDataManager.GetUpgreadDamageCost(); //升级费用
            if (!UserDataManager.TrySubCurrency(CurrencyType.gold, cost, false))
            {
                break;
            }
            UserDataManager.User.atkLevel += 1;
            UserDataManager.SubCurrency(CurrencyType.gold, cost);
        }
        UserDataManager.SaveUser();
        UserDataManager.SaveCurrency();
        LevelUpEffect(_fui.m_com);
        Statistics.AutoDamageTipUpgrade("gold");
        AudioManager.PlaySound(SoundId.sound_levelup);
    }
    public void VideoUpgrade()
    {
        Statistics.ClickAutoDamageTipBtn("video");
        ADDataManager.ShowRewardVideo((type, desc) =>
        {
            // Type 1 grants two levels. Type 2 means the video was not watched to the end, and any
            // other type means it is not ready.
            if (type == 1)    //免费领取
            {
                UserDataManager.User.atkLevel += 2;
                UserDataManager.SaveUser();
                LevelUpEffect(_fui.m_com);
                Statistics.AutoDamageTipUpgrade("video");
                AudioManager.PlaySound(SoundId.sound_levelup);
            }
            else if (type == 2)
            {
                UIUtils.ShowAutoTip("领取奖励需要完整看完哦!");
            }
            else
            {
                UIUtils.ShowAutoTip("播放准备中，请稍后再试!");
            }
        }, Statistics.Video_Point_Name.autoDamageTips);
    }

    void CloseThis()
    {
        CloseWindow();
    }
     void CloseWindow()
    {
      
        // The date is recorded only when the tip has been switched off.
        if (!isTip)
        {
            BXDateUtil.ConvertDateTimeToLongTip("lackofdamage");
        }
        FUIPopupManager.Close(this);
    }
    public static FUIWindowBase CreateWindow()
    {
        UIPackage.AddPackage("UI/ZhuJieMian");
        var ui = ZhuJieMian.UI_LackOfDamageUI.CreateInstance();
        GRoot.inst.AddChild(ui);
        FUIWindow_LackOfDamageUIVO window = new FUIWindow_LackOfDamageUIVO();
        window.SetWindow(ui);
        return window;
    }
    public override void SetWindow(GComponent window)
    {
        base.SetWindow(window);
        // _fui must be set here before InitOnAwake touches its buttons.
        _fui = (ZhuJieMian.UI_LackOfDamageUI)window;
    }
}
