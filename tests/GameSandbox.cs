using System;
using System.IO;
using System.Reflection;
using System.Runtime.Loader;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs a test's static method in a fresh copy of the game: the game, the stand-ins and this
/// assembly are loaded anew, so every singleton and static starts as on a new start of the game.
/// </summary>
public class GameSandbox : AssemblyLoadContext
{
    private static readonly string[] Fresh = { "Game", "Stubs", "Host", "Tests", "protobuf-net", "protobuf-net.Core", "LitJson", "ICSharpCode.SharpZipLib" };
    private readonly string _dir = AppContext.BaseDirectory;

    private GameSandbox() : base(true) { }

    protected override Assembly Load(AssemblyName name)
    {
        return Array.IndexOf(Fresh, name.Name) >= 0 ? LoadFromAssemblyPath(Path.Combine(_dir, name.Name + ".dll")) : null;
    }

    /// <summary>
    /// Loads the tables as the start does, on the player loop.
    /// </summary>
    public static void LoadTables()
    {
        SingleMonoBase<CoroutineManger>.GetInstance().StartCoroutine(PropertyManager.Instance().LoadProtoData());
        UnityEngine.PlayerLoop.RunFrames(3);
    }

    /// <summary>
    /// Starts the game through the host's own Program.Start and runs frames until the
    /// main interface is up.
    /// </summary>
    public static void StartGame(int maxFrames = 600)
    {
        Program.Start();
        Xunit.Assert.True(RunUntil(() => FUIManager.Instance().GetCurInterface() == FUIInterfaceId.Main, maxFrames),
            "not on the main screen; " + string.Join("\n", UnityEngine.PlayerLoop.Exceptions));
    }

    /// <summary>The window of an interface that is shown, by its id.</summary>
    public static T Window<T>(FUIWindowId id) where T : FairyGUI.GComponent => (T)FUIManager.Instance().GetWindow(id).Window;

    /// <summary>The topmost component of that type on the screen, or null.</summary>
    public static T Shown<T>() where T : FairyGUI.GObject
    {
        for (int i = FairyGUI.GRoot.inst.numChildren - 1; i >= 0; i--)
            if (FairyGUI.GRoot.inst.GetChildAt(i) is T found)
                return found;
        return null;
    }

    /// <summary>Runs frames until the condition holds, at most the given number; says whether it holds.</summary>
    public static bool RunUntil(Func<bool> done, int frames = 1200)
    {
        for (int i = 0; i < frames && !done(); i++)
        {
            UnityEngine.PlayerLoop.RunFrame();
            if (StubNet.ServerUrl != null)
                System.Threading.Thread.Sleep(5);   // the server's answers come on a later frame
        }
        return done();
    }

    /// <summary>Asserts that the game's code threw nothing inside the loop; the message lists each exception once.</summary>
    public static void NoExceptions()
    {
        Xunit.Assert.True(UnityEngine.PlayerLoop.Exceptions.Count == 0,
            string.Join("\n----\n", System.Linq.Enumerable.Distinct(System.Linq.Enumerable.Select(UnityEngine.PlayerLoop.Exceptions, e => e.ToString()))));
    }

    /// <summary>The row of an achievement on the achievements window.</summary>
    public static ChengJiu.UI_Com_list_1 Row(ChengJiu.UI_AchievementUI ui, AchievementType type)
    {
        for (int i = 0; ; i++)
            if (((AchievementInfoPO)ui.m_list.GetChildAt(i).data).id == (int)type)
                return (ChengJiu.UI_Com_list_1)ui.m_list.GetChildAt(i);
    }

    /// <summary>
    /// From the main screen's start button through each page of the level, cleared by
    /// <paramref name="clearPage"/> (its soldiers killed when null), to the win screen once its next
    /// button shows.
    /// </summary>
    public static ZhuJieMian.UI_BattleWinUI WinLevel(Action clearPage = null)
    {
        int pages = SingleBase<LevelDataManager>.Instance().CurLevelPageNum();
        Window<ZhuJieMian.UI_MainUI>(FUIWindowId.MainUI).m_btn_start.onClick.Call();
        Xunit.Assert.True(RunUntil(() => Global.IsGameState(GameState.Battle)));
        for (int page = 0; page < pages; page++)
        {
            Xunit.Assert.Equal(page, UserDataManager.User.page);
            Xunit.Assert.NotEmpty(PhysxRoleManager.Instance.Lives);
            (clearPage ?? BattleTests.KillRoles)();
            Xunit.Assert.True(RunUntil(() => FUIManager.Instance().GetCurInterface() == FUIInterfaceId.BattleWin
                || UserDataManager.User.page > page && PhysxRoleManager.Instance.GetRoleCount() > 0));
        }
        Xunit.Assert.Equal(FUIInterfaceId.BattleWin, FUIManager.Instance().GetCurInterface());
        var win = Window<ZhuJieMian.UI_BattleWinUI>(FUIWindowId.BattleWinUI);
        Xunit.Assert.True(RunUntil(() => win.m_com.m_btn_next.visible));
        return win;
    }

    /// <summary>
    /// Calls the public static method <paramref name="method"/> of <paramref name="type"/> in a fresh
    /// game whose saved data lives in <paramref name="dataDir"/> (a new folder when null).
    /// </summary>
    public static void Run(Type type, string method, string dataDir = null)
    {
        GameSandbox sandbox = new GameSandbox();
        try
        {
            Assembly tests = sandbox.LoadFromAssemblyPath(type.Assembly.Location);
            Assembly stubs = sandbox.LoadFromAssemblyName(typeof(UnityEngine.Application).Assembly.GetName());
            stubs.GetType("UnityEngine.Application").GetProperty("persistentDataPath")
                .SetValue(null, dataDir ?? Directory.CreateTempSubdirectory("game").FullName);
            tests.GetType(type.FullName).GetMethod(method).Invoke(null, null);
        }
        catch (TargetInvocationException e)
        {
            System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
        }
        finally
        {
            sandbox.Unload();
        }
    }
}
