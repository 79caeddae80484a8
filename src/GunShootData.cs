/*
 * Builds one shot's settings from the currently equipped gun, then spawns, launches and finishes
 * its bullet. The constructor copies the gun data and gun info into fields once. BulletTime() must
 * run before CreateNormal or CreateRegister if the shot should use bullet-time speed, pitch, scale
 * and layer, because the bulletTime field stays false until then. Each created bullet is
 * registered with ShootDataManager. HitHumanTryBoom later either explodes it through
 * CollisionManager or restores its speed and schedules its removal. In the map editor the
 * constructor stops early, and the speed and boom checks return fixed editor answers.
 */
using System.Collections.Generic;
using UnityEngine;

public class GunShootData
{
    public bool inMapEditor;

    public bool bulletTime;
    public GameObject bulletObj;

    public float bulletSpeed;
    public bool isRocket;
    public int bulletResId;

    public bool isBoomBullet;
    public float boomRange;
    public float boomForce;

    public List<RaycastHit> raycastHits;

    public float gunHurt;

    public GunShootType gunType = GunShootType.Single_Shot;
    public float firingRate;

    public float motility = 1f;

    public float animScale = 0.5f;
    public float animTotalTime = 1f;

    public float shakeRange;
    public float shakeTime;

    public bool isGatling;

    private bool bulletTimeChangeSpeed;

    public GunShootData()
    {
        inMapEditor = PhysxConfiguration.Instance.InMapEditor;
        // Every gun field keeps its default in the editor; GetBulletSpeed, IsBoomBullet and
        // BulletTime check inMapEditor instead of reading those fields.
        if (inMapEditor) return;

        Gun gun = GunManager.GetInstance().GetCurrGun();

        GunData gunData = gun.data;
        GunInfoPO info = gunData.info;

        float atk = UserDataManager.GetBaseDamage();

        isRocket = gunData.gunId == Global.RES_ID_RECTOR;
        isGatling = gunData.gunId == Global.RES_ID_GATLING;
        // Gun attack plus the user's base damage, e.g. 40 and 10 give 50.
        gunHurt = gunData.atk + atk;

        bulletSpeed = info.bulletSpeed;
        bulletResId = info.bulletResId;

        // Any nonzero bullet type counts as exploding.
        isBoomBullet = info.bulletType != 0;
        boomRange = info.boomRange;
        boomForce = info.boomForce;

        shakeRange = info.shakeRange;
        shakeTime = info.shakeTime;

        // The rocket id overrides the table's type with RPG; every other gun casts its table type.
        if (isRocket)
            gunType = GunShootType.RPG;
        else
            gunType = (GunShootType)info.type;
        firingRate = info.firingRate;

        motility = gunData.motility;

        animScale = info.animAimSpeed;
        // Total aim animation time is the clip length divided by the speed, e.g. a 1.5 s clip at
        // 0.5 lasts 3 s.
        animTotalTime = gun.aimingAnimClipTime / animScale;
    }

    public bool IsBoomBullet()
    {
        if (inMapEditor) return false;
        return isBoomBullet;
    }

    public bool BulletTime()
    {
        if (inMapEditor) return false;
        // Sets the field as well as returning it; rocket and Gatling shots never get bullet time.
        bulletTime = !isRocket && !isGatling;
        return bulletTime;
    }

    public float GetBulletSpeed()
    {
        if (inMapEditor) return 300f;

        // Once BulletTimeChangeVelocity has run, the catch-up speed wins over the bullet-time
        // speed; nothing in this class clears that flag.
        if (bulletTimeChangeSpeed) return ConstantsInfoStatic.BtBulletReachSpeed;
        if (bulletTime) return ConstantsInfoStatic.BtBulletSpeed;
        return bulletSpeed;
    }

    public Vector3 BulletTimeChangeVelocity(Vector3 origin)
    {
        // Scales by catch-up speed over current speed, read before the flag flips. E.g. a
        // bullet-time speed of 30 and a catch-up speed of 120 turn a velocity of 30 into 120.
        Vector3 returnForce = origin * ConstantsInfoStatic.BtBulletReachSpeed / GetBulletSpeed();
        bulletTimeChangeSpeed = true;

        return returnForce;
    }

    public bool IsRocket()
    {
        return isRocket;
    }

    public void HitHumanTryBoom()
    {
        if (bulletObj != null)
        {
            // Exploding bullets are removed at once. Others are first put back to normal speed if
            // they were slowed, then left to the delayed destroy.
            if (IsBoomBullet()) BulletBoom();
            else
            {
                if (bulletTime) BulletTimeEndResumeSpeed();

                ShootDataManager.Instance.DelayDestroy(bulletObj);
            }
        }
    }

    private void BulletTimeEndResumeSpeed()
    {
        // Reverses the bullet-time slowdown, or the catch-up speed after BulletTimeChangeVelocity,
        // e.g. normal 300 and bullet-time 30 multiplies the velocity by 10.
        float zoomValue = bulletSpeed / GetBulletSpeed();

        Vector3 velocity = bulletObj.GetComponent<Rigidbody>().velocity;
        velocity *= zoomValue;

        bulletObj.GetComponent<Rigidbody>().velocity = velocity;
    }

    private void BulletBoom()
    {
        // The position is read before Destroy so the blast happens where the bullet was.
        Vector3 pos = bulletObj.transform.position;
        ShootDataManager.Instance.Destroy(bulletObj);

        CollisionManager.Instance.GunBoom(pos, this);
    }

    public void CreateNormal()
    {
        CreateBullet();

        ShootDataManager.Instance.RegisterBullet(bulletObj, this);
        // Unlike CreateRegister, this schedules removal itself; CreateRegister hands the object
        // back to its caller instead.
        ShootDataManager.Instance.DelayDestroy(bulletObj);
    }

    public GameObject CreateRegister()
    {
        CreateBullet();

        ShootDataManager.Instance.RegisterBullet(bulletObj, this);
        return bulletObj;
    }

    private void CreateBullet()
    {
        Camera shootCamera = PhysxConfiguration.Instance.ShootCamera;

        Vector3 pos = shootCamera.transform.position;
        Quaternion rot = shootCamera.transform.rotation;

        // A caller may preset the hits. Otherwise they are cast once from the screen centre
        // against the board and outside layers, nearest first. They stay null on a miss, which
        // skips the rocket aim below.
        if (raycastHits == null)
        {
            raycastHits = PhysxConfiguration.Instance.ShootCameraRaycast(PhysxConfiguration.PhysxMaskBoardOutside);
        }

        if (isRocket && raycastHits != null)
        {
            Vector3 boardOutsidePos = raycastHits[0].point;
            Camera mainCamera = PhysxConfiguration.Instance.MainCamera;
            Transform dummyMain = PhysxConfiguration.Instance.DummyMain;

            // Rockets launch from the main camera's screen-centre point toward the nearest board
            // or outside hit, rather than from the shoot camera.
            dummyMain.position = mainCamera.ScreenToWorldPoint(PhysxConfiguration.Instance.ScreenCenterPos());
            dummyMain.LookAt(boardOutsidePos);

            pos = dummyMain.position;
            rot = dummyMain.rotation;
        }

        makeBullet(pos, rot);
        // Velocity follows the unpitched rotation, so a bullet-time bullet is tilted by
        // BtBulletPitch but still flies along the aim line.
        addVelocity(rot * Vector3.forward);
        bulletScale();

        // Bullet-time bullets go on the pass-bullet layer; all others go on the normal bullet
        // layer.
        if (bulletTime) bulletObj.layer = PhysxConfiguration.PhysxPassBullet;
        else bulletObj.layer = PhysxConfiguration.PhysxBullet;
    }

    private void bulletScale()
    {
        if (bulletTime)
        {
            // Resource id 301 takes the bullet scale; every other id takes the arrow scale.
            float scale = bulletObj.GetComponent<ResPrefabId>().resId == 301 ?
                ConstantsInfoStatic.BtBulletScale : ConstantsInfoStatic.BtArrowScale;
            bulletObj.transform.localScale = Vector3.one * scale;
        }
    }

    private void addVelocity(Vector3 forward)
    {
        // The direction is normalised so only GetBulletSpeed sets the magnitude.
        bulletObj.GetComponent<Rigidbody>().velocity = forward.normalized * GetBulletSpeed();
    }

    private void makeBullet(Vector3 pos, Quaternion rot)
    {
        if (inMapEditor)
        {
            makeEditorBullet(pos, rot);
            return;
        }

        makeResBullet(pos, rot);
    }

    private void makeEditorBullet(Vector3 pos, Quaternion rot)
    {
        // The editor bullet prefab is loaded from Resources on each call.
        GameObject snipershell = (GameObject)Resources.Load("Map/Bullet/snipershell");
        bulletObj = GameObject.Instantiate(snipershell, pos, rot);
    }

    private void makeResBullet(Vector3 pos, Quaternion rot)
    {
        if (bulletTime) rot = bulletPitch(rot);

        ResPrefabId prefab = SingleBase<ResPrefabManager>.Instance().GetPrefab(bulletResId, pos, rot);
        bulletObj = prefab.gameObject;
    }

    private Quaternion bulletPitch(Quaternion rot)
    {
        Vector3 euler = rot.eulerAngles;
        euler.x += ConstantsInfoStatic.BtBulletPitch;

        return Quaternion.Euler(euler);
    }

    public bool IsSingleShot()
    {
        return gunType == GunShootType.Single_Shot;
    }
}
