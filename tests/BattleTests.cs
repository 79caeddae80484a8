using FairyGUI;
using UnityEngine;
using Xunit;
using static GameSandbox;

/// <summary>
/// A level from the main screen's start button to the win, and the lack-of-damage offer.
/// </summary>
public class BattleTests
{
    /// <summary>
    /// Each soldier on the field is hit as the game's bullet code hits one (a BulletData on the
    /// soldier's PhysxRole, passed by the bullet), with the gun's shot, until it dies.
    /// </summary>
    public static void KillRoles()
    {
        foreach (RoleControl role in SingleBase<RoleManager>.Instance().Roles.ToArray())
        {
            PhysxRole physx = PhysxRoleManager.Instance.GetPhysxRole(role.transform);
            Rigidbody body = role.GetComponentInChildren<Rigidbody>();
            var hit = new RaycastHit { collider = body.GetComponent<Collider>(), distance = 30, point = role.transform.position };
            for (int shot = 0; shot < 100 && physx.IsAlive(); shot++)
            {
                new BulletData(physx, hit, body, new GunShootData().gunHurt).Update(float.MaxValue);
                PlayerLoop.RunFrame();
            }
            Assert.False(physx.IsAlive());
        }
    }

    [Fact]
    public void WinPathFromStartButton() => GameSandbox.Run(typeof(BattleTests), nameof(WinPath));

    public static void WinPath()
    {
        GameSandbox.StartGame();
        Assert.Equal(FUIInterfaceId.Main, FUIManager.Instance().GetCurInterface());
        int level = UserDataManager.User.level;
        int gold = UserDataManager.GetCurrency(CurrencyType.gold);

        var win = WinLevel();
        int award = int.Parse(win.m_com.m_award.m_gold_hd.text);
        Assert.True(award > 0);
        win.m_com.m_btn_next.onClick.Call();
        PlayerLoop.RunFrames(5);
        Assert.Equal(FUIInterfaceId.Main, FUIManager.Instance().GetCurInterface());
        Assert.Equal(level + 1, UserDataManager.User.level);
        Assert.Equal(gold + award, UserDataManager.GetCurrency(CurrencyType.gold));
        Assert.True(PlayerLoop.Exceptions.Count == 0, string.Join("\n----\n", System.Linq.Enumerable.Distinct(System.Linq.Enumerable.Select(PlayerLoop.Exceptions, e => e.ToString()))));
    }

    [Fact]
    public void LackOfDamageUpgradeTakesGoldAndRaisesAttack() => GameSandbox.Run(typeof(BattleTests), nameof(LackOfDamage));

    /// <summary>
    /// From the level the online settings name (LACK_OF_DAMAGE_LEVEL, 50 by default) the second page
    /// offers the upgrade when the attack is far below the enemies' life.
    /// </summary>
    public static void LackOfDamage()
    {
        GameSandbox.StartGame();
        UserDataManager.User.level = 51;
        UserDataManager.AddCurrency(CurrencyType.gold, 1000, false);
        UIUtils.LoadLevel(false);
        float attack = UserDataManager.GetBaseDamage();
        int cost = UserDataManager.GetUpgreadDamageCost();

        Window<ZhuJieMian.UI_MainUI>(FUIWindowId.MainUI).m_btn_start.onClick.Call();
        Assert.True(RunUntil(() => Global.IsGameState(GameState.Battle)));
        Assert.Null(FUIPopupManager.Instance().GetTopControlWindow());
        KillRoles();
        Assert.True(RunUntil(() => FUIPopupManager.Instance().GetTopControlWindow() != null));
        var vo = Assert.IsType<FUIWindow_LackOfDamageUIVO>(FUIPopupManager.Instance().GetTopControlWindow());
        Assert.Equal(1, UserDataManager.User.page);

        var ui = (ZhuJieMian.UI_LackOfDamageUI)vo.Window;
        Assert.True(ui.m_com.m_btn_gold.visible);
        ui.m_com.m_btn_gold.onClick.Call();
        Assert.True(UserDataManager.GetCurrency(CurrencyType.gold) <= 1000 - cost);
        Assert.True(UserDataManager.GetBaseDamage() > attack);
        Assert.True(RunUntil(() => FUIPopupManager.Instance().GetTopControlWindow() == null));
        Assert.True(PlayerLoop.Exceptions.Count == 0, string.Join("\n----\n", System.Linq.Enumerable.Distinct(System.Linq.Enumerable.Select(PlayerLoop.Exceptions, e => e.ToString()))));
    }
}
