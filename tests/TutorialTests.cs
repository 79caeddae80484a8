/*
 * Each test starts the game in GameSandbox and checks the shown windows, the saved user data and
 * PlayerLoop.Exceptions. FirstUpgradeShownOnceAndSaved runs FirstStart and then SecondStart as two
 * starts on one temporary directory, so the second start reads what the first saved; run the other
 * way round, both would fail. FirstStart finds the tutorial's pointer and text popup with Has.
 * DroneTrial runs alone on a fresh start.
 */
using System.IO;
using FairyGUI;
using UnityEngine;
using Xunit;
using static GameSandbox;

/// <summary>
/// The first tutorial a new player sees: after the first win the main screen leads to the free
/// damage upgrade (First_Win_Update) with its pointer and text; clicking it saves the step and the
/// start button goes on into the battle; a second start does not show it again.
/// </summary>
public class TutorialTests
{
    [Fact]
    public void FirstUpgradeShownOnceAndSaved()
    {
        // Both runs get this directory, which is how SecondStart sees the level and the tutorial
        // step that FirstStart left behind.
        string dir = Directory.CreateTempSubdirectory("game").FullName;
        GameSandbox.Run(typeof(TutorialTests), nameof(FirstStart), dir);
        GameSandbox.Run(typeof(TutorialTests), nameof(SecondStart), dir);
    }

    /// <summary>
    /// Looks only at direct children, index 0 to numChildren - 1, not at nested ones, and returns
    /// false for a component with no children.
    /// </summary>
    static bool Has(GComponent com, System.Predicate<GObject> match)
    {
        for (int i = 0; i < com.numChildren; i++)
            if (match(com.GetChildAt(i)))
                return true;
        return false;
    }

    public static void FirstStart()
    {
        GameSandbox.StartGame();
        PlayerLoop.RunFrames(60);
        // A new save has all six tutorial steps at 0, and no tutorial is shown before the first
        // win.
        Assert.Equal(new[] { 0, 0, 0, 0, 0, 0 }, UserDataManager.User.tutorialDatas);
        Assert.Null(Shown<JiaoXue.UI_TutorialUI>());

        // Winning and pressing next returns to the main screen with the level moved on to
        // upgreadAtkTeachLevel, the level the upgrade tutorial appears on.
        WinLevel().m_com.m_btn_next.onClick.Call();
        PlayerLoop.RunFrames(60);
        Assert.Equal(FUIInterfaceId.Main, FUIManager.Instance().GetCurInterface());
        Assert.Equal(Global.upgreadAtkTeachLevel, UserDataManager.User.level);

        JiaoXue.UI_TutorialUI ui = Shown<JiaoXue.UI_TutorialUI>();
        Assert.True(ui.m_btn_update.visible);
        Assert.False(ui.m_btn_hongbao.visible || ui.m_btn_tixian.visible || ui.m_test_text.visible);
        // The pointer is matched by sitting at the same position as the upgrade button, and the
        // popup by its exact text.
        Assert.True(Has(ui, c => c is AllGlobal.UI_Click && c.position == ui.m_btn_update.position));
        Assert.True(Has(ui, c => c is JiaoXue.UI_Popup p && p.m_text.text == ConstantsInfoStatic.Tutorial_first_win));
        // While the tutorial is up, the main screen's add-damage button stays hidden; SecondStart
        // checks that it is shown once the step is saved.
        Assert.False(Window<ZhuJieMian.UI_MainUI>(FUIWindowId.MainUI).m_btn_addDamage.visible);

        ui.m_btn_update.onClick.Call();
        PlayerLoop.RunFrames(5);
        Assert.Null(Shown<JiaoXue.UI_TutorialUI>());
        // The step's slot is the TutorialType value used as an index; the saved 1 is what keeps
        // SecondStart from showing the tutorial again.
        Assert.Equal(1, UserDataManager.User.tutorialDatas[(int)TutorialType.First_Win_Update]);
        Window<ZhuJieMian.UI_MainUI>(FUIWindowId.MainUI).m_btn_start.onClick.Call();
        Assert.True(RunUntil(() => Global.IsGameState(GameState.Battle)));
        // The message joins every caught exception, so a failure shows them all.
        Assert.True(PlayerLoop.Exceptions.Count == 0, string.Join("\n----\n", PlayerLoop.Exceptions));
    }

    public static void SecondStart()
    {
        GameSandbox.StartGame();
        PlayerLoop.RunFrames(60);
        Assert.Equal(Global.upgreadAtkTeachLevel, UserDataManager.User.level);
        Assert.Null(Shown<JiaoXue.UI_TutorialUI>());
        Assert.True(Window<ZhuJieMian.UI_MainUI>(FUIWindowId.MainUI).m_btn_addDamage.visible);
        Assert.True(PlayerLoop.Exceptions.Count == 0, string.Join("\n----\n", PlayerLoop.Exceptions));
    }

    [Fact]
    public void DroneTrialStartsOnItsLevel() => GameSandbox.Run(typeof(TutorialTests), nameof(DroneTrial));

    /// <summary>
    /// On the drone open level the start button starts the trial: its prompt, then the battle's
    /// call step with pointer and text, which the drone button takes away.
    /// </summary>
    public static void DroneTrial()
    {
        GameSandbox.StartGame();
        // The level is set to the drone open level and reloaded with LoadLevel(false), so the main
        // screen is on that level before start is pressed.
        UserDataManager.User.level = SingleBase<OnlineParamManager>.Instance().GetUAVOpenLevel();
        UIUtils.LoadLevel(false);
        Window<ZhuJieMian.UI_MainUI>(FUIWindowId.MainUI).m_btn_start.onClick.Call();
        Assert.True(RunUntil(() => Global.IsGameState(GameState.Battle)));
        Assert.True(SingleBase<TutorialManager>.Instance().IsTryingDrone());
        var battle = Window<ZhuJieMian.UI_BattleUI>(FUIWindowId.BattleUI);
        // The battle's mask and tips stay hidden while the drone prompt is on top; only the
        // prompt's trial button brings up the call step.
        Assert.False(battle.m_tutorial_mask.visible || battle.m_tutorial_tips.visible);
        var hint = Assert.IsType<FUIWindow_WurenjiUIVO>(FUIPopupManager.Instance().GetTopControlWindow());
        ((ZhuJieMian.UI_WurenjiUI)hint.Window).m_com.m_btn_tiyan.onClick.Call();
        Assert.True(battle.m_tutorial_click.visible && battle.m_tutorial_mask.visible);
        Assert.Equal(ConstantsInfoStatic.Tutorial_drone_calltext, battle.m_tutorial_text.text);
        battle.m_btn_drone.onClick.Call();
        Assert.False(battle.m_tutorial_click.visible || battle.m_tutorial_text.visible || battle.m_tutorial_tips.visible);
        Assert.True(PlayerLoop.Exceptions.Count == 0, string.Join("\n----\n", PlayerLoop.Exceptions));
    }
}
