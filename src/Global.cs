using FairyGUI;
using UnityEngine;

/// <summary>
/// Game-wide constants, resource ids and the state of the level being played.
/// </summary>
public static class Global
{
    public const int RES_ID_RECTOR = 200;
    public const int RES_ID_GATLING = 105;

    public const int RES_ID_HURT1 = 5001;
    public const int RES_ID_HURT2 = 5002;
    public const int RES_ID_HURT3 = 5003;
    public const int RES_ID_HURT4 = 5004;
    public const int RES_ID_HURT5 = 5005;
    public const int RES_ID_STATE_BAR = 5010;
    public const int RES_ID_STATE_TRUCK_BAR = 5011;
    public const int RES_ID_DATA_ODING5 = 8001;
    public const int DRONW_EFFECT_BULLET = 7206;

    public const int RES_SPINE_ID_COIN = 10001;
    public const int RES_SPINE_ID_HBAO = 10002;
    public const int RES_SPINE_ID_ROCKET = 10003;
    public const int RES_SPINE_ID_LEVEL_WORD = 10004;
    public const int RES_SPINE_ID_WIN_XH = 10005;

    public const float MAX_DAMEGE = 99999999f;
    public const float HIT_HEAD_RATIO = 2f;
    public const float NEXT_BTN_DELAYTIME = 2f;
    public const int upgreadAtkTeachLevel = 2;
    public static bool usePhysicBreakEffect = true;
    public static bool IsShieldHBao = false;

    public static bool isFormalGame = false;
    public static GameModel GameModel = GameModel.normal;
    public static ChallengeInfoPO curChallengeInfo;
    public static int challengePage;
    public static int TempLevelKillEnemeyCount;
    public static bool isPoupTryGunUI;

    /// <summary>
    /// The game's state is the interface on screen.
    /// </summary>
    public static bool IsGameState(GameState state)
    {
        return (int)FUIManager.Instance().GetCurInterface() == (int)state;
    }

    public static bool IsNotTouchUI()
    {
        return !Stage.isTouchOnUI;
    }

    /// <summary>
    /// Seconds as "hh:mm:ss", e.g. 3725 gives "01:02:05".
    /// </summary>
    public static string GetHMSTime(long seconds)
    {
        return string.Format("{0:D2}:{1:D2}:{2:D2}", seconds / 3600, seconds / 60 % 60, seconds % 60);
    }

    /// <summary>
    /// The battery picture for a charge of 0 to 100: "dianchi_0" when empty up to "dianchi_4" when
    /// over three quarters full.
    /// </summary>
    public static string energyIcon(float energy)
    {
        int level = Mathf.Clamp(Mathf.CeilToInt(energy / 25f), 0, 4);
        return UIPackage.GetItemURL("主界面", "dianchi_" + level);
    }

    /// <summary>
    /// Puts a new copy of the spine prefab resId into the graph named point of com, at the given
    /// scale, and returns it.
    /// </summary>
    public static GameObject ShowUISpine(GComponent com, string point, int resId, float scale = 100)
    {
        GGraph graph = com.GetChild(point).asGraph;
        GameObject obj = SingleBase<ResPrefabManager>.Instance().GetPrefab(resId).gameObject;
        obj.transform.localScale = new Vector3(scale, scale, scale);
        graph.SetNativeObject(new GoWrapper(obj));
        return obj;
    }
}
