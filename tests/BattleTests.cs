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
    /// touch surface until the gun takes one; drags then bring the aim onto the target: a first drag
    /// of 10 pixels towards it shows how far a pixel moves the camera (the camera trails the finger
    /// and may take a drag once or twice, so the most seen is kept), the next ones drag the rest of
    /// the target's offset at that rate; then the release fires. Fires nothing and says so when the
    /// target is gone first.
    /// </summary>
    public static bool Shoot(System.Func<Transform> target)
    {
        var scope = GameObject.Find("aim").GetComponent<UnityEngine.UI.Image>();
        var pointer = new UnityEngine.EventSystems.PointerEventData { pointerId = 1 };
        CameraDrag touch = PhysxConfiguration.Instance.CameraTouch;
        Transform camera = PhysxConfiguration.Instance.ShootCamera.transform;
        Assert.True(RunUntil(() => !scope.enabled));
        Assert.True(RunUntil(() =>
        {
            if (target() == null) return true;
            touch.OnPointerDown(pointer);
            return scope.enabled;
        }));
        bool taken = scope.enabled;
        float xRate = 0, yRate = 0;
        for (int drag = 0; taken && drag < 20 && target() != null; drag++)
        {
            Vector3 offset = target().position - camera.position;
            if (Mathf.Abs(offset.x) < 0.05f && Mathf.Abs(offset.y) < 0.05f) break;
            var delta = new Vector2(xRate > 0 ? offset.x / xRate : (offset.x < 0 ? -10 : 10), yRate > 0 ? offset.y / yRate : (offset.y < 0 ? -10 : 10));
            Vector3 from = camera.position;
            touch.OnDrag(new UnityEngine.EventSystems.PointerEventData { pointerId = 1, delta = delta });
            PlayerLoop.RunFrames(30);
            xRate = Rate(xRate, camera.position.x - from.x, delta.x);
            yRate = Rate(yRate, camera.position.y - from.y, delta.y);
        }
        touch.OnPointerUp(pointer);
        return taken;
    }

    /// <summary>The most that a pixel of drag has moved the camera so far.</summary>
    static float Rate(float rate, float moved, float drag) => drag == 0 ? rate : Mathf.Max(rate, moved / drag);

    /// <summary>
    /// What is left to shoot on the page: gold targets first (the last soldier's kill in bullet time
    /// ends the page), then soldiers, flyers and trucks.
    /// </summary>
    static Transform Target()
    {
        RoleManager roles = SingleBase<RoleManager>.Instance();
        Transform gold = PropManager.Instance.Golds.Find(g => g != null);
        if (gold != null) return gold;
        foreach (PhysxRole role in PhysxRoleManager.Instance.Lives)
            if (!role.ToBeKilled()) return role.RoleTransform;
        FlyerControl flyer = roles.Flyers.Find(f => AirplaneManager.Instance.AirAlive(f.transform))
            ?? roles.Trucks.Find(t => TruckManager.Instance.TruckAlive(t.transform));
        return flyer?.transform;
    }

    [Fact]
    public void LevelsAreWonByShotsFromStartButton() => GameSandbox.Run(typeof(BattleTests), nameof(WinPath));

    /// <summary>
    /// Levels 1 and 2 from the main screen's start button, every enemy and gold target shot down;
    /// level 2 has a gold target on its first page and a copter page (2_1) with a flyer, a truck and
    /// a balloon. A shot above the field only spends a bullet.
    /// </summary>
    public static void WinPath()
    {
        GameSandbox.StartGame();
        var nothing = new GameObject("nothing");
        nothing.transform.position = new Vector3(0, 3, 0);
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
            // Level 2's first page is a gold page: its award counts the gold target at KillGoldBrickAward
            // and not its soldier, while the shots pay the soldier's kill and the target's GetOneGold.
            int goldPage = level == 2 ? SingleBase<LevelDataManager>.Instance().GetOneGold(2)
                + ConstantsInfoStatic.KillEnemeyAward - ConstantsInfoStatic.KillGoldBrickAward : 0;
            Assert.Equal(gold + award + goldPage, UserDataManager.GetCurrency(CurrencyType.gold));
        }
        NoExceptions();
    }

    [Fact]
    public void ExplosiveKillsByItsBlastAndThePageWaitsForTheGoldTarget() => GameSandbox.Run(typeof(BattleTests), nameof(BoomAndGold));

    /// <summary>
    /// Level 2's first page played by shots: a shot at the explosive beside the soldier on the box
    /// kills the soldier by its blast (BoomShot); the page waits for the gold target, whose shot pays
    /// GetOneGold(2) gold (GoldenShot) and ends the page.
    /// </summary>
    public static void BoomAndGold()
    {
        GameSandbox.StartGame();
        UserDataManager.User.level = 2;
        UIUtils.LoadLevel(false);
        Window<ZhuJieMian.UI_MainUI>(FUIWindowId.MainUI).m_btn_start.onClick.Call();
        Assert.True(RunUntil(() => Global.IsGameState(GameState.Battle)));
        Transform root = TerrainDataManager.Instance().CurTerrainData().root, boom = null;
        foreach (Transform child in root)
            if (child.gameObject.layer == PhysxConfiguration.PhysxBoom) boom = child;
        Transform gold = PropManager.Instance.Golds[0];
        PhysxRole soldier = PhysxRoleManager.Instance.Lives[0];
        var achievements = UserDataManager.User.achievements;

        Assert.True(Shoot(() => boom));
        Assert.True(RunUntil(() => !soldier.IsAlive()));
        Assert.True(boom == null);
        Assert.Equal(1, achievements[(int)AchievementType.BoomShot]);
        PlayerLoop.RunFrames(120);
        Assert.Equal((0, 1), (UserDataManager.User.page, PropManager.Instance.GetGoldCount()));

        int coins = UserDataManager.GetCurrency(CurrencyType.gold);
        Assert.True(Shoot(() => gold));
        Assert.True(RunUntil(() => UserDataManager.User.page == 1 && PhysxRoleManager.Instance.GetRoleCount() > 0));
        PlayerLoop.RunFrames(60);
        Assert.Equal(coins + SingleBase<LevelDataManager>.Instance().GetOneGold(2), UserDataManager.GetCurrency(CurrencyType.gold));
        Assert.Equal(1, achievements[(int)AchievementType.GoldenShot]);
        NoExceptions();
    }

    [Fact]
    public void HeadShotsHurtTwiceAndCountOnTheKill() => GameSandbox.Run(typeof(BattleTests), nameof(HeadShots));

    /// <summary>
    /// Level 1's first soldier is killed by shots at its head, the next page's first soldier (as
    /// strong) by shots at its body: the head shots hurt twice as much, so they take half as many
    /// shots, and only the head kill counts for the achievement and the gun's head kills.
    /// </summary>
    public static void HeadShots()
    {
        GameSandbox.StartGame();
        Window<ZhuJieMian.UI_MainUI>(FUIWindowId.MainUI).m_btn_start.onClick.Call();
        Assert.True(RunUntil(() => Global.IsGameState(GameState.Battle)));
        UserGun gun = UserDataManager.GetGunData(UserDataManager.User.curGunId);
        int headShots = KillBy("Head");
        Assert.Equal(1, UserDataManager.User.achievements[(int)AchievementType.RoleShotHead]);
        Assert.Equal((1, 1), (gun.killNumber, gun.shotInHead));
        Assert.True(RunUntil(() => UserDataManager.User.page == 1 && PhysxRoleManager.Instance.GetRoleCount() > 0));
        int bodyShots = KillBy("Body");
        Assert.Equal(1, UserDataManager.User.achievements[(int)AchievementType.RoleShotHead]);
        Assert.Equal((2, 1), (gun.killNumber, gun.shotInHead));
        Assert.True(bodyShots > 2);
        Assert.Equal((bodyShots + 1) / 2, headShots);
    }

    /// <summary>Shoots the first soldier on the field at its part of that name until it dies; the shots it took.</summary>
    static int KillBy(string part)
    {
        PhysxRole role = PhysxRoleManager.Instance.Lives[0];
        Transform aim = role.RoleTransform.Find(part);
        int shots = 0;
        while (shots < 100 && Shoot(() => role.IsAlive() ? aim : null)) shots++;
        Assert.False(role.IsAlive());
        return shots;
    }

    [Fact]
    public void LaterSceneCopyOfThePhysicsKeepsTheBattle() => GameSandbox.Run(typeof(BattleTests), nameof(PhysicsCopy));

    /// <summary>
    /// A copy of the scene's physics object (PhysxConfiguration), as a later scene brings one,
    /// destroys itself mid-battle and leaves the live one's managers: the page's soldier is still
    /// on the field, and its kill ends the page.
    /// </summary>
    public static void PhysicsCopy()
    {
        GameSandbox.StartGame();
        Window<ZhuJieMian.UI_MainUI>(FUIWindowId.MainUI).m_btn_start.onClick.Call();
        Assert.True(RunUntil(() => Global.IsGameState(GameState.Battle)));
        new GameObject("Physx").AddComponent<PhysxConfiguration>();
        PlayerLoop.RunFrame();
        KillRoles();
        Assert.True(RunUntil(() => UserDataManager.User.page == 1 && PhysxRoleManager.Instance.GetRoleCount() > 0));
        NoExceptions();
    }

    [Fact]
    public void RocketLevelIsWonByShots() => GameSandbox.Run(typeof(BattleTests), nameof(RocketLevel));

    /// <summary>
    /// Level 4 with the rocket from the main screen's rocket-try button, each page's last soldier
    /// (the boss on page 1) shot until the page is clear: every rocket explodes where it reaches its
    /// target, its hit and its blast landing together, so each of the three kills, the one of the
    /// soldier beside the boss, which is never aimed at, too, comes at a blast, for RocketKillRole;
    /// the level is won by rockets alone and the player's own gun is back after.
    /// </summary>
    public static void RocketLevel()
    {
        GameSandbox.StartGame();
        UserDataManager.User.level = 4;
        UIUtils.LoadLevel(false);
        GunManager guns = SingleMonoBase<GunManager>.GetInstance();
        int own = guns.GetCurrGun().data.gunId;
        Window<ZhuJieMian.UI_MainUI>(FUIWindowId.MainUI).m_btn_try_gun.onClick.Call();
        PlayerLoop.RunFrames(5);
        var win = WinLevel(() =>
        {
            for (int shot = 0; shot < 40 && Shoot(() => PhysxRoleManager.Instance.Lives.FindLast(r => !r.ToBeKilled())?.RoleTransform); shot++)
                Assert.Equal(Global.RES_ID_RECTOR, guns.GetCurrGun().data.gunId);
            Assert.Null(Target());
        });
        Assert.Equal(3, UserDataManager.User.achievements[(int)AchievementType.RocketKillRole]);
        win.m_com.m_btn_next.onClick.Call();
        PlayerLoop.RunFrames(5);
        Assert.Equal(own, guns.GetCurrGun().data.gunId);
        NoExceptions();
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
        NoExceptions();
    }
}
