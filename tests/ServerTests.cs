using System;
using Xunit;
using static GameSandbox;

/// <summary>
/// The game's requests to its servers, against the stand-in server on this machine.
/// </summary>
public class ServerTests
{
    [Fact]
    public void ServerTimeComesFromTheServerMovesOnOrFails() => GameSandbox.Run(typeof(ServerTests), nameof(ServerTime));

    public static void ServerTime()
    {
        GameServer server = new GameServer();
        StubNet.ServerUrl = server.Start();
        try
        {
            // The game's server time, synced on the start, moves on with the time since.
            GameSandbox.StartGame();
            Assert.True(RunUntil(() => TeldanexManager.Instance.IsSycnServiceTime()));
            DateTime synced = TeldanexManager.Instance.GetServiceTime();
            System.Threading.Thread.Sleep(50);
            Assert.True(TeldanexManager.Instance.GetServiceTime() > synced);

            int type = -1;
            long time = 0;
            TeldanexServiceTime.SyncTime((t, value) => { type = t; time = value; });
            Assert.True(RunUntil(() => type >= 0));
            Assert.Equal(1, type);
            Assert.InRange(DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() - time, 0, 60000);

            StubNet.ServerUrl = null;
            type = -1;
            TeldanexServiceTime.SyncTime((t, value) => { type = t; time = value; });
            Assert.True(RunUntil(() => type >= 0));
            Assert.Equal(0, type);
            Assert.Equal(0, time);
        }
        finally
        {
            server.Stop();
        }
    }
}
