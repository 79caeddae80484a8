/*
 * Holds tunable game values as one protobuf-net contract and exposes each through a static
 * property. A constructed or deserialized object becomes the live source once Init stores it in
 * the static instance. Every static getter then reads that object's field at call time, so nothing
 * is cached and later writes to the public fields show up at once. Fields with an initializer keep
 * it when the data lacks their tag, because protobuf-net runs the constructor and assigns only the
 * members present in the stream. Four float fields have no initializer and start at 0. Reading any
 * static property before Init throws NullReferenceException.
 */
using ProtoBuf;

/// <summary>
/// protobuf-net matches members by the numeric tag in each ProtoMember, not by these Name strings.
/// Renaming a field keeps old data readable, but renumbering or reusing a tag does not.
/// </summary>
[ProtoContract(Name = @"ConstantsInfoStatic")]
public class ConstantsInfoStatic
{
    /// <summary>
    /// Shared by every static getter. It is null until Init runs, and it is replaced by whichever
    /// object calls Init last, so only one loaded copy is live at a time.
    /// </summary>
    private static ConstantsInfoStatic instance;
    /// <summary>
    /// Until this runs, every static getter dereferences null. Calling it again on another object
    /// switches all getters to that object's values without copying anything.
    /// </summary>
    public void Init()
    {
        instance = this;
    }

    /// <summary>
    /// Tags run from 1 to 89 without gaps, one per field. FixedSize on a float matches protobuf's
    /// 32-bit fixed encoding, so each float costs four bytes plus its key whatever its value.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name = @"addfirstTryRocketValue", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float addfirstTryRocketValue = 50f;
    /// <summary>
    /// Getters are read-through. This returns 50 only if the loaded data left out tag 1 or carried
    /// 50 itself.
    /// </summary>
    public static float AddfirstTryRocketValue { get { return instance.addfirstTryRocketValue; } }

    /// <summary>
    /// The first-try and repeat values are separate members with their own defaults, 50 and 10, so
    /// changing one leaves the other as it was.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name = @"addTryRocketValue", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float addTryRocketValue = 10f;
    public static float AddTryRocketValue { get { return instance.addTryRocketValue; } }

    /// <summary>
    /// The A, B and C values here are stored independently. Nothing in this class combines them or
    /// checks their range or sign, so whatever the data holds loads as given.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, Name = @"levelAwardGoldA", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float levelAwardGoldA = 50f;
    public static float LevelAwardGoldA { get { return instance.levelAwardGoldA; } }

    [global::ProtoBuf.ProtoMember(4, Name = @"levelAwardGoldB", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float levelAwardGoldB = 0.7f;
    public static float LevelAwardGoldB { get { return instance.levelAwardGoldB; } }

    [global::ProtoBuf.ProtoMember(5, Name = @"levelAwardGoldC", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float levelAwardGoldC = 50f;
    public static float LevelAwardGoldC { get { return instance.levelAwardGoldC; } }

    /// <summary>
    /// Same three-coefficient layout as the gold award values, with defaults 5, 1 and 600; here
    /// they are only read back through their static getters.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, Name = @"levelMonsterLifeA", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float levelMonsterLifeA = 5f;
    public static float LevelMonsterLifeA { get { return instance.levelMonsterLifeA; } }

    [global::ProtoBuf.ProtoMember(7, Name = @"levelMonsterLifeB", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float levelMonsterLifeB = 1f;
    public static float LevelMonsterLifeB { get { return instance.levelMonsterLifeB; } }

    [global::ProtoBuf.ProtoMember(8, Name = @"levelMonsterLifeC", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float levelMonsterLifeC = 600f;
    public static float LevelMonsterLifeC { get { return instance.levelMonsterLifeC; } }

    /// <summary>
    /// No initializer, so this starts at 0f and stays 0 whenever the loaded data leaves tag 9 out.
    /// </summary>
    [global::ProtoBuf.ProtoMember(9, Name = @"levelOneGoldA", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float levelOneGoldA;
    public static float LevelOneGoldA { get { return instance.levelOneGoldA; } }

    [global::ProtoBuf.ProtoMember(10, Name = @"levelOneGoldB", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float levelOneGoldB = 1f;
    public static float LevelOneGoldB { get { return instance.levelOneGoldB; } }

    [global::ProtoBuf.ProtoMember(11, Name = @"levelOneGoldC", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float levelOneGoldC = 20f;
    public static float LevelOneGoldC { get { return instance.levelOneGoldC; } }

    /// <summary>
    /// Defaults are 20 and 1 for A and B. C, declared without an initializer, stays 0 unless tag 14
    /// is present.
    /// </summary>
    [global::ProtoBuf.ProtoMember(12, Name = @"gunDamageA", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float gunDamageA = 20f;
    public static float GunDamageA { get { return instance.gunDamageA; } }

    [global::ProtoBuf.ProtoMember(13, Name = @"gunDamageB", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float gunDamageB = 1f;
    public static float GunDamageB { get { return instance.gunDamageB; } }

    [global::ProtoBuf.ProtoMember(14, Name = @"gunDamageC", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float gunDamageC;
    public static float GunDamageC { get { return instance.gunDamageC; } }

    /// <summary>
    /// Four coefficients, A to D, under tags 15 to 18, so this set carries one more member than the
    /// three-part groups before it.
    /// </summary>
    [global::ProtoBuf.ProtoMember(15, Name = @"gunDamageGoldA", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float gunDamageGoldA = 5f;
    public static float GunDamageGoldA { get { return instance.gunDamageGoldA; } }

    [global::ProtoBuf.ProtoMember(16, Name = @"gunDamageGoldB", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float gunDamageGoldB = 2f;
    public static float GunDamageGoldB { get { return instance.gunDamageGoldB; } }

    [global::ProtoBuf.ProtoMember(17, Name = @"gunDamageGoldC", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float gunDamageGoldC = 90f;
    public static float GunDamageGoldC { get { return instance.gunDamageGoldC; } }

    [global::ProtoBuf.ProtoMember(18, Name = @"gunDamageGoldD", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float gunDamageGoldD = 35f;
    public static float GunDamageGoldD { get { return instance.gunDamageGoldD; } }

    /// <summary>
    /// Tags 19 to 21 follow the same A, B, C pattern, with defaults 12, 1 and 90.
    /// </summary>
    [global::ProtoBuf.ProtoMember(19, Name = @"offlineAwardA", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float offlineAwardA = 12f;
    public static float OfflineAwardA { get { return instance.offlineAwardA; } }

    [global::ProtoBuf.ProtoMember(20, Name = @"offlineAwardB", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float offlineAwardB = 1f;
    public static float OfflineAwardB { get { return instance.offlineAwardB; } }

    [global::ProtoBuf.ProtoMember(21, Name = @"offlineAwardC", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float offlineAwardC = 90f;
    public static float OfflineAwardC { get { return instance.offlineAwardC; } }

    [global::ProtoBuf.ProtoMember(22, Name = @"offlineAwardGoldA", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float offlineAwardGoldA = 4f;
    public static float OfflineAwardGoldA { get { return instance.offlineAwardGoldA; } }

    [global::ProtoBuf.ProtoMember(23, Name = @"offlineAwardGoldB", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float offlineAwardGoldB = 2f;
    public static float OfflineAwardGoldB { get { return instance.offlineAwardGoldB; } }

    [global::ProtoBuf.ProtoMember(24, Name = @"offlineAwardGoldC", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float offlineAwardGoldC = 50f;
    public static float OfflineAwardGoldC { get { return instance.offlineAwardGoldC; } }

    /// <summary>
    /// One of two negative float defaults, with btBulletPitch. As a fixed-size float it still
    /// encodes in four bytes, so the sign costs nothing on the wire.
    /// </summary>
    [global::ProtoBuf.ProtoMember(25, Name = @"offlineAwardGoldD", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float offlineAwardGoldD = -14f;
    public static float OfflineAwardGoldD { get { return instance.offlineAwardGoldD; } }

    /// <summary>
    /// TwosComplement writes ints as plain varints. 3 and 120 each fit in one byte because they are
    /// below 128, and 1000 needs two. A negative int would take ten bytes because it is not
    /// zigzag-encoded.
    /// </summary>
    [global::ProtoBuf.ProtoMember(26, Name = @"offlineminTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int offlineminTime = 3;
    public static int OfflineminTime { get { return instance.offlineminTime; } }

    [global::ProtoBuf.ProtoMember(27, Name = @"offlineMaxTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int offlineMaxTime = 120;
    public static int OfflineMaxTime { get { return instance.offlineMaxTime; } }

    [global::ProtoBuf.ProtoMember(28, Name = @"tryGunNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int tryGunNum = 1;
    public static int TryGunNum { get { return instance.tryGunNum; } }

    /// <summary>
    /// Tags 29 to 39 form the group with the bt prefix: bullet values first, then camera values.
    /// All are plain floats, each read through its own static getter.
    /// </summary>
    [global::ProtoBuf.ProtoMember(29, Name = @"btBulletSpeed", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float btBulletSpeed = 50f;
    public static float BtBulletSpeed { get { return instance.btBulletSpeed; } }

    [global::ProtoBuf.ProtoMember(30, Name = @"btBulletDistance", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float btBulletDistance = 5f;
    public static float BtBulletDistance { get { return instance.btBulletDistance; } }

    [global::ProtoBuf.ProtoMember(31, Name = @"btBulletReachSpeed", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float btBulletReachSpeed = 5f;
    public static float BtBulletReachSpeed { get { return instance.btBulletReachSpeed; } }

    [global::ProtoBuf.ProtoMember(32, Name = @"btBulletScale", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float btBulletScale = 18f;
    public static float BtBulletScale { get { return instance.btBulletScale; } }

    [global::ProtoBuf.ProtoMember(33, Name = @"btArrowScale", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float btArrowScale = 5f;
    public static float BtArrowScale { get { return instance.btArrowScale; } }

    [global::ProtoBuf.ProtoMember(34, Name = @"btBulletRotSpeed", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float btBulletRotSpeed = 300f;
    public static float BtBulletRotSpeed { get { return instance.btBulletRotSpeed; } }

    /// <summary>
    /// btBulletPitch defaults to -5 while btCameraPitch defaults to 5. They are independent
    /// members, so changing one sign does not affect the other.
    /// </summary>
    [global::ProtoBuf.ProtoMember(35, Name = @"btBulletPitch", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float btBulletPitch = -5f;
    public static float BtBulletPitch { get { return instance.btBulletPitch; } }

    [global::ProtoBuf.ProtoMember(36, Name = @"btCameraBack", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float btCameraBack = 15f;
    public static float BtCameraBack { get { return instance.btCameraBack; } }

    [global::ProtoBuf.ProtoMember(37, Name = @"btCameraUp", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float btCameraUp = 2f;
    public static float BtCameraUp { get { return instance.btCameraUp; } }

    [global::ProtoBuf.ProtoMember(38, Name = @"btCameraViewField", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float btCameraViewField = 13f;
    public static float BtCameraViewField { get { return instance.btCameraViewField; } }

    [global::ProtoBuf.ProtoMember(39, Name = @"btCameraPitch", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float btCameraPitch = 5f;
    public static float BtCameraPitch { get { return instance.btCameraPitch; } }

    [global::ProtoBuf.ProtoMember(40, Name = @"bossLifeRatio", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float bossLifeRatio = 3f;
    public static float BossLifeRatio { get { return instance.bossLifeRatio; } }

    [global::ProtoBuf.ProtoMember(41, Name = @"gunShowTimeLag", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float gunShowTimeLag = 8f;
    public static float GunShowTimeLag { get { return instance.gunShowTimeLag; } }

    /// <summary>
    /// Strings use protobuf's length-delimited encoding. The initializer keeps this non-null when
    /// tag 42 is absent, since protobuf-net replaces it only when the stream carries the member.
    /// </summary>
    [global::ProtoBuf.ProtoMember(42, Name = @"tutorial_first_win", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string tutorial_first_win = "";
    public static string Tutorial_first_win { get { return instance.tutorial_first_win; } }

    [global::ProtoBuf.ProtoMember(43, Name = @"levelRedPacketVideoStart", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int levelRedPacketVideoStart = 3;
    public static int LevelRedPacketVideoStart { get { return instance.levelRedPacketVideoStart; } }

    [global::ProtoBuf.ProtoMember(44, Name = @"levelRedPacketVideoLoop", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int levelRedPacketVideoLoop = 3;
    public static int LevelRedPacketVideoLoop { get { return instance.levelRedPacketVideoLoop; } }

    [global::ProtoBuf.ProtoMember(45, Name = @"singleShotDelayTime", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float singleShotDelayTime = 1f;
    public static float SingleShotDelayTime { get { return instance.singleShotDelayTime; } }

    /// <summary>
    /// The default of 1000 is above 127, so as a varint this value takes two bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(46, Name = @"appraiseGame", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int appraiseGame = 1000;
    public static int AppraiseGame { get { return instance.appraiseGame; } }

    /// <summary>
    /// Total, span and minimum default to 5, 0.1 and 3. They are independent floats, and this class
    /// does not require the minimum to be at most the total.
    /// </summary>
    [global::ProtoBuf.ProtoMember(47, Name = @"challengeWaittimeTotal", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float challengeWaittimeTotal = 5f;
    public static float ChallengeWaittimeTotal { get { return instance.challengeWaittimeTotal; } }

    [global::ProtoBuf.ProtoMember(48, Name = @"challengeWaittimeSpan", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float challengeWaittimeSpan = 0.1f;
    public static float ChallengeWaittimeSpan { get { return instance.challengeWaittimeSpan; } }

    [global::ProtoBuf.ProtoMember(49, Name = @"challengeWaittimeMin", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float challengeWaittimeMin = 3f;
    public static float ChallengeWaittimeMin { get { return instance.challengeWaittimeMin; } }

    /// <summary>
    /// These are ints, so a fractional value such as 3.5 cannot be stored. Switching the field to
    /// float would also change its wire type and stop older data for that tag from reading.
    /// </summary>
    [global::ProtoBuf.ProtoMember(50, Name = @"killEnemeyAward", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int killEnemeyAward = 3;
    public static int KillEnemeyAward { get { return instance.killEnemeyAward; } }

    [global::ProtoBuf.ProtoMember(51, Name = @"killGoldBrickAward", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int killGoldBrickAward = 20;
    public static int KillGoldBrickAward { get { return instance.killGoldBrickAward; } }

    /// <summary>
    /// Tags 52 to 60 hold the effectPhysx values. The scale range defaults from 0.4 to 1 and the
    /// two times to 4 and 5, and nothing here checks that min stays below max.
    /// </summary>
    [global::ProtoBuf.ProtoMember(52, Name = @"effectPhysxInitScale", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float effectPhysxInitScale = 1f;
    public static float EffectPhysxInitScale { get { return instance.effectPhysxInitScale; } }

    [global::ProtoBuf.ProtoMember(53, Name = @"effectPhysxDyScaleMin", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float effectPhysxDyScaleMin = 0.4f;
    public static float EffectPhysxDyScaleMin { get { return instance.effectPhysxDyScaleMin; } }

    [global::ProtoBuf.ProtoMember(54, Name = @"effectPhysxDyScaleMax", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float effectPhysxDyScaleMax = 1f;
    public static float EffectPhysxDyScaleMax { get { return instance.effectPhysxDyScaleMax; } }

    [global::ProtoBuf.ProtoMember(55, Name = @"effectPhysxDyScaleTime", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float effectPhysxDyScaleTime = 4f;
    public static float EffectPhysxDyScaleTime { get { return instance.effectPhysxDyScaleTime; } }

    [global::ProtoBuf.ProtoMember(56, Name = @"effectPhysxTotalTime", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float effectPhysxTotalTime = 5f;
    public static float EffectPhysxTotalTime { get { return instance.effectPhysxTotalTime; } }

    [global::ProtoBuf.ProtoMember(57, Name = @"effectPhysxExploForce", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float effectPhysxExploForce = 1000f;
    public static float EffectPhysxExploForce { get { return instance.effectPhysxExploForce; } }

    [global::ProtoBuf.ProtoMember(58, Name = @"effectPhysxExploRadius", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float effectPhysxExploRadius = 50f;
    public static float EffectPhysxExploRadius { get { return instance.effectPhysxExploRadius; } }

    [global::ProtoBuf.ProtoMember(59, Name = @"effectPhysxAtGroundTime", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float effectPhysxAtGroundTime = 1.5f;
    public static float EffectPhysxAtGroundTime { get { return instance.effectPhysxAtGroundTime; } }

    [global::ProtoBuf.ProtoMember(60, Name = @"effectPhysxChangeLvTime", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float effectPhysxChangeLvTime = 1.5f;
    public static float EffectPhysxChangeLvTime { get { return instance.effectPhysxChangeLvTime; } }

    [global::ProtoBuf.ProtoMember(61, Name = @"gunAutomaticAimScale", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float gunAutomaticAimScale = 1.5f;
    public static float GunAutomaticAimScale { get { return instance.gunAutomaticAimScale; } }

    [global::ProtoBuf.ProtoMember(62, Name = @"gunAutomaticAimTime", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float gunAutomaticAimTime = 0.5f;
    public static float GunAutomaticAimTime { get { return instance.gunAutomaticAimTime; } }

    [global::ProtoBuf.ProtoMember(63, Name = @"gunNextLevelDelay", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float gunNextLevelDelay = 1.2f;
    public static float GunNextLevelDelay { get { return instance.gunNextLevelDelay; } }

    /// <summary>
    /// Four rates with defaults 1.4, 0.7, 0.7 and 0.5. They are separate members and are not
    /// required to add up to any total.
    /// </summary>
    [global::ProtoBuf.ProtoMember(64, Name = @"airplaneHurtRateHat", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float airplaneHurtRateHat = 1.4f;
    public static float AirplaneHurtRateHat { get { return instance.airplaneHurtRateHat; } }

    [global::ProtoBuf.ProtoMember(65, Name = @"airplaneHurtRateBody", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float airplaneHurtRateBody = 0.7f;
    public static float AirplaneHurtRateBody { get { return instance.airplaneHurtRateBody; } }

    [global::ProtoBuf.ProtoMember(66, Name = @"airplaneHurtRateTail", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float airplaneHurtRateTail = 0.7f;
    public static float AirplaneHurtRateTail { get { return instance.airplaneHurtRateTail; } }

    [global::ProtoBuf.ProtoMember(67, Name = @"airplaneHurtRateBox", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float airplaneHurtRateBox = 0.5f;
    public static float AirplaneHurtRateBox { get { return instance.airplaneHurtRateBox; } }

    /// <summary>
    /// Tags 68 to 78 mix floats, which use FixedSize, with ints, which use TwosComplement. Moving a
    /// member between the two types changes its wire type as well.
    /// </summary>
    [global::ProtoBuf.ProtoMember(68, Name = @"flyerLifeRatio", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float flyerLifeRatio = 6f;
    public static float FlyerLifeRatio { get { return instance.flyerLifeRatio; } }

    [global::ProtoBuf.ProtoMember(69, Name = @"flyerLifeOne", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float flyerLifeOne = 14000f;
    public static float FlyerLifeOne { get { return instance.flyerLifeOne; } }

    [global::ProtoBuf.ProtoMember(70, Name = @"flyerLifeGoldNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int flyerLifeGoldNum = 40;
    public static int FlyerLifeGoldNum { get { return instance.flyerLifeGoldNum; } }

    /// <summary>
    /// The default of 200 needs two varint bytes, while 40, 10 and 20 around it need one each.
    /// </summary>
    [global::ProtoBuf.ProtoMember(71, Name = @"flyerGoldNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int flyerGoldNum = 200;
    public static int FlyerGoldNum { get { return instance.flyerGoldNum; } }

    [global::ProtoBuf.ProtoMember(72, Name = @"flyerCoinsPercent", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int flyerCoinsPercent = 10;
    public static int FlyerCoinsPercent { get { return instance.flyerCoinsPercent; } }

    [global::ProtoBuf.ProtoMember(73, Name = @"flyerCoinsFinal", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int flyerCoinsFinal = 20;
    public static int FlyerCoinsFinal { get { return instance.flyerCoinsFinal; } }

    [global::ProtoBuf.ProtoMember(74, Name = @"flyerLongestDropTime", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float flyerLongestDropTime = 5f;
    public static float FlyerLongestDropTime { get { return instance.flyerLongestDropTime; } }

    [global::ProtoBuf.ProtoMember(75, Name = @"flyerRocketHurt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int flyerRocketHurt = 2;
    public static int FlyerRocketHurt { get { return instance.flyerRocketHurt; } }

    /// <summary>
    /// Tags 76 and 77 are ints, defaulting to 3 and 5, even though the tutorial members after them
    /// are strings.
    /// </summary>
    [global::ProtoBuf.ProtoMember(76, Name = @"tutorial_drone_start", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int tutorial_drone_start = 3;
    public static int Tutorial_drone_start { get { return instance.tutorial_drone_start; } }

    [global::ProtoBuf.ProtoMember(77, Name = @"tutorial_drone_battery", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int tutorial_drone_battery = 5;
    public static int Tutorial_drone_battery { get { return instance.tutorial_drone_battery; } }

    [global::ProtoBuf.ProtoMember(78, Name = @"flyerEffectSpeed", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float flyerEffectSpeed = 15f;
    public static float FlyerEffectSpeed { get { return instance.flyerEffectSpeed; } }

    /// <summary>
    /// Tags 79, 80, 81, 82 and 84 are strings that start empty, and tag 83 between them is a float.
    /// </summary>
    [global::ProtoBuf.ProtoMember(79, Name = @"tutorial_drone_calltext", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string tutorial_drone_calltext = "";
    public static string Tutorial_drone_calltext { get { return instance.tutorial_drone_calltext; } }

    [global::ProtoBuf.ProtoMember(80, Name = @"tutorial_drone_costtext", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string tutorial_drone_costtext = "";
    public static string Tutorial_drone_costtext { get { return instance.tutorial_drone_costtext; } }

    [global::ProtoBuf.ProtoMember(81, Name = @"tutorial_drone_backtext", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string tutorial_drone_backtext = "";
    public static string Tutorial_drone_backtext { get { return instance.tutorial_drone_backtext; } }

    [global::ProtoBuf.ProtoMember(82, Name = @"droneSignToUnlock", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string droneSignToUnlock = "";
    public static string DroneSignToUnlock { get { return instance.droneSignToUnlock; } }

    [global::ProtoBuf.ProtoMember(83, Name = @"droneAudioVolume", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float droneAudioVolume = 0.5f;
    public static float DroneAudioVolume { get { return instance.droneAudioVolume; } }

    [global::ProtoBuf.ProtoMember(84, Name = @"droneBatteryEmpty", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string droneBatteryEmpty = "";
    public static string DroneBatteryEmpty { get { return instance.droneBatteryEmpty; } }

    /// <summary>
    /// cameraFollowDelay and cameraStopDelay have no initializer, so both are 0 unless tags 85 and
    /// 86 are present.
    /// </summary>
    [global::ProtoBuf.ProtoMember(85, Name = @"cameraFollowDelay", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float cameraFollowDelay;
    public static float CameraFollowDelay { get { return instance.cameraFollowDelay; } }

    [global::ProtoBuf.ProtoMember(86, Name = @"cameraStopDelay", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float cameraStopDelay;
    public static float CameraStopDelay { get { return instance.cameraStopDelay; } }

    /// <summary>
    /// The largest float default here, 20000, is exactly representable in a 32-bit float, so it
    /// round-trips unchanged, as does 14000.
    /// </summary>
    [global::ProtoBuf.ProtoMember(87, Name = @"truckLifeRatio", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float truckLifeRatio = 20000f;
    public static float TruckLifeRatio { get { return instance.truckLifeRatio; } }

    [global::ProtoBuf.ProtoMember(88, Name = @"medalVideos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int medalVideos = 10;
    public static int MedalVideos { get { return instance.medalVideos; } }

    /// <summary>
    /// Tag 89 is the highest in use, so a member added after it needs tag 90 or above to avoid
    /// colliding with an existing one.
    /// </summary>
    [global::ProtoBuf.ProtoMember(89, Name = @"droneShoottimeMin", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float droneShoottimeMin = 0.2f;
    public static float DroneShoottimeMin { get { return instance.droneShoottimeMin; } }

}
