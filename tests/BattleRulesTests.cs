/*
 * Checks battle rules against the loaded tables: enemy life taken from a level's row or, without
 * one, from the constants, and a gun's magazine emptying shot by shot and refilling after its load
 * time. Each check loads the tables first.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The rules of the battle classes over the tables: enemy life, coin reward, gun capacity.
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
        // Level 3's row gives no life, so the constants do (ConstantsInfoStatic.json): life 5 * 3^1 + 600, gold 2 * 3^1 + 20.
        UserDataManager.User.level = 3;
        Assert.Equal(615f, levels.GetEenemyALife());
        Assert.Equal(26, levels.GetOneGold(3));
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
        // Starts at 1 because one shot was already fired, so max shots in all empty the magazine.
        for (int i = 1; i < max; i++)
        {
            gun.FireSendMsg();
        }
        Assert.Equal(0, gun.GetCapacity());
        // The cast drops the fraction of a frame, and the two extra frames cover that and the
        // reload's own start.
        PlayerLoop.RunFrames((int)(gun.GetGunData().info.loadSpeed / PlayerLoop.FrameStep) + 2);
        Assert.Equal(max, gun.GetCapacity());
    }
}
