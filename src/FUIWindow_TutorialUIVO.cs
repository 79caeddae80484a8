/*
 * Drives a tutorial overlay that reacts to "TUTORIAL_OPEN" notifications by showing a masked
 * button, a click marker and sometimes a popup for the requested tutorial type. Each step on
 * screen is kept in a dictionary keyed by type. Clicking the step's button clears its marker, may
 * save completion through TutorialManager, and posts "TUTORIAL_UI" with a state. The red-envelope
 * tutorial moves through three steps using flags on TutorialManager: each step clears its own flag
 * and sets the next. When the dictionary empties, the window closes and Tutorial_On is reset to
 * false.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using FairyGUI;
using JiaoXue;
using UnityEngine;
using UnityEngine.Rendering;

public class FUIWindow_TutorialUIVO : FUIWindowBase
{
    protected UI_TutorialUI _fui;

    /// <summary>
    /// Holds one TutorialUIData per tutorial type on screen. An entry blocks that type from being
    /// shown again, and CleanType closes the window once no entries remain.
    /// </summary>
    private Dictionary<TutorialType, TutorialUIData> tutorialDatas = new Dictionary<TutorialType, TutorialUIData>();

    public override void InitOnAwake()
    {
        SingleBase<TutorialManager>.Instance().Tutorial_On = true;
        NotificationCenter.DefaultCenter().AddObserver(this, delegate(Notification notif)
        {
            this.UpdateType((TutorialType) notif.Object);
        }, "TUTORIAL_OPEN");
        // With no param, only the listener is registered. Otherwise param is read as an ArrayList
        // holding an Action at index 0 and a prompt string at index 1; the test button runs that
        // Action when clicked.
        if (this.param == null)
            return;
        ArrayList param = this.param as ArrayList;
        Action action = param[0] as Action;
        string text = param[1] as string;
        this._fui.m_mask.visible = true;
        this._fui.m_test_text.visible = true;
        this._fui.m_test_btn.visible = true;
        this._fui.m_test_text.text = text;
        this._fui.m_test_btn.onClick.Set(() =>
        {
            if (action != null)
                action();
        });
    }

    private void UpdateType(TutorialType type)
    {
        switch (type)
        {
            case TutorialType.First_Win_Update:
                // Repeated notifications for a type already on screen are ignored, since
                // Dictionary.Add would throw on the duplicate key.
                if (this.tutorialDatas.ContainsKey(type))
                    break;
                this.First_Win_Update(type);
                SingleMonoBase<TutorialAudioManager>.GetInstance().DamageUpgrade();
                break;
            case TutorialType.First_Get_Hongbao:
                if (this.tutorialDatas.ContainsKey(type))
                    break;
                // Example: the first notification, with both flags false, runs First_Get_Hongbao,
                // which sets HongBaoStep2. After its click removes the entry, the next
                // notification runs Step2, which clears HongBaoStep2 and sets HongBaoStep3. The
                // third notification then runs Step3.
                if (SingleBase<TutorialManager>.Instance().HongBaoStep2)
                {
                    this.First_Get_Hongbao_Step2(type);
                    break;
                }

                if (SingleBase<TutorialManager>.Instance().HongBaoStep3)
                {
                    this.First_Get_Hongbao_Step3(type);
                    break;
                }

                this.First_Get_Hongbao(type);
                break;
        }
    }

    private void First_Get_Hongbao(TutorialType type)
    {
        SingleBase<TutorialManager>.Instance().HongBaoStep1 = false;
        this._fui.m_mask.visible = true;
        this._fui.m_btn_hongbao.visible = true;
        this._fui.m_btn_hongbao.onClick.Set(() =>
        {
            this._fui.m_btn_hongbao.visible = false;
            this._fui.m_mask.visible = false;
            // The first step only cleans up and does not save, so completion is recorded only when
            // the step-two button is clicked.
            this.CleanType(type);
            NotificationCenter.DefaultCenter().PostNotification("TUTORIAL_UI", TutorialState.Hongbao);
        });
        TutorialUIData tutorialUiData = new TutorialUIData();
        tutorialUiData.CreateClick(this._fui, this._fui.m_btn_hongbao.position);
        this.tutorialDatas.Add(type, tutorialUiData);
        SingleBase<TutorialManager>.Instance().HongBaoStep2 = true;
    }

    private void First_Get_Hongbao_Step2(TutorialType type)
    {
        SingleBase<TutorialManager>.Instance().HongBaoStep2 = false;
        this._fui.m_mask.visible = true;
        this._fui.m_btn_tixian.visible = true;
        this._fui.m_btn_tixian.onClick.Set(() =>
        {
            this._fui.m_btn_tixian.visible = false;
            this._fui.m_mask.visible = false;
            this.SaveType(type);
            NotificationCenter.DefaultCenter().PostNotification("TUTORIAL_UI", TutorialState.Hongbao);
        });
        TutorialUIData tutorialUiData = new TutorialUIData();
        tutorialUiData.CreateClick(this._fui, this._fui.m_btn_tixian.position);
        this.tutorialDatas.Add(type, tutorialUiData);
        SingleBase<TutorialManager>.Instance().HongBaoStep3 = true;
    }

    private void First_Get_Hongbao_Step3(TutorialType type)
    {
        SingleBase<TutorialManager>.Instance().HongBaoStep3 = false;
        TutorialUIData tutorialUiData = new TutorialUIData();
        tutorialUiData.CreateClick(this._fui, this._fui.m_pos_hongbao_tixian.position);
        this.tutorialDatas.Add(type, tutorialUiData);
        // No button is wired for this step. Its data is handed to TutorialManager, and no click
        // handler in this class removes its entry, so the window stays open while the entry
        // remains.
        SingleBase<TutorialManager>.Instance().HongBaoStep3Data = tutorialUiData;
    }

    private void First_Win_Update(TutorialType type)
    {
        this._fui.m_mask.visible = true;
        this._fui.m_btn_update.visible = true;
        // Shows the base damage gain on the upgrade button, with a price of "0".
        this._fui.m_btn_update.m_icon.m_text_damage.text = "+" + UserDataManager.GetUIBaseDamage();
        this._fui.m_btn_update.m_icon.m_btn_buy.m_title.text = "0";
        this._fui.m_btn_update.onClick.Set(() =>
        {
            this._fui.m_mask.visible = false;
            this._fui.m_btn_update.visible = false;
            NotificationCenter.DefaultCenter().PostNotification("TUTORIAL_UI", TutorialState.Upgrade);
            this.SaveType(type);
            SingleBase<TutorialManager>.Instance().Finish_First_Win_Update();
        });
        TutorialUIData tutorialUiData = new TutorialUIData();
        tutorialUiData.CreateClick(this._fui, this._fui.m_btn_update.position);
        tutorialUiData.CreatePopup(this._fui, this._fui.m_pos_first_win.position,
            ConstantsInfoStatic.Tutorial_first_win);
        this.tutorialDatas.Add(type, tutorialUiData);
    }

    private void SaveType(TutorialType type)
    {
        SingleBase<TutorialManager>.Instance().SaveTutorial(type);
        this.CleanType(type);
    }

    private void CleanType(TutorialType type)
    {
        TutorialUIData tutorialUiData;
        if (this.tutorialDatas.TryGetValue(type, out tutorialUiData) && tutorialUiData != null)
            tutorialUiData.Clear();
        // Remove is a no-op for an absent type. Close runs only after the last active tutorial
        // entry is gone.
        this.tutorialDatas.Remove(type);
        if (this.tutorialDatas.Count != 0)
            return;
        this.Close();
    }

    private void Close()
    {
        FUIPopupManager.Close(this, false);
        // Undoes the Tutorial_On flag that InitOnAwake set to true.
        SingleBase<TutorialManager>.Instance().Tutorial_On = false;
    }

    public static FUIWindowBase CreateWindow()
    {
        // Loads the package, adds the created component to GRoot, and binds it to a new window
        // through SetWindow.
        UIPackage.AddPackage("UI/JiaoXue");
        UI_TutorialUI ui = UI_TutorialUI.CreateInstance();
        GRoot.inst.AddChild(ui);
        FUIWindow_TutorialUIVO window_TutorialUiVo = new FUIWindow_TutorialUIVO();
        window_TutorialUiVo.SetWindow(ui);
        return window_TutorialUiVo;
    }

    public override void SetWindow(GComponent window)
    {
        base.SetWindow(window);
        // The cast throws InvalidCastException if the component passed in is not a UI_TutorialUI.
        this._fui = (UI_TutorialUI) window;
    }
}
