using System.IO;
using UnityEngine;
using Xunit;
using static GameSandbox;

/// <summary>
/// The start as the host runs it: logo object, Inlet, cover, main screen; then a second start on the
/// same saved data.
/// </summary>
public class StartGameTests
{
    [Fact]
    public void StartReachesMainScreenAndKeepsProgress()
    {
        string dir = Directory.CreateTempSubdirectory("game").FullName;
        GameSandbox.Run(typeof(StartGameTests), nameof(FirstStart), dir);
        GameSandbox.Run(typeof(StartGameTests), nameof(SecondStart), dir);
    }

    [Fact]
    public void StartWithoutLogoConfigEntersGame() => GameSandbox.Run(typeof(StartGameTests), nameof(NoLogoConfig));

    /// <summary>A channel that shows the logos, with no logo config file beside the game: the start still reaches the main screen.</summary>
    public static void NoLogoConfig()
    {
        BXSDKSettings.Load();
        BXSDKSettings.Values["isSkipJKGZ"] = "false";
        Program.Start();
        // The file is read off the loop, so the frames give it time.
        Assert.True(RunUntil(() => { System.Threading.Thread.Sleep(5); return FUIManager.Instance().GetCurInterface() == FUIInterfaceId.Main; }));
        Assert.Empty(PlayerLoop.Exceptions);
    }

    public static void FirstStart()
    {
        GameSandbox.StartGame();
        PlayerLoop.RunFrames(60);
        ZhuJieMian.UI_MainUI main = Window<ZhuJieMian.UI_MainUI>(FUIWindowId.MainUI);
        Assert.Equal("1", main.m_Com_guanka.m_num_left.m_text.text);
        // A new save starts with 50 gold.
        Assert.Equal("50", main.m_goldbar.m_gold.text);
        UserDataManager.AddCurrency(CurrencyType.gold, 123);
        UserDataManager.SaveCurrency();
        PlayerLoop.RunFrames(60);
        Assert.Equal("173", main.m_goldbar.m_gold.text);
        // Twice the top stage's level (10): the next start shows the strip of the top stage.
        UserDataManager.User.level = 20;
        UserDataManager.SaveUser();
        Assert.Empty(PlayerLoop.Exceptions);
    }

    public static void SecondStart()
    {
        GameSandbox.StartGame();
        PlayerLoop.RunFrames(60);
        ZhuJieMian.UI_MainUI main = Window<ZhuJieMian.UI_MainUI>(FUIWindowId.MainUI);
        Assert.Equal("173", main.m_goldbar.m_gold.text);
        Assert.Equal(9, main.m_com_level.m_List_guanka.numChildren);
        Assert.Empty(PlayerLoop.Exceptions);
    }
}
