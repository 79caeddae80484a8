using UnityEngine;
using Xunit;

/// <summary>
/// A soldier's states (RoleState_*) change on the Telegrams that RoleControl sends itself.
/// </summary>
public class RoleStateTests
{
    static object State(RoleControl role)
    {
        var machine = (StateMachine<RoleControl>)typeof(RoleControl)
            .GetField("state", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(role);
        return machine.CurrentState;
    }

    [Fact]
    public void HurtAndDeathChangeTheRoleStateOnlyInBattle() => GameSandbox.Run(typeof(RoleStateTests), nameof(HurtAndDeath));

    public static void HurtAndDeath()
    {
        GameSandbox.StartGame();
        RoleControl role = SingleBase<RoleManager>.Instance().Roles[0];
        Assert.IsType<RoleState_1_Idel>(State(role));
        role.Hurt(1);
        // Outside the battle screen the Telegram is dropped.
        Assert.IsType<RoleState_1_Idel>(State(role));

        ((ZhuJieMian.UI_MainUI)FUIManager.Instance().GetWindow(FUIWindowId.MainUI).Window).m_btn_start.onClick.Call();
        for (int i = 0; i < 300 && !Global.IsGameState(GameState.Battle); i++) PlayerLoop.RunFrame();
        role.Hurt(1);
        Assert.IsType<RoleState_7_Hurt>(State(role));
        // Hits that land before the hurt state's next update all count: these two kill together.
        float life = LevelDataManager.Instance().GetEenemyALife();
        role.Hurt(life * 0.6f);
        Assert.IsType<RoleState_7_Hurt>(State(role));
        role.Hurt(life * 0.6f);
        Assert.IsType<RoleState_4_Die>(State(role));
        Assert.Null(PhysxRoleManager.Instance.GetPhysxRole(role.transform));
        Assert.Empty(PlayerLoop.Exceptions);
    }
}
