using FairyGUI;
using UnityEngine;
using Xunit;

/// <summary>
/// The start's building blocks, each in a fresh game: the UI packages, the tables, the windows.
/// </summary>
public class StartTests
{
    [Fact]
    public void CoverScreenBindsItsChildren() => GameSandbox.Run(typeof(StartTests), nameof(CoverScreen));

    public static void CoverScreen()
    {
        FengMian.FengMianBinder.BindAll();
        UIPackage.AddPackage("UI/FengMian");
        FengMian.UI_CoverUI cover = FengMian.UI_CoverUI.CreateInstance();
        Assert.NotNull(cover.m_progressbar);
        Assert.NotNull(cover.m_login);
        bool clicked = false;
        cover.m_login.onClick.Add(() => clicked = true);
        cover.m_login.onClick.Call();
        Assert.True(clicked);
    }

    [Fact]
    public void TablesLoadAndWindowsOpenAndClose() => GameSandbox.Run(typeof(StartTests), nameof(TablesAndWindows));

    public static void TablesAndWindows()
    {
        GameSandbox.LoadTables();
        Assert.NotEmpty(PropertyManager.GetDic<SoundInfoPO>());
        Assert.NotNull(PropertyManager.GetValue<UIWindowPO>((int)FUIWindowId.WaitUI));

        FairyGUIBinders.bindAll();
        FUIWindowBase vo = FUIPopupManager.Show(FUIWindowId.WaitUI);
        Assert.IsType<FUIWindow_WaitUIVO>(vo);
        Assert.Same(GRoot.inst, vo.Window.parent);
        FUIPopupManager.Close(FUIWindowId.WaitUI);
        Assert.Null(vo.Window.parent);
    }
}
