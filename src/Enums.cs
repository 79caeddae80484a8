/// <summary>
/// Shared enumerations. Several of their values must match numbers stored in data tables or in
/// other enums, because the code casts between them.
/// </summary>
public enum GameModel
{
    normal = 0,
    /// <summary>
    /// Normal is an alias with the same value as normal, so either name compares equal.
    /// </summary>
    Normal = normal,
    challenge = 1,
}

public enum GameState
{
    /// <summary>
    /// Battle has the same number as FUIInterfaceId.Battle, so a cast between the two keeps its
    /// meaning.
    /// </summary>
    Battle = (int)FUIInterfaceId.Battle,
}

public enum SoundId
{
    /// <summary>
    /// GunManager casts a gun row's sound_gun_fire and sound_gun_charge numbers to SoundId, so
    /// those table values have to be among these.
    /// </summary>
    home_bgm = 1,
    sound_ui_click = 2,
    sound_ui_win = 3,
    sound_levelup = 4,
    sound_rpg = 5,
    sound_die_role = 6,
    sound_bullet_time_start = 7,
    sound_ui_baotou = 8,
    sound_ui_hitRatio1 = 9,
    sound_ui_hitRatio2 = 10,
    sound_chinese_1 = 11,
    sound_chinese_2 = 12,
    sound_chinese_8 = 13,
    sound_chinese_9 = 14,
    sound_chinese_uav_1 = 15,
    sound_chinese_uav_2 = 16,
    sound_chinese_uav_3 = 17,
    sound_chinese_uav_4 = 18,
    sound_chinese_uav_5 = 19,
    sound_chinese_uav_6 = 20,
}

public enum CurrencyType
{
    /// <summary>
    /// The armoury reads the medal count: above zero it shows the medal buttons, otherwise the
    /// video ones.
    /// </summary>
    gold = 1,
    medal = 2,
    videoTimes = 3,
}

public enum RewardType
{
    Gold = 1,
    HongBao = 2,
    TiXian = 3,
    Gun = 4,
    UAV = 5,
    Pendant = 6,
    Medal = 7,
    DroneBattery = 8,
    UAV_prop_fire = 9,
    UAV_prop_power = 10,
    UAV_prop_firerate = 11,
}

public enum AchievementType
{
    PassLevel = 1,
    GoldGain = 2,
    UnlockGun = 3,
    RoleShot = 4,
    RoleShotHead = 5,
    RocketKillRole = 6,
    GoldenShot = 7,
    BoomShot = 8,
    BreakableShot = 9,
    BallonShot = 10,
}

public enum EnemyType
{
    None = 0,
    Role = 1,
    Gold = 2,
    Airplane = 3,
    Truck = 4,
}

public enum DroneState
{
    None = 0,
    Wait = 1,
    Go = 2,
    Battle = 3,
    BulletTime = 4,
    Back = 5,
    Fall = 6,
}

public enum GunAttrType
{
    atk = 1,
    capacity = 2,
}

public enum GunDataType
{
    /// <summary>
    /// The armoury picks its buttons from these states: Lock shows unlock progress or a try,
    /// Unclaimed shows a get button, and Owned shows use or change.
    /// </summary>
    Lock = 0,
    Unclaimed = 1,
    Owned = 2,
}

public enum GunShootType
{
    /// <summary>
    /// GunManager casts GunInfoPO.type to this, and after a Single_Shot or RPG shot it starts a
    /// recharge even with bullets left.
    /// </summary>
    Single_Shot = 1,
    Semi_Automatic = 2,
    Automatic = 3,
    RPG = 4,
}

public enum RoleMoveType
{
    walk = 0,
    run = 1,
    downWalk = 2,
    down = 3,
    peekLeft = 4,
    peekRight = 5,
    scareDown = 6,
}

public enum RolePathType
{
    none = 0,
    once = 1,
    loop = 2,
    hover = 3,
    oneway = 4,
}

public enum TutorialType
{
    First_Get_Hongbao = 0,
    First_Win_Update = 1,
    First_Try_RPG = 2,
    Drone_Battle = 3,
    Drone_Sign = 4,
}

public enum TutorialState
{
    Hongbao,
    Upgrade,
    RPG,
    Sign,
    Drone_UI_Call,
    Drone_UI_Battery,
    Drone_UI_Callback,
}

public enum PackType
{
    pack_redpack = 0,
    pack_gold = 1,
    pack_gun = 2,
    pack_newgold_10 = 3,
    pack_pendant = 4,
    pack_battery = 5,
    pack_drone = 6,
}

public enum CoinType
{
    Gold = 1,
}
