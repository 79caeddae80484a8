using System;
using System.IO;
using FairyGUI;
using UnityEngine;
using Xunit;
using static GameSandbox;

/// <summary>
/// The daily sign-in from the main screen's sign button: day 1 claimed once through the red-packet
/// offer, not twice on the same day; the next day, day 2 is claimable.
/// </summary>
public class SignInTests
{
    [Fact]
    public void DayOneIsClaimedOnceAndDayTwoTheNextDay()
    {
        string dir = Directory.CreateTempSubdirectory("game").FullName;
        GameSandbox.Run(typeof(SignInTests), nameof(FirstDay), dir);
        GameSandbox.Run(typeof(SignInTests), nameof(NextDay), dir);
    }

    static QianDao.UI_SignInCom OpenSignIn()
    {
        ZhuJieMian.UI_MainUI main = (ZhuJieMian.UI_MainUI)FUIManager.Instance().GetWindow(FUIWindowId.MainUI).Window;
        main.m_btn_sign.onClick.Call();
        return Shown<QianDao.UI_SignInUI>().m_com;
    }

    /// <summary>
    /// Clicks sign, then opens the red-packet offer, and runs frames until it has answered; says
    /// whether the sign-in window was still up as the offer closed.
    /// </summary>
    static bool Sign(QianDao.UI_SignInCom sign)
    {
        sign.m_btn_sign.onClick.Call();
        Shown<HongBao.UI_GuoguanhongbaoUI>().m_com.m_btn_open.onClick.Call();
        Assert.True(RunUntil(() => Shown<HongBao.UI_GuoguanhongbaoUI>() == null));
        bool open = Shown<QianDao.UI_SignInUI>() != null;
        PlayerLoop.RunFrames(120);
        return open;
    }

    public static void FirstDay()
    {
        GameServer server = new GameServer();
        StubNet.ServerUrl = server.Start();
        try
        {
            GameSandbox.StartGame();
            Assert.True(RunUntil(() => TeldanexRedPacketManager.Instance.User != null));
            int gold = UserDataManager.GetCurrency(CurrencyType.gold);

            QianDao.UI_SignInCom sign = OpenSignIn();
            Assert.Equal(6, sign.m_sign_list.numChildren);
            var day1 = (QianDao.UI_Com_qiandao_item)sign.m_sign_list.GetChildAt(0);
            Assert.True(day1.m_img_cur_data.visible);
            Assert.False(((QianDao.UI_Com_qiandao_item)sign.m_sign_list.GetChildAt(1)).m_img_cur_data.visible);
            Assert.True(sign.m_btn_sign.visible);

            // Day 1's gold flies to the bar before the window closes.
            Assert.True(Sign(sign));
            Assert.True(UserDataManager.GetSignData(1).isalreadyget);
            Assert.Equal(gold + 100, UserDataManager.GetCurrency(CurrencyType.gold));
            Assert.Null(Shown<QianDao.UI_SignInUI>());
            Assert.NotNull(Shown<HongBao.UI_GongxiHuodeUI>());

            sign = OpenSignIn();
            Assert.True(((QianDao.UI_Com_qiandao_item)sign.m_sign_list.GetChildAt(0)).m_img_get.visible);
            Assert.False(sign.m_btn_sign.visible);
            Assert.True(sign.m_btn_signed.visible);
            Assert.False(Sign(sign));
            Assert.Equal(gold + 100, UserDataManager.GetCurrency(CurrencyType.gold));
            Assert.Empty(PlayerLoop.Exceptions);
        }
        finally
        {
            server.Stop();
        }
    }

    public static void NextDay()
    {
        PlayerPrefs.SetString("EveryDayDate", DateTime.Now.AddDays(-1).ToString("yyyyMMdd"));
        GameSandbox.StartGame();
        PlayerLoop.RunFrames(60);
        Assert.True(UserDataManager.GetSignData(1).isalreadyget);

        QianDao.UI_SignInCom sign = OpenSignIn();
        var day2 = (QianDao.UI_Com_qiandao_item)sign.m_sign_list.GetChildAt(1);
        Assert.True(day2.m_img_cur_data.visible);
        Assert.False(day2.m_img_get.visible);
        Assert.True(sign.m_btn_sign.visible);
        Assert.Empty(PlayerLoop.Exceptions);
    }
}
