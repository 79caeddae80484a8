/*
 * Builds one battle page at a time and tears down the previous one first. LoadNextLevelData reads
 * the layout and spawns props, then flyers and trucks, then soldiers under a fresh root, handing
 * each to RoleManager, PhysxConfiguration and the truck and airplane managers. The order matters
 * because soldiers look up trucks and props by floor id. curTerrain is the only state kept here.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The level page on the field: its layout and the objects built from it.
/// </summary>
public class TerrainLevel
{
    /// <summary>
    /// Key of the layout asset; a trailing "_0" also resets the kill count on load.
    /// </summary>
    public string battleCode;
    public TerrainLevelData data;
    /// <summary>
    /// Parent of every spawned object; Clear removes the whole page by destroying it.
    /// </summary>
    public Transform root;
    public Transform roleRoot;
}

/// <summary>
/// Builds a level page from its layout "loadId_page" (Resources/Data/Level): props, soldiers,
/// airplanes and trucks, registered with the battle managers, then starts the battle. A missing
/// layout gives an empty page.
/// </summary>
public class TerrainDataManager : SingleBase<TerrainDataManager>
{
    private TerrainLevel curTerrain;

    public TerrainLevel CurTerrainData()
    {
        return curTerrain;
    }

    public void LoadNextLevelData(string battleCode)
    {
        // Runs before building so the old page's registrations are gone before new ones are added.
        Clear();
        // For example, "3_0" resets Global.TempLevelKillEnemeyCount, while "3_1" keeps counting.
        if (battleCode.EndsWith("_0"))
        {
            Global.TempLevelKillEnemeyCount = 0;
        }
        TextAsset asset = SingleMonoBase<ResourceManagerCenter>.GetInstance().LoadAssetToMemory<TextAsset>("Data/Level/" + battleCode, "level", ResourceScope.All);
        TerrainLevel level = new TerrainLevel();
        level.battleCode = battleCode;
        level.data = asset != null ? BXExcelUtil.DeserializeClass<TerrainLevelData>(asset.bytes) : new TerrainLevelData();
        level.root = new GameObject("Terrain_" + battleCode).transform;
        level.roleRoot = new GameObject("Roles").transform;
        // false keeps the identity local transform, so Roles sits exactly on the root.
        level.roleRoot.SetParent(level.root, false);
        curTerrain = level;

        PhysxConfiguration physx = PhysxConfiguration.Instance;
        RoleManager roles = SingleBase<RoleManager>.Instance();

        // Indexed by element order: when no truck has id 2, a soldier with floorRelationId 2
        // stands on the third element spawned here.
        List<Transform> props = new List<Transform>();
        foreach (TerrainElementData e in level.data.elements)
        {
            GameObject obj = Spawn(e.resId, e.transform, level.root);
            props.Add(obj.transform);
            physx.RegisterProp(obj, e);
        }

        // Flyers, trucks included, are spawned before soldiers so SetOnFloor can find a truck by
        // FloorRelationId.
        foreach (FlyerData f in level.data.flyers)
        {
            GameObject obj = Spawn(f.resId, f.transform, level.root);
            GetOrAdd<AirPlane_Copter>(obj);
            FlyerControl flyer = GetOrAdd<FlyerControl>(obj);
            flyer.enemyType = f.enemyType;
            flyer.FloorRelationId = f.floorRelationId;
            flyer.InitData(f, level.root);
            if (f.enemyType == EnemyType.Truck)
            {
                // A failing bar is logged by CreateStateRoot, and loading carries on with the next
                // flyer.
                CreateStateRoot(() => RoleManager.CreateStateRoot(flyer));
                roles.Trucks.Add(flyer);
                TruckManager.Instance.RigisterTruck(obj);
            }
            else
            {
                roles.Flyers.Add(flyer);
                AirplaneManager.Instance.RigisterAirplane(obj);
            }
        }

        foreach (RoleData r in level.data.roles)
        {
            // Soldiers go under roleRoot unless SetOnFloor later moves them to a truck or prop.
            GameObject obj = Spawn(r.resId, r.transform, level.roleRoot);
            GetOrAdd<Animator>(obj);
            RoleControl role = GetOrAdd<RoleControl>(obj);
            role.InitData(r, level.root);
            role.Init();
            CreateStateRoot(() => RoleManager.CreateStateRoot(role));
            roles.Roles.Add(role);
            physx.RegisterRole(obj, r.mass);
            // -1 means standing on nothing; any other id is tried against trucks first, then
            // props.
            if (r.floorRelationId != -1)
            {
                SetOnFloor(role, r.floorRelationId, props);
            }
        }

        roles.ResetRoleLife();
        physx.LoadLevelConfigure(SceneType());
        physx.LoadLevelEnd();
        roles.StartMove();
    }

    private static void SetOnFloor(RoleControl role, int floorId, List<Transform> props)
    {
        // Find returns the first truck with that id, so a truck wins over a prop at the same
        // index.
        FlyerControl truck = SingleBase<RoleManager>.Instance().Trucks.Find(t => t.FloorRelationId == floorId);
        if (truck != null)
        {
            // true keeps the world position, so the soldier stays where the layout put it and then
            // moves with its new parent.
            role.transform.SetParent(truck.transform, true);
            TruckManager.Instance.RegisterRole(floorId, role);
            role.bPlatformRole = true;
        }
        else if (floorId >= 0 && floorId < props.Count)
        {
            // An id outside props, say 7 with five props, leaves the soldier under roleRoot and
            // bPlatformRole untouched.
            role.transform.SetParent(props[floorId], true);
            role.bPlatformRole = true;
        }
    }

    /// <summary>
    /// The life bar is optional: a bar prefab without its Offset parts is logged and left out.
    /// </summary>
    private static void CreateStateRoot(System.Action create)
    {
        try
        {
            create();
        }
        catch (System.Exception e)
        {
            Debug.LogError("state bar:" + e.Message);
        }
    }

    private static int SceneType()
    {
        // A challenge without curChallengeInfo falls back to the level the user is on.
        if (Global.GameModel == GameModel.challenge && Global.curChallengeInfo != null)
        {
            return Global.curChallengeInfo.sceneType;
        }
        return SingleBase<LevelDataManager>.Instance().GetLevelInfo(UserDataManager.User.level).sceneType;
    }

    private static GameObject Spawn(int resId, TerrainTransformData tf, Transform parent)
    {
        GameObject obj = SingleBase<ResPrefabManager>.Instance().GetPrefab(resId).gameObject;
        obj.transform.SetParent(parent, false);
        obj.transform.localPosition = tf.position.ToV3();
        obj.transform.localRotation = tf.quaternion.ToQuaternion();
        obj.transform.localScale = tf.scale.ToV3();
        return obj;
    }

    private static T GetOrAdd<T>(GameObject obj) where T : Component
    {
        // A component already on the prefab is reused and keeps its own settings.
        T c = obj.GetComponent<T>();
        if (c == null)
        {
            c = obj.AddComponent<T>();
        }
        return c;
    }

    private void Clear()
    {
        if (curTerrain == null)
        {
            return;
        }
        PhysxConfiguration.Instance.ClearLevel();
        SingleBase<RoleManager>.Instance().Clear();
        // Destroy takes effect at the end of the frame, so the old objects still exist briefly
        // while curTerrain is already null.
        Object.Destroy(curTerrain.root.gameObject);
        curTerrain = null;
    }

    /// <summary>
    /// Leaving a battle: the field is built again from the page the player now stands on.
    /// </summary>
    public void ResetBattle()
    {
        UIUtils.LoadLevel(false);
    }

    /// <summary>
    /// Pauses or resumes the animation of the soldiers and flyers still alive, as in bullet time.
    /// </summary>
    public void TargetAnimatorEnabled(bool enabled)
    {
        RoleManager roles = SingleBase<RoleManager>.Instance();
        foreach (RoleControl role in roles.Roles)
        {
            // Skips removed soldiers and those without _ani.
            if (role == null || role._ani == null)
            {
                continue;
            }
            PhysxRole physxRole = PhysxRoleManager.Instance.GetPhysxRole(role.transform);
            // Dead soldiers are left as they are, so resuming does not restart their animation.
            if (physxRole != null && physxRole.IsAlive())
            {
                role._ani.enabled = enabled;
            }
        }
        foreach (FlyerControl flyer in roles.Flyers)
        {
            SetAnimator(flyer, enabled, AirplaneManager.Instance.AirAlive(flyer.transform));
        }
        foreach (FlyerControl flyer in roles.Trucks)
        {
            SetAnimator(flyer, enabled, TruckManager.Instance.TruckAlive(flyer.transform));
        }
    }

    private static void SetAnimator(FlyerControl flyer, bool enabled, bool alive)
    {
        // GetComponentInChildren checks the flyer's own object first; a null or destroyed flyer
        // yields no animator.
        Animator animator = flyer != null ? flyer.GetComponentInChildren<Animator>() : null;
        if (animator != null && alive)
        {
            animator.enabled = enabled;
        }
    }
}
