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

    /// <summary>
    /// One shot as the player fires it: once the last shot is over (the scope closed), presses on the
    /// touch surface until the gun takes one, the shoot camera placed each time as the touch's drag
    /// places it, level with the target as it then is; then the release fires. Fires nothing and says
    /// so when the target is gone first.
    /// </summary>
    public static bool Shoot(System.Func<Transform> target)
    {
        var scope = GameObject.Find("aim").GetComponent<UnityEngine.UI.Image>();
        var pointer = new UnityEngine.EventSystems.PointerEventData { pointerId = 1 };
        Assert.True(RunUntil(() => !scope.enabled));
        Assert.True(RunUntil(() =>
        {
            Transform aim = target();
            if (aim == null) return true;
            PhysxConfiguration.Instance.ShootCamera.transform.localPosition = new Vector3(aim.position.x, aim.position.y, 0);
            PhysxConfiguration.Instance.CameraTouch.OnPointerDown(pointer);
            return scope.enabled;
        }));
        bool taken = scope.enabled;
        PhysxConfiguration.Instance.CameraTouch.OnPointerUp(pointer);
        return taken;
    }

    /// <summary>What is left to shoot on the page: soldiers, then flyers and trucks.</summary>
    static Transform Target()
    {
        RoleManager roles = SingleBase<RoleManager>.Instance();
        foreach (PhysxRole role in PhysxRoleManager.Instance.Lives)
            if (!role.ToBeKilled()) return role.RoleTransform;
        FlyerControl flyer = roles.Flyers.Find(f => AirplaneManager.Instance.AirAlive(f.transform))
            ?? roles.Trucks.Find(t => TruckManager.Instance.TruckAlive(t.transform));
        return flyer?.transform;
    }

    [Fact]
    public void LevelsAreWonByShotsFromStartButton() => GameSandbox.Run(typeof(BattleTests), nameof(WinPath));

    /// <summary>
    /// Levels 1 and 2 from the main screen's start button, every enemy shot down; level 2 has a
    /// copter page (2_1) with a flyer, a truck and a balloon. A shot above the field only spends a bullet.
    /// </summary>
    public static void WinPath()
    {
        GameSandbox.StartGame();
        var nothing = new GameObject("nothing");
        nothing.transform.position = new Vector3(0, 3, 30);
        for (int level = 1; level <= 2; level++)
        {
            Assert.Equal(level, UserDataManager.User.level);
            int gold = UserDataManager.GetCurrency(CurrencyType.gold);
            var win = WinLevel(() =>
            {
                if (UserDataManager.User.page == 0)
                {
                    int bullets = SingleMonoBase<GunManager>.GetInstance().GetCapacity();
                    int alive = PhysxRoleManager.Instance.GetRoleCount();
                    Assert.True(Shoot(() => nothing.transform));
                    Assert.Equal(bullets - 1, SingleMonoBase<GunManager>.GetInstance().GetCapacity());
                    Assert.Equal(alive, PhysxRoleManager.Instance.GetRoleCount());
                }
                for (int shot = 0; shot < 100 && Shoot(Target); shot++) { }
                Assert.Null(Target());
            });
            int award = int.Parse(win.m_com.m_award.m_gold_hd.text);
            Assert.True(award > 0);
            win.m_com.m_btn_next.onClick.Call();
            PlayerLoop.RunFrames(5);
            Assert.Equal(FUIInterfaceId.Main, FUIManager.Instance().GetCurInterface());
            Assert.Equal(gold + award, UserDataManager.GetCurrency(CurrencyType.gold));
        }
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
        Assert.True(ui.m_com.m_btn_gold.visible && !ui.m_com.m_btn_medal.visible);
        ui.m_com.m_btn_gold.onClick.Call();
        Assert.True(UserDataManager.GetCurrency(CurrencyType.gold) <= 1000 - cost);
        Assert.True(UserDataManager.GetBaseDamage() > attack);
        Assert.True(RunUntil(() => FUIPopupManager.Instance().GetTopControlWindow() == null));
        Assert.True(PlayerLoop.Exceptions.Count == 0, string.Join("\n----\n", System.Linq.Enumerable.Distinct(System.Linq.Enumerable.Select(PlayerLoop.Exceptions, e => e.ToString()))));
    }
}
