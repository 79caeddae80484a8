using UnityEngine;
using Xunit;

/// <summary>
/// The rules of the battle classes over the tables: enemy life, coin reward, gun capacity, unlocks.
/// </summary>
public class BattleRulesTests
{
    [Fact]
    public void EnemyLifeAndCoinsComeFromTheTables() => GameSandbox.Run(typeof(BattleRulesTests), nameof(EnemyLifeAndCoins));

    public static void EnemyLifeAndCoins()
    {
        GameSandbox.LoadTables();
        LevelDataManager levels = LevelDataManager.Instance();
        UserDataManager.User.level = 1;
        Assert.Equal(PropertyManager.GetValue<LevelInfoPO>(1).enemyALife, levels.GetEenemyALife());
        // Level 3's row gives no life, so the constants' formula does.
        UserDataManager.User.level = 3;
        float formula = ConstantsInfoStatic.LevelMonsterLifeA * Mathf.Pow(3, ConstantsInfoStatic.LevelMonsterLifeB) + ConstantsInfoStatic.LevelMonsterLifeC;
        Assert.Equal(formula, levels.GetEenemyALife());
        Assert.Equal((int)(ConstantsInfoStatic.LevelOneGoldA * Mathf.Pow(3, ConstantsInfoStatic.LevelOneGoldB) + ConstantsInfoStatic.LevelOneGoldC), levels.GetOneGold(3));
        Assert.Equal("great", levels.GetHitRate(75).name);
    }

    [Fact]
    public void GunEmptiesAsItFiresAndReloads() => GameSandbox.Run(typeof(BattleRulesTests), nameof(GunCapacity));

    public static void GunCapacity()
    {
        GameSandbox.LoadTables();
        GunManager gun = GunManager.GetInstance();
        int max = gun.GetCapacityMax();
        Assert.Equal(PropertyManager.GetValue<GunInfoPO>(UserDataManager.DEF_GUN).capacity, max);
        gun.FireSendMsg();
        Assert.Equal(max - 1, gun.GetCapacity());
        for (int i = 1; i < max; i++)
        {
            gun.FireSendMsg();
        }
        Assert.Equal(0, gun.GetCapacity());
        PlayerLoop.RunFrames((int)(gun.GetGunData().info.loadSpeed / PlayerLoop.FrameStep) + 2);
        Assert.Equal(max, gun.GetCapacity());
    }

    [Fact]
    public void GunUnlocksAfterTheProgressItsRowGives() => GameSandbox.Run(typeof(BattleRulesTests), nameof(GunUnlock));

    public static void GunUnlock()
    {
        GameSandbox.LoadTables();
        GunDataManager guns = GunDataManager.Instance();
        int id = UserDataManager.User.unlockGun.unLockGunId;
        GunInfoPO info = PropertyManager.GetValue<GunInfoPO>(id);
        int wins = (int)System.Math.Ceiling(100.0 / info.unlockodds);
        for (int i = 1; i < wins; i++)
        {
            Assert.Equal(-1, guns.AddLockGunProgress(true));
        }
        Assert.False(guns.IsGunUnLock());
        Assert.Equal(-1, guns.AddLockGunProgress(false));
        Assert.Equal(id, guns.AddLockGunProgress(true));
        Assert.True(guns.IsGunUnLock());
        Assert.Equal(GunDataType.Unclaimed, UserDataManager.GetGunData(id).type);
    }
}
