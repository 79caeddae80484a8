/*
 * Settings popup for the music and vibration toggles, the privacy and user agreement links, and
 * the account id. Each toggle handler first changes and saves the setting, then redraws the
 * control from the stored value, with selected index 1 meaning on. ReStart also arms a hidden
 * path: ten taps on m_btn_gm reveal an input field, and entering GM, the current gold amount and a
 * newline opens the GM window and closes this one.
 */
using System;
using BXGame;
using DG.Tweening;
using FairyGUI;
using UnityEngine;
using ZhuJieMian;
using Object = UnityEngine.Object;

public class FUIWindow_SetUIVO : FUIWindowBase
{
    protected UI_SetUI _fui;
    /// <summary>
    /// Taps on m_btn_gm since the last ReStart.
    /// </summary>
    private int TouchTimes=0;
    public override void InitOnAwake()
    {
        // Re-reads the account id whenever the user refresh notification is posted, so the id
        // appears once the red packet user is available.
        NotificationCenter.DefaultCenter().AddObserver(this, ReSetAllUser, "redpack_NOTIF_REFRESH_USER");
        _fui.m_com.m_btn_close.onClick.Add(CloseThis);
        
        _fui.m_com.m_btn_private.onClick.Add(()=> { BXSDK.ShowPrivacy(); });
        _fui.m_com.m_btn_user.onClick.Add(() => { BXSDK.ShowUserAgreement(); });
        _fui.m_com.m_btn_select.onClick.Add(() =>
        {
            SetSound();
            ReSetUI();
        });
        _fui.m_com.m_btn_select_v.onClick.Add(() =>
        {
            SetVibrate();
            ReVibrateUI();
        });
        
        // Empty until ReSetAllUser finds a user; the privacy and agreement buttons also get empty
        // captions.
        _fui.m_com.m_user_id.text = "";
        ReSetUI();
        ReSetAllUser();
        ReVibrateUI();
        _fui.m_com.m_btn_private.text = "";
        _fui.m_com.m_btn_user.text = "";
    }

    private void SetVibrate()
    {
        // 1 means on; any other value counts as off and switches to 1, with a 100 vibration as
        // feedback.
        if (UserDataManager.User.vibrate == 1)
        {
            UserDataManager.User.vibrate = 0;
            Debug.Log("震动@!关闭");
        }
        else
        {
            UserDataManager.User.vibrate = 1;
            BXSDK.Vibrate(100);
            Debug.Log("震动@!开启");
        }
        UserDataManager.SaveUser();
    }

    private void ReVibrateUI()
    {
        if (UserDataManager.User.vibrate == 1)
        {
            _fui.m_com.m_btn_select_v.c_type.SetSelectedIndex(1); 
        }
        else
        {
            _fui.m_com.m_btn_select_v.c_type.SetSelectedIndex(0); 
        }
    }

    private void ReSetUI()
    {
        if (AudioManager.IsBGMOn)
        {
            _fui.m_com.m_btn_select.c_type.SetSelectedIndex(1); 
        }
        else
        {
            _fui.m_com.m_btn_select.c_type.SetSelectedIndex(0); 
        }
    }

    public void ReSetAllUser(Notification notif = null)
    {
        // If either the manager or its User is null, the current text stays.
        if (TeldanexRedPacketManager.Instance != null && TeldanexRedPacketManager.Instance.User != null)
        {
            _fui.m_com.m_user_id.text = "id:" + TeldanexRedPacketManager.Instance.User.account;
        }
    }

    public override void ReStart()
    {
        TouchTimes = 0;
        _fui.m_com.m_btn_gm.onClick.Add(TouchBegin);
        _fui.m_com.m_input.visible = false;
        _fui.m_com.m_input.onFocusIn.Add(InPut);
        _fui.m_com.m_input.onChanged.Add(InPutChange);
        _fui.m_com.m_btn_select.selected = AudioManager.IsBGMOn;
    }

    private void InPut()
    {
        _fui.m_com.m_input.text = "";
    }

    private void InPutChange()
    {
        string str = _fui.m_com.m_input.inputTextField.text;
        // A gold balance of 0 never matches. The newline acts as the submit, so the whole text
        // must be exactly GM, the balance and a newline, for example GM1500 followed by Enter at
        // 1500 gold.
        if (UserDataManager.GetCurrency(CurrencyType.gold)!=0 &&  str.Contains("\n"))
        {
            string gmCommand = "GM"+UserDataManager.GetCurrency(CurrencyType.gold)+"\n";
            if (str == gmCommand)
            {
                FUIPopupManager.Show(FUIWindowId.GMUI,null);
                FUIPopupManager.Close(this);
            }
        }
    }

    private void TouchBegin()
    {
        TouchTimes++;
        // The field is visible only on exactly the tenth tap; an eleventh tap hides it again.
        _fui.m_com.m_input.visible = TouchTimes== 10;
    }

    private void CloseThis()
    {
        FUIPopupManager.Close(this);
    }

    private void SetSound()
    {
        // Both the BGM and the sound calls run on each press; ReSetUI then reads
        // AudioManager.IsBGMOn for the new state.
        AudioManager.SetBGMOff();
        AudioManager.SetSoundOff();
        AudioManager.SeverMusicSet();
        AudioManager.PlaySound(SoundId.sound_ui_click);
    }

    public static FUIWindowBase CreateWindow()
    {
        UIPackage.AddPackage("UI/ZhuJieMian");
        ZhuJieMian.UI_SetUI fui = ZhuJieMian.UI_SetUI.CreateInstance();
        GRoot.inst.AddChild(fui);
        FUIWindow_SetUIVO win = new FUIWindow_SetUIVO();
        win.SetWindow(fui);
        return win;
    }

    public override void SetWindow(GComponent window)
    {
        base.SetWindow(window);
        _fui = (ZhuJieMian.UI_SetUI)window;
    }
}
