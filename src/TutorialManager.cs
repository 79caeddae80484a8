/*
 * Tracks which one-time tutorials the player has finished and orders the tutorials that compete
 * for the screen. Completion lives in the user's tutorialDatas list as one 0/1 entry per
 * TutorialType, which Init pads to six entries before CheckTutorial and SaveTutorial index it.
 * CurrentStates records pending Upgrade, RPG and Sign tutorials: a pending Sign holds back the
 * upgrade popup, and Sign or Upgrade holds back the try-rocket offer. Finishing one of them opens
 * or refreshes the next. The drone tutorial is a chain of Drone_Try_ calls that post TUTORIAL_UI
 * notifications and play matching TutorialAudioManager hints, while TutorialUIData owns the click
 * and popup widgets.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using JiaoXue;

public class TutorialManager : SingleBase<TutorialManager>
{
    /// <summary>
    /// Only OpenType reads this, where true skips showing the window; First_Hongbao_End resets it.
    /// </summary>
    public bool Tutorial_On = false;
    #region private

    HashSet<TutorialState> CurrentStates = new HashSet<TutorialState>();

    public void Init()
    {
        List<int> list = UserDataManager.User.tutorialDatas;
        // Any count other than six pads the list and saves it. A shorter list gets zeros appended,
        // so four entries become six, while a longer list is saved unchanged.
        if(list.Count != 6) {
            for(int i = 0;i < 6;i++) {
                if(list.Count < i+1) {
                    list.Add(0);
                }
            }
            UserDataManager.User.tutorialDatas = list;
            UserDataManager.SaveUser();
        }
    }

    /// <summary>
    /// Zero means not yet done. The type's integer value indexes the list directly, so it must be
    /// below the length that Init ensures.
    /// </summary>
    public bool CheckTutorial(TutorialType type)
    {
        // Return bool
        return UserDataManager.User.tutorialDatas[(int)type] == 0;
    }

    public void SaveTutorial(TutorialType type)
    {
        UserDataManager.User.tutorialDatas[(int)type] = 1;
        UserDataManager.SaveUser();
    }

    private void OpenType(TutorialType type)
    {
        if(!Tutorial_On)
            FUIPopupManager.Show(FUIWindowId.TutorialUI);
        // The notification is posted whether or not the window was shown, and it carries the type
        // so listeners can pick the tutorial.
        NotificationCenter.DefaultCenter().PostNotification("TUTORIAL_OPEN", type);
    }
    #endregion
    #region FirstHB
    public TutorialUIData HongBaoStep3Data;
    public bool HongBaoStep1 = false;
    public bool HongBaoStep2 = false;
    public bool HongBaoStep3 = false;
    public void Check_First_Hongbao_Start()
    {
        // Step one waits for Check_First_Hongbao, and is set only while the type is not saved.
        if (CheckTutorial(TutorialType.First_Get_Hongbao))
            HongBaoStep1 = true;
    }

    public void Check_First_Hongbao()
    {
        if(HongBaoStep1 || HongBaoStep2 || HongBaoStep3) {
            OpenType(TutorialType.First_Get_Hongbao);
        }
    }

    public void First_Hongbao_End()
    {
        // Nothing happens until step three's UI data exists; then its widgets are disposed and the
        // window is closed.
        if (HongBaoStep3Data != null)
        {
            HongBaoStep3Data.Clear();
            FUIPopupManager.Close(FUIWindowId.TutorialUI);
            Tutorial_On = false;
        }
    }
    #endregion
    #region Upgrade
    public void Check_First_Win_Update()
    {
        // Runs only on the level given by Global.upgreadAtkTeachLevel and only while this tutorial
        // is unsaved.
        if(CheckTutorial(TutorialType.First_Win_Update) && UserDataManager.User.level == Global.upgreadAtkTeachLevel) {
            CurrentStates.Add(TutorialState.Upgrade);
            // A pending try-rocket offer is refreshed so listeners can check again;
            // Check_First_Try_RPG returns false while Upgrade is pending.
            if (CurrentStates.Contains(TutorialState.RPG)) {
                RefreshTryRPG();
            }
            // While the drone sign hint is pending, the popup waits; Drone_Sign_Finished opens it
            // once Sign is removed.
            if(!CurrentStates.Contains(TutorialState.Sign))
                OpenType(TutorialType.First_Win_Update);
        }
    }

    public void Finish_First_Win_Update()
    {
        // With Upgrade removed, a pending try-rocket offer can pass Check_First_Try_RPG, so it is
        // refreshed.
        this.CurrentStates.Remove(TutorialState.Upgrade);
        if (this.CurrentStates.Contains(TutorialState.RPG))
        {
            RefreshTryRPG();
        }
    }
    #endregion
    #region RPG
    public bool Check_First_Try_RPG()
    {
		if(!OnlineParamManager.Instance().IsShowTryRocketLevel()) {
			return false;
		}
        if (CheckTutorial(TutorialType.First_Try_RPG) && UserDataManager.CanTryRocket())
        {
            // RPG is recorded even when it is blocked, so Finish_First_Win_Update or
            // Drone_Sign_Finished can refresh it later.
            CurrentStates.Add(TutorialState.RPG);
            if (CurrentStates.Contains(TutorialState.Sign) || CurrentStates.Contains(TutorialState.Upgrade))
            {
                return false;
            }
            return true;
        }
        return false;
    }

    public void Finish_First_Try_RPG()
    {
        this.CurrentStates.Remove(TutorialState.RPG);
        this.SaveTutorial(TutorialType.First_Try_RPG);
    }

    public void RefreshTryRPG() {
        NotificationCenter.DefaultCenter().PostNotification("UI_ADD_TRY_ROCKET_P");
    }
    #endregion
    #region Drone
    public bool IsTryingDrone() {
        // True only on the drone unlock level from the online parameters, on page 0, and before
        // Drone_Battle is saved.
        if(CheckTutorial(TutorialType.Drone_Battle)) {
            int level = UserDataManager.User.level;
            int page = UserDataManager.User.page;
            if (level == OnlineParamManager.Instance().GetUAVOpenLevel() && page == 0) {
                return true;
            }
        }

        return false;
    }

    private bool Drone_Start = false;
    public void Drone_Try_Start()
    {
        // Once the trial has started, later calls only report the page of the next battle.
        if(Drone_Start) {
            Statistics.UAV_Tutorial_NextBattle(UserDataManager.User.page);
            return;
        }

        if (CheckTutorial(TutorialType.Drone_Battle)) {
            int level = UserDataManager.User.level;
            int page = UserDataManager.User.page;
            if (level == OnlineParamManager.Instance().GetUAVOpenLevel() && page == 0)
            {
                Drone_Start = true;
                // Sign holds back the upgrade popup and the try-rocket offer until
                // Drone_Sign_Finished removes it.
                CurrentStates.Add(TutorialState.Sign);
                if (CurrentStates.Contains(TutorialState.RPG))
                {
                    RefreshTryRPG();
                }
                DroneManager.GetInstance().CallTestDrone();
                UIUtils.OpenUAVHintUI(() =>
                {
                    NotificationCenter.DefaultCenter().PostNotification("TUTORIAL_UI", TutorialState.Drone_UI_Call);
                    Statistics.UAV_Tutorial_Click_Start();
                });

                TutorialAudioManager.GetInstance().Drone_Start();
                Statistics.UAV_Tutorial_In();
            }
        }
    }

    bool Drone_First_Out = true;
    public void Drone_Try_Battery()
    {
        // Drone_First_Out is never reset in this class, so the battery step shows once per manager
        // instance and only after Drone_Try_Start.
        if (Drone_Start && Drone_First_Out)
        {
            Drone_First_Out = false;
            PhysxConfiguration.Instance.Freeze();
            NotificationCenter.DefaultCenter().PostNotification("TUTORIAL_UI", TutorialState.Drone_UI_Battery);

            TutorialAudioManager.GetInstance().Drone_Battery();
        }
    }

    bool Drone_First_Kill = true;
    public void Drone_Try_Callback()
    {
        if (Drone_Start && Drone_First_Kill)
        {
            Drone_First_Kill = false;
            PhysxConfiguration.Instance.CameraTouch.CloseAim();
            PhysxConfiguration.Instance.Freeze();
            NotificationCenter.DefaultCenter().PostNotification("TUTORIAL_UI", TutorialState.Drone_UI_Callback);
            // Saving Drone_Battle here makes IsTryingDrone false and lets Drone_Try_Sign take its
            // sign branch.
            SaveTutorial(TutorialType.Drone_Battle);

            TutorialAudioManager.GetInstance().Drone_Callback();
        }
    }

    bool Open_Sign_Hint = false;
    public void Drone_Try_Sign()
    {
        // The display drone is shown once the drone tutorial is saved or the drone is owned.
        if(!CheckTutorial(TutorialType.Drone_Battle) || DroneManager.GetInstance().CheckOwned()) {
            DroneManager.GetInstance().CallShowDrone();
        }
        //First time drone process end
        if (!CheckTutorial(TutorialType.Drone_Battle) && CheckTutorial(TutorialType.Drone_Sign))
        {
            // Marks that Drone_Sign_Finished has work to do. When the hint cannot auto-show or
            // fails to open, finishing runs at once so pending tutorials are released.
            Open_Sign_Hint = true;
            if (UserDataManager.CanSignWindowAutoShow())
            {
                // Sign Show Hint
                if (UIUtils.OpenSignHintUI())
                {
                    TutorialAudioManager.GetInstance().Drone_Sign();
                } else {
                    Drone_Sign_Finished();
                }
            } else {
                Drone_Sign_Finished();
            }
            // Saved whichever path ran, so the sign hint is attempted only once.
            SaveTutorial(TutorialType.Drone_Sign);
        }
        // Ends the trial once the player is one level past the drone level, for example at level
        // 11 when the drone opens at 10.
        if(Drone_Start && UserDataManager.User.level == OnlineParamManager.Instance().GetUAVOpenLevel() + 1) {
            Drone_Start = false;
            DroneManager.GetInstance().TryFinished();
            Statistics.UAV_Tutorial_Bttle_Success();
        }
    }

    public void Drone_Sign_Finished()
    {
        // The flag makes repeat calls do nothing. Upgrade takes priority: its popup opens, and the
        // try-rocket offer waits for Finish_First_Win_Update.
        if(Open_Sign_Hint) {
            Open_Sign_Hint = false;
            CurrentStates.Remove(TutorialState.Sign);
            if (CurrentStates.Contains(TutorialState.Upgrade))
            {
                OpenType(TutorialType.First_Win_Update);
            }
            else if(CurrentStates.Contains(TutorialState.RPG)) {
                RefreshTryRPG();
            }
        }
    }
    #endregion
}
/// <summary>
/// Holds the tutorial click marker and popup so they can be disposed together.
/// </summary>
public class TutorialUIData{
    public AllGlobal.UI_Click ui_click;
    public JiaoXue.UI_Popup ui_popup;
    #region Dispose

    // Call Clear
    public void Clear() {
        DisposeClick();
        DisposePopup();
    }

    // Call Click
    public void DisposeClick() {
        if(ui_click != null) {
            ui_click.Dispose();
        }
		// Nulling the field after Dispose lets Clear be called again without disposing twice.
		ui_click = null;
    }

    // Call Popup
    public void DisposePopup() {
        if(ui_popup != null) {
            ui_popup.Dispose();
        }
		ui_popup = null;
    }
    #endregion
    #region Create

    // Call Create Click
    public void CreateClick(UI_TutorialUI _fui, UnityEngine.Vector3 pos)
    {
        // An earlier marker is released only by DisposeClick, so that should run before this when
        // recreating one.
        ui_click = AllGlobal.UI_Click.CreateInstance();
        _fui.AddChild(ui_click);
        ui_click.position = pos;
    }

    // Call Create Popup
    public void CreatePopup(JiaoXue.UI_TutorialUI _fui, UnityEngine.Vector3 pos, string str)
    {
        ui_popup = JiaoXue.UI_Popup.CreateInstance();
        _fui.AddChild(ui_popup);
        ui_popup.position = pos;
        ui_popup.m_text.text = str; 
    }
    #endregion
}
