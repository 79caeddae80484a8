/*
 * Loads the current gun's table row and model and tracks its magazine for the shooting code.
 * GetCurrGun creates the gun from the saved gun id the first time it is needed. ChangeGun replaces
 * the gun, destroying the old model and filling the magazine. The fire path lowers the count and
 * may start the Reload coroutine, and the reloading flag keeps one reload running at a time.
 * ChangeGun and NEXT_BATTLE cancel a running reload with StopAllCoroutines.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// A gun's table row and the values a shot reads from it.
/// </summary>
public class GunData
{
    public int gunId;
    public GunInfoPO info;
    public float atk;
    public int capacity;
    public float motility;

    public GunData(int id)
    {
        gunId = id;
        // The stats are copied once here, so a GunData keeps the values it read at construction.
        info = PropertyManager.GetValue<GunInfoPO>(id);
        atk = info.atk;
        capacity = info.capacity;
        motility = info.motility;
    }
}

/// <summary>
/// The gun in hand: its data and its model, with the "aiming" clip length the scope waits for.
/// </summary>
public class Gun
{
    public GunData data;
    public GameObject model;
    public Animator animator;
    public Transform shotPos;
    public float aimingAnimClipTime;

    public Gun(int id, Transform parent)
    {
        data = new GunData(id);
        // The model is a prefab instance named by the row's resbId; it is parented while keeping
        // its local placement.
        model = SingleBase<ResPrefabManager>.Instance().GetPrefab(data.info.resbId).gameObject;
        model.transform.SetParent(parent, false);
        animator = model.GetComponentInChildren<Animator>();
        shotPos = model.transform.Find("ShotPos");
        // Without an animator or a controller, aimingAnimClipTime stays 0; if several clips are
        // named aiming, the last one's length wins.
        if (animator != null && animator.runtimeAnimatorController != null)
        {
            foreach (AnimationClip clip in animator.runtimeAnimatorController.animationClips)
            {
                if (clip.name == "aiming")
                {
                    aimingAnimClipTime = clip.length;
                }
            }
        }
    }
}

/// <summary>
/// Holds the current gun and its magazine. Every shot takes one bullet; a single-shot or rocket gun
/// recharges after each shot and any gun reloads when empty, over its loadSpeed, then posts
/// RESET_BULLET_END. CHANGE_GUN puts on another gun for the level, level_over_gun the player's own.
/// </summary>
public class GunManager : SingleMonoBase<GunManager>
{
    public bool IsShowStart;

    private Gun curGun;
    private int capacity;
    private bool reloading;

    public static Vector3 Forward
    {
        get
        {
            // Falls back to world forward when there is no configuration or main camera, and uses
            // the shoot camera only while it is enabled.
            PhysxConfiguration config = PhysxConfiguration.Instance;
            if (config == null || config.MainCamera == null)
            {
                return Vector3.forward;
            }
            Camera camera = config.ShootCamera != null && config.ShootCamera.enabled ? config.ShootCamera : config.MainCamera;
            return camera.transform.forward;
        }
    }

    public Vector3 GunShotPos
    {
        get
        {
            Gun gun = GetCurrGun();
            if (gun.shotPos != null)
            {
                return gun.shotPos.position;
            }
            // Without a ShotPos child, the shot starts at the shoot camera.
            return PhysxConfiguration.Instance.ShootCamera.transform.position;
        }
    }

    protected override void Awake()
    {
        base.Awake();
        NotificationCenter.DefaultCenter().AddObserver(this, delegate (Notification notif)
        {
            // Every CHANGE_GUN post must carry an int gun id as its object; any other object makes
            // the cast throw.
            ChangeGun((int)notif.Object);
        }, "CHANGE_GUN");
        NotificationCenter.DefaultCenter().AddObserver(this, delegate (Notification notif)
        {
            ChangeGun(UserDataManager.GetCurGunId());
        }, "level_over_gun");
        NotificationCenter.DefaultCenter().AddObserver(this, delegate (Notification notif)
        {
            // A new battle cancels a pending reload and starts with a full magazine.
            StopAllCoroutines();
            reloading = false;
            capacity = GetCapacityMax();
        }, "NEXT_BATTLE");
    }

    private void ChangeGun(int id)
    {
        // Asking for the gun already held returns at once, so the magazine is not refilled.
        if (curGun != null && curGun.data.gunId == id)
        {
            return;
        }
        if (curGun != null)
        {
            Destroy(curGun.model);
        }
        // The gun hangs from the main camera when one exists, and otherwise from this object.
        Transform parent = PhysxConfiguration.Instance != null && PhysxConfiguration.Instance.MainCamera != null
            ? PhysxConfiguration.Instance.MainCamera.transform : transform;
        curGun = new Gun(id, parent);
        // Any reload started for the old gun is stopped, and the new gun starts full.
        StopAllCoroutines();
        reloading = false;
        capacity = GetCapacityMax();
        UIUtils.SetUIGunShoot(GetCapacityMax(), capacity);
    }

    public Gun GetCurrGun()
    {
        // Every accessor below goes through here, so none of them sees a null gun.
        if (curGun == null)
        {
            ChangeGun(UserDataManager.GetCurGunId());
        }
        return curGun;
    }

    public GunData GetGunData()
    {
        return GetCurrGun().data;
    }

    public float GetGunAtk()
    {
        return GetGunData().atk;
    }

    public int GetCapacity()
    {
        // Called first so that creating the gun fills capacity before it is read; without it, the
        // first read would be 0.
        GetCurrGun();
        return capacity;
    }

    public int GetCapacityMax()
    {
        return GetGunData().capacity;
    }

    public bool IsGatling()
    {
        return GetGunData().gunId == Global.RES_ID_GATLING;
    }

    public void Fire()
    {
        FirePlayAudio();
        FireSendMsg();
    }

    public void FirePlayAudio()
    {
        if (!IsGatling())
        {
            AudioManager.PlaySound((SoundId)GetGunData().info.sound_gun_fire);
        }
    }

    public void FireSendMsg()
    {
        GetCurrGun();
        capacity = Mathf.Max(capacity - 1, 0);
        NotificationCenter.DefaultCenter().PostNotification("SHOOT_BULLET");
        UIUtils.SetUIGunShoot(GetCapacityMax(), capacity);
        GunShootType type = (GunShootType)GetGunData().info.type;
        // Example: a Single_Shot gun with 5 bullets drops to 4 and still starts a reload. An
        // Automatic gun with 5 does not, until a shot brings it to 0.
        bool recharge = type == GunShootType.Single_Shot || type == GunShootType.RPG || GetGunData().gunId == Global.RES_ID_RECTOR;
        // While a reload runs, further shots skip this branch and, in challenge mode, post
        // SHOOT_LATER instead.
        if ((recharge || capacity == 0) && !reloading)
        {
            StartCoroutine(Reload());
        }
        else if (Global.GameModel == GameModel.challenge)
        {
            NotificationCenter.DefaultCenter().PostNotification("SHOOT_LATER");
        }
    }

    private IEnumerator Reload()
    {
        reloading = true;
        yield return new WaitForSeconds(GetGunData().info.loadSpeed);
        // The wait refills only an empty magazine. After a recharge shot with bullets left, the
        // count is kept and only RESET_BULLET_END and the charge follow.
        if (capacity == 0)
        {
            capacity = GetCapacityMax();
            UIUtils.SetUIGunShoot(GetCapacityMax(), capacity);
        }
        reloading = false;
        NotificationCenter.DefaultCenter().PostNotification("RESET_BULLET_END");
        if (Global.GameModel == GameModel.challenge)
        {
            NotificationCenter.DefaultCenter().PostNotification("SHOOT_LATER");
        }
        PlayCharge();
    }

    public void UpdateKillRoles(int kills)
    {
    }

    public void GunActive(bool active)
    {
        GetCurrGun().model.SetActive(active);
    }

    public void PlayAimingAni(float speed)
    {
        Animator animator = GetCurrGun().animator;
        if (animator != null)
        {
            animator.speed = speed;
            animator.Play("aiming", 0, 0);
        }
    }

    /// <summary>
    /// Plays aiming from normalizedTime at the given speed, whereas PlayAimingAni always starts at
    /// 0.
    /// </summary>
    public void RevertAimingAni(float speed, float normalizedTime)
    {
        Animator animator = GetCurrGun().animator;
        if (animator != null)
        {
            animator.speed = speed;
            animator.Play("aiming", 0, normalizedTime);
        }
    }

    public void ResetAnimPos()
    {
        Animator animator = GetCurrGun().animator;
        if (animator != null)
        {
            // Restores normal speed, which the aiming calls may have changed.
            animator.speed = 1;
            animator.Play("idle", 0, 0);
        }
    }

    public void PlayCharge()
    {
        Gun gun = GetCurrGun();
        if (gun.animator != null)
        {
            gun.animator.speed = 1;
            gun.animator.Play("charge", 0, 0);
        }
        // The charge sound plays even when the gun has no animator.
        AudioManager.PlaySound((SoundId)gun.data.info.sound_gun_charge);
    }
}
