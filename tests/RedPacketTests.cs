using System;
using System.IO;
using FairyGUI;
using UnityEngine;
using Xunit;
using static GameSandbox;

/// <summary>
/// Red packets on the main screen, against the game-server stand-in: a bubble's packet offered, opened
/// after its advert, its amount added to the balance once and kept; the level packet once per level.
/// </summary>
public class RedPacketTests
{
    [Fact]
    public void BubblePacketOpensAndAddsItsAmountOnce()
    {
        string dir = Directory.CreateTempSubdirectory("game").FullName;
        // Both starts (fresh games) reach the same server through the setting their StubNet reads.
        string setting = Environment.GetEnvironmentVariable("GAME_SERVER_URL");
        var server = new GameServer();
        Environment.SetEnvironmentVariable("GAME_SERVER_URL", server.Start());
        try
        {
            GameSandbox.Run(typeof(RedPacketTests), nameof(BubblePacket), dir);
            GameSandbox.Run(typeof(RedPacketTests), nameof(BalanceKept), dir);
        }
        finally
        {
            Environment.SetEnvironmentVariable("GAME_SERVER_URL", setting);
            server.Stop();
        }
    }

    [Fact]
    public void LevelPacketOpensOncePerLevel() => GameSandbox.Run(typeof(RedPacketTests), nameof(LevelPacket));

    /// <summary>Starts the game and waits for the red-packet service's user (its login on the start).</summary>
    static void Start()
    {
        GameSandbox.StartGame();
        Assert.True(RunUntil(() => TeldanexRedPacketManager.Instance.User != null));
    }

    public static void BubblePacket()
    {
        Start();
        Assert.Equal(0, RedPackManager.Data.allMoney);
        ZhuJieMian.UI_MainUI main = Window<ZhuJieMian.UI_MainUI>(FUIWindowId.MainUI);
        main.m_bubble_1.onClick.Call();
        HongBao.UI_GuoguanhongbaoUI offer = Shown<HongBao.UI_GuoguanhongbaoUI>();
        Assert.NotNull(offer);
        Assert.Null(Shown<HongBao.UI_GongxiHuodeUI>());

        offer.m_com.m_btn_open.onClick.Call();   // the advert, then the packet
        Assert.True(RunUntil(() => Shown<HongBao.UI_GongxiHuodeUI>() != null));
        Assert.Null(offer.parent);
        Assert.Equal(10, RedPackManager.Data.allMoney);
        Assert.Equal(10, TeldanexRedPacketManager.Instance.User.amount);
        Assert.Equal("x10", Shown<HongBao.UI_GongxiHuodeUI>().m_com.m_Text_sl.text);
        Assert.False(main.m_bubble_1.visible);
        Assert.Empty(PlayerLoop.Exceptions);
    }

    public static void BalanceKept()
    {
        Start();
        Assert.Equal(10, RedPackManager.Data.allMoney);
        Assert.Empty(PlayerLoop.Exceptions);
    }

    public static void LevelPacket()
    {
        var server = new GameServer();
        StubNet.ServerUrl = server.Start();
        try
        {
            Start();
            UserDataManager.User.levelRedpacketCount = 1;   // as a level's last page won counts it
            ZhuJieMian.UI_MainUI main = Window<ZhuJieMian.UI_MainUI>(FUIWindowId.MainUI);
            main.m_levelredpack.onClick.Call();
            Shown<HongBao.UI_GuoguanhongbaoUI>().m_com.m_btn_open.onClick.Call();
            Assert.True(RunUntil(() => Shown<HongBao.UI_GongxiHuodeUI>() != null));
            Assert.Equal(10, RedPackManager.Data.allMoney);
            Assert.Equal(0, UserDataManager.User.levelRedpacketCount);

            main.m_levelredpack.onClick.Call();
            Assert.Null(Shown<HongBao.UI_GuoguanhongbaoUI>());
            Assert.Empty(PlayerLoop.Exceptions);
        }
        finally
        {
            server.Stop();
        }
    }
}
