using System;
using System.IO;
using FairyGUI;
using UnityEngine;
using Xunit;
using static GameSandbox;

/// <summary>
/// The wallet, from the main screen's withdraw button, against the game-server stand-in: the saved
/// balance and the withdrawal options with their conditions; one refused for its condition, one
/// made, the balance lowered and the record listed; the piggy bank's savings claimed once.
/// </summary>
public class WalletTests
{
    [Fact]
    public void WithdrawalRefusedForItsConditionThenMadeAndListed()
    {
        string dir = Directory.CreateTempSubdirectory("game").FullName;
        var server = new GameServer();
        Environment.SetEnvironmentVariable("GAME_SERVER_URL", server.Start());
        try
        {
            GameSandbox.Run(typeof(WalletTests), nameof(FirstStart), dir);
            // What the server keeps of this player from earlier play: a balance of 0.5 yuan and yesterday's savings.
            server.Keep("user1", 5000, DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd"), 200);
            GameSandbox.Run(typeof(WalletTests), nameof(Withdraw), dir);
        }
        finally
        {
            Environment.SetEnvironmentVariable("GAME_SERVER_URL", null);
            server.Stop();
        }
    }

    static string Tip()
    {
        AllGlobal.UI_AutoCloseTipUI tip = Shown<AllGlobal.UI_AutoCloseTipUI>();
        return tip == null ? null : tip.m_text.text;
    }

    /// <summary>Starts the game, waits for the red-packet service's user and opens the wallet from the main screen.</summary>
    static HongBao.UI_minemoney_1 OpenWallet()
    {
        GameSandbox.StartGame();
        Assert.True(RunUntil(() => TeldanexRedPacketManager.Instance.User != null && TeldanexRedPacketManager.Instance.WithdrawListData != null));
        ((ZhuJieMian.UI_MainUI)FUIManager.Instance().GetWindow(FUIWindowId.MainUI).Window).m_btn_tixian.onClick.Call();
        PlayerLoop.RunFrames(30);
        return Shown<HongBao.UI_MyWalletUI>().m_com;
    }

    public static void FirstStart()
    {
        HongBao.UI_minemoney_1 wallet = OpenWallet();
        Assert.Equal("0红包卷", wallet.m_Text_hbj.text);
        Assert.Empty(PlayerLoop.Exceptions);
    }

    public static void Withdraw()
    {
        HongBao.UI_minemoney_1 wallet = OpenWallet();
        Assert.Equal("5000红包卷", wallet.m_Text_hbj.text);
        Assert.Equal("约0.5元", wallet.m_Text_qian.text);
        Assert.Equal(2, wallet.m_list.numChildren);
        Assert.Equal("0.3元", ((HongBao.UI_Btn_mine_list)wallet.m_list.GetChildAt(0)).m_Text_1.text);
        Assert.Equal("0.5元", ((HongBao.UI_Btn_mine_list)wallet.m_list.GetChildAt(1)).m_Text_1.text);
        Assert.Equal("今日剩余1次", ((HongBao.UI_Btn_mine_list)wallet.m_list.GetChildAt(1)).m_Text_qian.text);

        // Binding the account rebuilds the list.
        GObject before = wallet.m_list.GetChildAt(0);
        wallet.m_btn_bindwechat.onClick.Call();
        Assert.True(RunUntil(() => Tip() == "绑定成功"));
        Assert.True(RunUntil(() => wallet.m_list.GetChildAt(0) != before));
        var small = (HongBao.UI_Btn_mine_list)wallet.m_list.GetChildAt(0);
        var active = (HongBao.UI_Btn_mine_list)wallet.m_list.GetChildAt(1);

        // 0.5 yuan needs 7 days active in a row: refused, nothing changes.
        wallet.m_list.onClickItem.Call(active);
        wallet.m_Btn_lingqu.onClick.Call();
        Assert.True(RunUntil(() => Tip() == "连续活跃7天后可提取"));
        Assert.Equal("5000红包卷", wallet.m_Text_hbj.text);
        Assert.Equal(5000, RedPackManager.Data.allMoney);

        wallet.m_list.onClickItem.Call(small);
        wallet.m_Btn_lingqu.onClick.Call();
        Assert.True(RunUntil(() => Tip() == "提现成功"));
        Assert.Equal("2000红包卷", wallet.m_Text_hbj.text);
        Assert.Equal(2000, RedPackManager.Data.allMoney);
        Assert.Equal("明日再来", small.m_Text_qian.text);

        wallet.m_btn_txjl.onClick.Call();
        Assert.True(RunUntil(() => Shown<HongBao.UI_MyRecordUI>().m_com.m_list.numChildren > 0));
        var record = (HongBao.UI_Com_mine_list)Shown<HongBao.UI_MyRecordUI>().m_com.m_list.GetChildAt(0);
        Assert.Equal("0.3元", record.m_Text_qian.text);
        Assert.Equal("提现失败", record.m_Text_dz.text);   // the stand-in pays nothing out: not "SUCCESS"

        // The piggy bank, back on the main screen: yesterday's savings are claimed once.
        Shown<HongBao.UI_MyRecordUI>().m_com.m_Btn_guanbi.onClick.Call();
        wallet.m_Btn_guanbi.onClick.Call();
        PlayerLoop.RunFrames(30);
        var main = (ZhuJieMian.UI_MainUI)FUIManager.Instance().GetWindow(FUIWindowId.MainUI).Window;
        Assert.Equal("200", main.m_btn_inCunqianguai.m_sl.text);
        main.m_btn_inCunqianguai.onClick.Call();
        HongBao.UI_cunqian_1 bank = Shown<HongBao.UI_CunQianGuaiUI>().m_com;
        Assert.Equal("200", bank.m_Text_money.text);
        bank.m_Btn_lingqu.onClick.Call();
        Assert.True(RunUntil(() => Tip() == "领取成功"));
        Assert.Equal("0", bank.m_Text_money.text);
        Assert.Equal("0", main.m_btn_inCunqianguai.m_sl.text);
        bank.m_Btn_lingqu.onClick.Call();
        Assert.Equal("明日即可领取!", Tip());
        Assert.Empty(PlayerLoop.Exceptions);
    }
}
