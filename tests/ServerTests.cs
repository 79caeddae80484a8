using System;
using System.Threading;
using UnityEngine;
using Xunit;

/// <summary>
/// The game's requests to its servers, against the stand-in server on this machine.
/// </summary>
public class ServerTests
{
    /// <summary>Runs frames until the condition holds, for at most ten seconds.</summary>
    public static void RunUntil(Func<bool> done)
    {
        for (int i = 0; i < 1000 && !done(); i++)
        {
            PlayerLoop.RunFrame();
            Thread.Sleep(10);
        }
        Assert.True(done());
    }

    [Fact]
    public void ServerTimeComesFromTheServerOrFails() => GameSandbox.Run(typeof(ServerTests), nameof(ServerTime));

    public static void ServerTime()
    {
        GameServer server = new GameServer();
        StubNet.ServerUrl = server.Start();
        try
        {
            int type = -1;
            long time = 0;
            TeldanexServiceTime.SyncTime((t, value) => { type = t; time = value; });
            RunUntil(() => type >= 0);
            Assert.Equal(1, type);
            Assert.InRange(DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() - time, 0, 60000);

            StubNet.ServerUrl = null;
            type = -1;
            TeldanexServiceTime.SyncTime((t, value) => { type = t; time = value; });
            RunUntil(() => type >= 0);
            Assert.Equal(0, type);
            Assert.Equal(0, time);
        }
        finally
        {
            server.Stop();
        }
    }

    [Fact]
    public void PromotedGamesRequestIsSignedAsTheServerChecks() => GameSandbox.Run(typeof(ServerTests), nameof(PromotedGames));

    public static void PromotedGames()
    {
        GameServer server = new GameServer();
        StubNet.ServerUrl = server.Start();
        try
        {
            TeldanexBoxList boxList = new GameObject("box").AddComponent<TeldanexBoxList>();
            int result = -1;
            boxList.Connect(r => result = r);
            RunUntil(() => result >= 0);
            Assert.Equal(1, result);
            Assert.Empty(boxList.GetMoreGameListData());
        }
        finally
        {
            server.Stop();
        }
    }
}
