/*
 * Holds the scene-wide physics tuning, layer numbers and cameras, and drives the level and
 * bullet-time cycle of the shooting scene. The first instance keeps itself across scene loads. It
 * finds its cameras under the CameraControl object, resolves layer masks and creates the manager
 * singletons, which FixedUpdate then steps while a battle runs. Levels are set up through
 * LoadLevelConfigure, RegisterRole and RegisterProp, and started by LoadLevelEnd. TryNextLevel
 * raises a flag that FixedUpdate turns into ClearLevel and a NEXT_BATTLE notice. BulletTime
 * freezes the managers and switches to a pitched, widened shoot camera that LateUpdate keeps
 * behind the bullet; ResumeTime unfreezes them and restores the camera a second later.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PhysxConfiguration : MonoBehaviour
{
    [HeaderAttribute("爆炸半径")]
    public float BoomExplosionRange = 20f;
    [HeaderAttribute("爆炸力")]
    public float BoomExplosionForce = 500f;
    [HeaderAttribute("引起爆炸的力平方")]
    public float BoomTriggerForceSqr = 9f;
    [HeaderAttribute("物体破碎的力平方")]
    public float BreakableLimitForceSqr = 4f;
    [HeaderAttribute("角色砸死的最小物体速度平方")]
    public float RoleHeavyLimitForceSqr = 1f;
    [HeaderAttribute("角色离平面最小高度")]
    public float RoleGroundLimitDistance = 0.1f;
    [HeaderAttribute("角色摔死的最小高度")]
    public float RoleFallingLimitDistance = 1f;
    [HeaderAttribute("角色重力")]
    public float RoleFallingGravity = 9.81f;

    [NonSerialized]
    public float UnderOutsideBottom = -1000f;

    [NonSerialized]
    public float UnderBoardBottom = -1000f;

    /// <summary>
    /// Multiplier for BulletTimeHitVec, which pushes along the shoot camera's forward axis.
    /// </summary>
    [NonSerialized]
    public float BulletTimeHitForce = 1000f;

    /// <summary>
    /// Starts, and starts again on ClearLevel, at float.MaxValue so that the first board registered
    /// always lowers it; with no board, GetBoardWaterLevel stays huge.
    /// </summary>
    private float BoardWaterLevel = float.MaxValue;

    /// <summary>
    /// Layer names from which Init resolves the masks and layer numbers below.
    /// </summary>
    private static string PhysxNameSolid = "PhysxSolid";
    private static string PhysxNameBoom = "PhysxBoom";
    private static string PhysxNameBreak = "PhysxBreak";
    private static string PhysxNameBullet = "PhysxBullet";
    private static string PhysxNameOutside = "PhysxOutside";
    private static string PhysxNameBoard = "PhysxBoard";
    private static string PhysxNameRole = "PhysxRole";
    private static string PhysxNamePassBullet = "PhysxPassBullet";
    private static string PhysxNameEffect = "PhysxEffect";

    /// <summary>
    /// Tag strings compared in RegisterProp and InitBalloons; Init also passes PhysxTagAirplane as
    /// a layer name.
    /// </summary>
    public static string PhysxTagBalloon = "PhysxBalloon";
    public static string PhysxTagGold = "PhysxGold";
    public static string PhysxTagHead = "PhysxHead";
    public static string PhysxTagAirplane = "PhysxAirplane";
    public static string PhysxTagTruck = "PhysxTruck";

    [NonSerialized]
    public bool InMapEditor;

    [NonSerialized]
    public CameraDrag CameraTouch;

    [NonSerialized]
    public Camera ShootCamera;

    [NonSerialized]
    public Camera _hurtCamera0;

    [NonSerialized]
    public Camera _hurtCamera1;

    [NonSerialized]
    public Camera sightingTargetEffects;

    /// <summary>
    /// Seconds needed to fall RoleFallingLimitDistance from rest under RoleFallingGravity; set in
    /// InitTestLevels and LoadLevelConfigure.
    /// </summary>
    [NonSerialized]
    public float RoleFallingLimitTime;

    /// <summary>
    /// True from BulletTime until one second after ResumeTime; while it is set, SetCamera and
    /// NextLevel do nothing.
    /// </summary>
    [NonSerialized]
    public bool InBulletTime;

    [NonSerialized]
    public Camera MainCamera;

    [NonSerialized]
    public Transform DummyMain;

    [NonSerialized]
    public Gatling_Gun Gatling_Audio;

    private Camera GunCamera;
    public static PhysxConfiguration Instance { get; private set; }

    public static int PhysxMaskBoardOutside;
    public static int PhysxMaskShootRole;
    public static int PhysxMaskCheckGround;

    public static int PhysxSolid;
    public static int PhysxBoom;
    public static int PhysxBreak;
    public static int PhysxRole;
    public static int PhysxBullet;
    public static int PhysxOutside;
    public static int PhysxBoard;
    public static int PhysxPassBullet;
    public static int PhysxEffect;
    public static int PhysxAirplane;

    public int Value { get; set; }

    /// <summary>
    /// Set by NextLevel and consumed by the next FixedUpdate.
    /// </summary>
    private bool next;

    /// <summary>
    /// While this is false, FixedUpdate steps no manager.
    /// </summary>
    private bool battle;

    /// <summary>
    /// False during the first second after LoadLevelEnd.
    /// </summary>
    [NonSerialized]
    public bool LoadLevelFinished;

    /// <summary>
    /// The bullet the shoot camera follows in LateUpdate; null outside bullet time.
    /// </summary>
    private GameObject BulletObject;

    /// <summary>
    /// World-space offsets taken from the shoot camera's axes when bullet time starts, before the
    /// camera is pitched.
    /// </summary>
    private Vector3 BulletCameraUp;
    private Vector3 BulletCameraBack;
    /// <summary>
    /// Shoot camera rotation before the bullet-time pitch, put back by BulletTimeEnd.
    /// </summary>
    private Quaternion CameraRotBack;

    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
            // The object survives scene loads, and Init runs only for this first instance.
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            // A duplicate leaves the live instance's managers as they are.
            Destroy(gameObject);
            return;
        }

        Init();
    }

    public Vector3 BulletTimeHitVec()
    {
        return ShootCamera.transform.forward * BulletTimeHitForce;
    }

    public Vector3 ScreenCenterPos()
    {
        return new Vector3(Screen.width / 2f, Screen.height / 2f, 0);
    }

    public Vector3 ShootCameraScreenPos()
    {
        return ShootCamera.ScreenToWorldPoint(ScreenCenterPos());
    }

    public List<RaycastHit> ShootCameraRaycast(int layer)
    {
        // Casts from the screen centre with unlimited length. Returns null rather than an empty
        // list on a miss, and sorts by distance so index 0 is the nearest hit.
        RaycastHit[] hits = Physics.RaycastAll(ShootCamera.ScreenPointToRay(ScreenCenterPos()), float.MaxValue, layer);

        if (hits.Length == 0) return null;
        else
        {
            List<RaycastHit> raycastHits = new List<RaycastHit>();
            foreach (var hit in hits) raycastHits.Add(hit);
			raycastHits.Sort((RaycastHit hit1, RaycastHit hit2) => hit1.distance.CompareTo(hit2.distance));

            return raycastHits;
        }
    }

    private void Init()
    {
        // Expects a CameraControl whose first child holds CameraMain, Camera and DummyMain. The
        // gun camera is CameraMain's third child when one exists; the hurt and sighting cameras
        // are optional.
        Transform FPS0 = (FindObjectOfType(typeof(CameraControl)) as CameraControl).transform.GetChild(0);
        Transform CameraMain = FPS0.transform.Find("CameraMain");

        MainCamera = CameraMain.GetComponent<Camera>();
        if (CameraMain.childCount > 2) GunCamera = CameraMain.GetChild(2).GetComponent<Camera>();

        ShootCamera = FPS0.transform.Find("Camera").GetComponent<Camera>();

        Transform tfHurt0 = CameraMain.transform.Find("HurtCamera0");
        if (tfHurt0) _hurtCamera0 = tfHurt0.GetComponent<Camera>();

        Transform tfHurt1 = ShootCamera.transform.Find("HurtCamera1");
        if (tfHurt1) _hurtCamera1 = tfHurt1.GetComponent<Camera>();

        Transform sighting_target = ShootCamera.transform.Find("Sighting_target");
        if (sighting_target != null)
        {
            sightingTargetEffects = sighting_target.GetComponent<Camera>();
        }

        DummyMain = FPS0.transform.Find("DummyMain");

        // Masks and layer numbers are filled before the managers and InitTestLevels, whose role
        // and board checks compare against PhysxRole and PhysxBoard.
        PhysxMaskBoardOutside = LayerMask.GetMask(PhysxNameBoard, PhysxNameOutside);
        PhysxMaskShootRole = LayerMask.GetMask(PhysxNameSolid, PhysxNameBoom, PhysxNameBreak, PhysxNameRole, PhysxTagAirplane);
        PhysxMaskCheckGround = LayerMask.GetMask(PhysxNameSolid, PhysxNameBoom, PhysxNameBreak, PhysxNameBoard);

        PhysxSolid = LayerMask.NameToLayer(PhysxNameSolid);
        PhysxBoom = LayerMask.NameToLayer(PhysxNameBoom);
        PhysxBreak = LayerMask.NameToLayer(PhysxNameBreak);
        PhysxRole = LayerMask.NameToLayer(PhysxNameRole);
        PhysxBullet = LayerMask.NameToLayer(PhysxNameBullet);
        PhysxOutside = LayerMask.NameToLayer(PhysxNameOutside);
        PhysxBoard = LayerMask.NameToLayer(PhysxNameBoard);
        PhysxPassBullet = LayerMask.NameToLayer(PhysxNamePassBullet);
        PhysxEffect = LayerMask.NameToLayer(PhysxNameEffect);
        PhysxAirplane = LayerMask.NameToLayer(PhysxTagAirplane);

        // The managers must exist before InitTestLevels registers roles and balloons with them.
        CollisionManager.Instance = new CollisionManager();
        PhysxRoleManager.Instance = new PhysxRoleManager();
        BalloonManager.Instance = new BalloonManager();
        AirplaneManager.Instance = new AirplaneManager();
        TruckManager.Instance = new TruckManager();
        PropEffectManager.Instance = new PropEffectManager();
        PropManager.Instance = new PropManager();
        ShootDataManager.Instance = new ShootDataManager();

        InitTestLevels();

        BulletManager.Instance = new BulletManager();
    }

    public void TryNextLevel()
    {
        // A level ends only when gold, roles, airplanes and trucks are all cleared.
        if (PropManager.Instance.IsGoldClear() && PhysxRoleManager.Instance.IsRoleClear() && AirplaneManager.Instance.IsAirplaneClear() &&
             TruckManager.Instance.IsTruckClear())
        {
            DroneManager.GetInstance().NextLevel();

            // With the Gatling, the switch waits GunNextLevelDelay seconds.
            if (GunManager.GetInstance().IsGatling())
            {
                StartCoroutine(NextLevelDelay(ConstantsInfoStatic.GunNextLevelDelay));
            }
            else NextLevel();
        }
    }

    private IEnumerator NextLevelDelay(float time)
    {
        yield return new WaitForSeconds(time);
        NextLevel();
    }

    private void NextLevel()
    {
        // Ignored during bullet time; DelayClose calls NextLevel again once bullet time has ended.
        if (InBulletTime) return;

        next = true;
    }

    public void ClearLevel()
    {
        battle = false;
        // Reset so the next level's boards set a fresh lowest level.
        BoardWaterLevel = float.MaxValue;

        CollisionManager.Instance.ClearLevel();
        BulletManager.Instance.ClearLevel();
        BalloonManager.Instance.ClearLevel();
        AirplaneManager.Instance.ClearLevel();
        TruckManager.Instance.ClearLevel();
        PhysxRoleManager.Instance.ClearLevel();
        PropEffectManager.Instance.ClearLevel();
        PropManager.Instance.ClearLevel();
        ShootDataManager.Instance.ClearLevel();
        EffectManager.GetInstance().ClearLevel();
    }

    public void LoadLevelEnd()
    {
        NotificationCenter.DefaultCenter().PostNotification("LOAD_LEVEL_END");
        battle = true;
        // LoadLevelFinished turns true one second after this call.
        StartCoroutine(LoadLevelDelay());

        DroneManager.GetInstance().ResumeWait();
    }

    private IEnumerator LoadLevelDelay()
    {
        LoadLevelFinished = false;
        yield return new WaitForSeconds(1f);
        LoadLevelFinished = true;
    }

    void FixedUpdate()
    {
        // The flag is handled on its own: the level is cleared, NEXT_BATTLE is posted, and no
        // manager steps on this tick.
        if (next)
        {
            battle = false;
            next = false;
            ClearLevel();
            NotificationCenter.DefaultCenter().PostNotification("NEXT_BATTLE");
            return;
        }

        if (battle)
        {
            // Managers step in this fixed order; roles are skipped in the map editor.
            if (!InMapEditor) PhysxRoleManager.Instance.FixedUpdate();
            BulletManager.Instance.FixedUpdate();
            PropManager.Instance.FixedUpdate();
            ShootDataManager.Instance.FixedUpdate();
            CollisionManager.Instance.FixedUpdate();
            AirplaneManager.Instance.FixedUpdate();
        }
    }

    public bool IsGoldLevel()
    {
        // Any registered gold makes this a gold level.
        return PropManager.Instance.GetGoldCount() > 0;
    }

    public int GetGoldCount()
    {
        return PropManager.Instance.GetGoldCount();
    }

    public int GetRoleCount()
    {
        return PhysxRoleManager.Instance.GetRoleCount();
    }

    public void RegisterRole(GameObject obj, float mass)
    {
        PhysxRoleManager.Instance.RigisterRole(obj.transform, mass);
    }

    public void RegisterProp(GameObject obj, TerrainElementData data)
    {
        float mass = data.mass;

        // Tags are checked before the board layer, so a tagged object never counts as a board.
        // Airplanes, balloons, gold and boards are not registered as plain props.
        if (obj.tag == PhysxTagAirplane)
        {
            AirplaneManager.Instance.RigisterAirplane(obj);
            return;
        }
        if (obj.tag == PhysxTagBalloon)
        {
            BalloonManager.Instance.RigisterBalloon(obj.transform, mass);
            return;
        }
        if (obj.tag == PhysxTagGold)
        {
            PropManager.Instance.RegisterGold(obj.transform, mass);
            return;
        }

        if (obj.layer == PhysxBoard)
        {
            SetBoardWaterLevel(obj.transform);
            return;
        }

        // For a prop with a cable solver, the Hang sibling under the solver's parent is placed
        // from the level data. The prop is still registered when Hang is missing.
        Filo.CableSolver solver = obj.GetComponentInChildren<Filo.CableSolver>();
        if (solver != null)
        {
            Transform tf = solver.transform.parent.Find("Hang");
            if (tf != null) tf.localPosition = data.changeableChildLocalPos.ToV3();
            else
            {
                Debug.LogError("绳索重物对象Hang找不到！");
            }
        }

        PropManager.Instance.RegisterProp(obj.transform, mass);
    }

    private void InitTestLevels()
    {
        // Only a scene containing an ExportLevelId runs as the map editor; elsewhere this method
        // does nothing.
        if ((FindObjectOfType(typeof(ExportLevelId)) as ExportLevelId) != null) //地图编辑器
        {
            InMapEditor = true;

            UnityEngine.SceneManagement.Scene scene = UnityEngine.SceneManagement.SceneManager.GetActiveScene();
            GameObject[] objs = scene.GetRootGameObjects();
            // Only active root objects are scanned.
            foreach (var obj in objs)
            {
                if (obj.activeInHierarchy)
                {
                    InitRoles(obj.transform);
                    InitBalloons(obj.transform);
                    InitBoard(obj.transform);
                }
            }

            // The battle starts at once here, so FixedUpdate steps the managers from the first
            // tick.
            battle = true;

            // Fall time from rest is t = sqrt(2d/g); the defaults 1 and 9.81 give about 0.45 s.
            RoleFallingLimitTime = Mathf.Sqrt(2 * RoleFallingLimitDistance / RoleFallingGravity);
        }
    }

    private void InitBalloons(Transform transform)
    {
        TerrainRole[] roles = transform.GetComponentsInChildren<TerrainRole>();
        foreach (var role in roles)
        {
            if (role.tag == PhysxTagBalloon)
            {
                FixedJoint joint = role.GetComponentInChildren<FixedJoint>();
                if (joint != null) BalloonManager.Instance.RigisterBalloon(joint);
            }
        }
    }

    private void InitRoles(Transform transform)
    {
        Animator[] animators = transform.GetComponentsInChildren<Animator>();

        foreach (var animator in animators)
        {
            // Only animators on the role layer count as roles, each with a fixed mass of 10.
            if (animator.gameObject.layer == PhysxRole)
            {
                PhysxRoleManager.Instance.RigisterRole(animator.transform, 10f);
            }
        }
    }

    private void InitBoard(Transform transform)
    {
        CollisionListener[] boards = transform.GetComponentsInChildren<CollisionListener>();

        foreach (var board in boards)
        {
            if (board.gameObject.layer == PhysxBoard)
            {
                SetBoardWaterLevel(board.transform);
            }
        }
    }

    public void LoadLevelConfigure(int sceneType)
    {
        float cameraXLow, cameraXHigh, cameraYLow, cameraYHigh;

        // Without a row for this scene type, the tuning keeps its current values and the camera
        // range is ±1000 on both axes.
        LevelPhysxInfoPO data = PropertyManager.GetValue<LevelPhysxInfoPO>(sceneType);
        if (data != null)
        {
            BoomExplosionRange = data.boomRange;
            BoomExplosionForce = data.boomForce;
            BoomTriggerForceSqr = data.boomTrigger;
            BreakableLimitForceSqr = data.breakForce;
            RoleHeavyLimitForceSqr = data.roleHeavyHit;
            RoleGroundLimitDistance = data.roleGround;
            RoleFallingLimitDistance = data.roleFall;
            RoleFallingGravity = data.roleGravity;

            cameraXLow = data.cameraXLow;
            cameraXHigh = data.cameraXHigh;
            cameraYLow = data.cameraYLow;
            cameraYHigh = data.cameraYHigh;

            RoleFallingLimitTime = Mathf.Sqrt(2 * RoleFallingLimitDistance / RoleFallingGravity);
        }
        else
        {
            Debug.LogError("请到关卡表添加关卡配置,id=" + sceneType);

            cameraXLow = -1000f; cameraXHigh = 1000f;
            cameraYLow = -1000f; cameraYHigh = 1000f;
        }

        CameraTouch.CameraInitPos(cameraXLow, cameraXHigh, cameraYLow, cameraYHigh);
    }

    public float GetBoardWaterLevel()
    {
        // Lowest board height plus the ground margin, e.g. boards at 2 and -1 with a margin of 0.1
        // give -0.9.
        return BoardWaterLevel + RoleGroundLimitDistance;
    }

    private void SetBoardWaterLevel(Transform transform)
    {
        float boardLevel = transform.position.y;
        // Keeps the minimum y over every board seen since the last ClearLevel.
        if (BoardWaterLevel > boardLevel)
        {
            BoardWaterLevel = boardLevel;
        }
    }

    private void BulletUseMesh(bool use)
    {
        if (BulletObject != null)
        {
            MeshRenderer meshRender = BulletObject.GetComponentInChildren<MeshRenderer>();
            if (meshRender != null) meshRender.enabled = use;
        }
    }

    private void BulletUseTail(bool use)
    {
        // The first child is taken as the tail.
        if (BulletObject != null && BulletObject.transform.childCount > 0)
            BulletObject.transform.GetChild(0).gameObject.SetActive(use);
    }

    public void BulletHideMesh()
    {
        // Hides both the tail and the mesh of the followed bullet; does nothing when no bullet is
        // followed.
        BulletUseTail(false);
        BulletUseMesh(false);
    }

    public void SetCamera(bool aim)
    {
        // Aim toggles are ignored in bullet time so the bullet view stays on.
        if (InBulletTime) return;

        _setCamera(aim);
    }

    private void _setCamera(bool aim)
    {
        // Aiming enables the shoot camera, the second hurt camera and the sighting effects, and
        // disables the main, first hurt and gun cameras; not aiming reverses this. Audio always
        // follows the main camera's transform.
        ShootCamera.enabled = aim;

        if (_hurtCamera0 != null) _hurtCamera0.enabled = !aim;
        if (_hurtCamera1 != null) _hurtCamera1.enabled = aim;

        if (sightingTargetEffects)
        {
            sightingTargetEffects.enabled = ShootCamera.enabled;
        }

        MainCamera.enabled = !aim;
        AudioManager.GetInstance().SetPostion(MainCamera.transform);

        if (GunCamera != null) GunCamera.enabled = !aim;
    }

    public void Freeze()
    {
        PropManager.Instance.BulletTime();
        BalloonManager.Instance.BulletTime();
        PhysxRoleManager.Instance.BulletTime();
        DroneManager.GetInstance().BulletTime();
        AirplaneManager.Instance.BulletTime();
        TruckManager.Instance.BulletTime();
    }

    public void Resume()
    {
        PropManager.Instance.ResumeTime();
        BalloonManager.Instance.ResumeTime();
        PhysxRoleManager.Instance.ResumeTime();
        DroneManager.GetInstance().ResumeTime();
        AirplaneManager.Instance.ResumeTime();
        TruckManager.Instance.ResumeTime();
    }

    public void BulletTime(GameObject bullet)
    {
        // Editor shots never enter bullet time.
        if (InMapEditor) return;

        AudioManager.PlaySound(SoundId.sound_bullet_time_start, 0);

        InBulletTime = true;
        BulletObject = bullet;

        // The bullet's mesh and tail are forced visible for the close-up.
        BulletUseMesh(true);
        BulletUseTail(true);

        // These offsets use the camera axes before BulletTimeStart pitches the camera.
        BulletCameraBack = ShootCamera.transform.forward * ConstantsInfoStatic.BtCameraBack;
        BulletCameraUp = ShootCamera.transform.up * ConstantsInfoStatic.BtCameraUp;

        // InBulletTime is already true here, so BulletTimeStart calls _setCamera directly,
        // bypassing SetCamera's guard.
        BulletTimeStart();
        Freeze();

        NotificationCenter.DefaultCenter().PostNotification("BULLET_TIME", true);
    }

    public void ResumeTime()
    {
        // Clearing the bullet stops LateUpdate's follow at once, while the camera stays in the
        // bullet-time view for another second.
        BulletObject = null;
        StartCoroutine(DelayClose());

        Resume();
    }

    private IEnumerator DelayClose()
    {
        yield return new WaitForSeconds(1f);
        // BulletTimeEnd runs before InBulletTime clears. NextLevel runs after it, so it is no
        // longer ignored and sets the flag for FixedUpdate to clear the level.
        BulletTimeEnd();
        InBulletTime = false;

        NotificationCenter.DefaultCenter().PostNotification("BULLET_TIME", false);

        NextLevel();
    }

    private void BulletTimeStart()
    {
        CameraRotBack = ShootCamera.transform.rotation;
        Vector3 euler = CameraRotBack.eulerAngles;
        // The pitch and field-of-view changes here are undone by the same amounts in
        // BulletTimeEnd.
        euler.x += ConstantsInfoStatic.BtCameraPitch;

        ShootCamera.transform.rotation = Quaternion.Euler(euler);

        ShootCamera.fieldOfView += ConstantsInfoStatic.BtCameraViewField;
        if (sightingTargetEffects) sightingTargetEffects.fieldOfView = ShootCamera.fieldOfView;

        _setCamera(true);

        // Target animators and the gun stay switched off until BulletTimeEnd.
        TerrainDataManager.Instance().TargetAnimatorEnabled(false);

        GunManager.GetInstance().GunActive(false);
    }

    private void BulletTimeEnd()
    {
        _setCamera(false);
        ShootCamera.transform.rotation = CameraRotBack;
        ShootCamera.fieldOfView -= ConstantsInfoStatic.BtCameraViewField;
        if (sightingTargetEffects) sightingTargetEffects.fieldOfView = ShootCamera.fieldOfView;

        TerrainDataManager.Instance().TargetAnimatorEnabled(true);

        GunManager.GetInstance().GunActive(true);
    }

    void LateUpdate()
    {
        if (BulletObject != null)
        {
            Vector3 pos = BulletObject.transform.position;
            // Runs after Update, so the camera sits behind and above the bullet's final position
            // for the frame.
            ShootCamera.transform.position = pos - BulletCameraBack + BulletCameraUp;
        }
    }

    public void SingleShotRelease()
    {
        CameraTouch.SingleShotRelease();
    }
}
