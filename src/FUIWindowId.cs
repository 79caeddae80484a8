/// <summary>
/// One value for each window; the number is the id of its UIWindowPO row, whose name gives the VO
/// class ("FUIWindow_" + name + "VO").
/// </summary>
public enum FUIWindowId
{
    WindowId_Invaild = 0,
    CoverUI = 1001,
    MainUI = 1002,
    BattleUI = 1003,
    BattleWinUI = 1004,
    ArmouryMainUI = 1005,
    guanggaoUI = 1006,
    WaitUI = 1007,
    WaitControlUI = 1008,
    WaitLoginUI = 1009,
    AutoCloseTipUI = 1010,
    TestAdUI = 1011,
    TutorialUI = 1012,
    SignInUI = 1013,
    AchievementUI = 1014,
    meiriUI = 1015,
    NewGunUI = 1016,
    TcGunUI = 1017,
    UnLockPendantUI = 1018,
    GetRewardUI = 1019,
    GetMedalUI = 1020,
    MedalUI = 1021,
    OnlineUI = 1022,
    OfflineUI = 1023,
    SetUI = 1024,
    GMUI = 1025,
    PingJiaUI = 1026,
    HongYunUI = 1027,
    LackOfDamageUI = 1028,
    ChallengeGetBullet = 1029,
    WurenjiUI = 1030,
    WurenjiAwardUI = 1031,
    GuoguanhongbaoUI = 1032,
    GongxiHuodeUI = 1033,
    MyWalletUI = 1034,
    MyRecordUI = 1035,
    GetMoneyListUI = 1036,
    GetMoneyRecord = 1037,
    CunQianGuaiUI = 1038,
    RedPacketUI = 1039,
    RedPacketDetailsUI = 1040,
    ActivityInfoUI = 1041,
    ClockInTaskUI = 1042,
    InviteFriendUI = 1043,
    InvitationCodeUI = 1044,
}

/// <summary>
/// One value for each interface; the number is the id of its UIInterfacePO row, which lists the
/// windows the interface shows.
/// </summary>
public enum FUIInterfaceId
{
    FUIInterfaceId_Invaild = 0,
    Cover = 1,
    Main = 2,
    Battle = 3,
    BattleWin = 4,
    Armoury = 5,
    AutoVideoUI = 6,
}
