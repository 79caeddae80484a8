/*
 * Fires a shot: it shifts the shoot camera relative to the gun muzzle, casts the ray, and handles
 * each hit by its layer. A BulletTrigger is built when the shot reaches soldiers. FixedUpdate
 * advances the stored triggers until each reports that it is done. Outside the map editor the gun
 * manager is then told the kills. A single shot that hits soldiers plays its audio at once and
 * waits SingleShotWaitTime before it sends the fire message and releases the shot.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BulletManager
{
    #region singleton
    private static BulletManager _instance;
    public static BulletManager Instance
    {
        get { return BulletManager._instance; }
        set { BulletManager._instance = value; }
    }
    #endregion

    private List<BulletTrigger> triggerBullets = new List<BulletTrigger>();
    private Camera shootCamera;

    /// <summary>
    /// This stays at 1 second in the map editor. In play the constructor replaces it with
    /// SingleShotDelayTime.
    /// </summary>
    private float SingleShotWaitTime = 1f;

    public BulletManager()
    {
        shootCamera = PhysxConfiguration.Instance.ShootCamera;

        if (!PhysxConfiguration.Instance.InMapEditor)
        {
            SingleShotWaitTime = ConstantsInfoStatic.SingleShotDelayTime;
        }
    }

    public void ClearLevel()
    {
        triggerBullets.Clear();
    }

    /// <summary>
    /// Triggers that have finished are removed. The loop runs backwards so that removal does not
    /// skip any entries.
    /// </summary>
    public void FixedUpdate()
    {
        for (int i = triggerBullets.Count - 1; i > -1; --i)
        {
            if (triggerBullets[i].Update())
            {
                triggerBullets.RemoveAt(i);
            }
        }
    }

    public void Fire(GunShootData shootData)
    {
        BulletTrigger bulletTrigger = null;

        //  判断 玩家摄像机 和 子弹生产位置的距离，子弹生产器位于 玩家摄像机前方，如果子弹生成器在摄像机背后（或者穿过了摄像机所在平面），那么会生成无效的子弹；
        // 所以这里需要让玩家摄像机 向前移动一定距离如${offset}，使子弹生成器 始终在摄像机前方
        Vector3 gunShootPos = SingleMonoBase<GunManager>.GetInstance().GunShotPos;
        Vector3 cameraPos = shootCamera.transform.position;
        Vector3 cameraToGun = gunShootPos - cameraPos;
        Vector3 forward = shootCamera.transform.rotation * Vector3.forward;
        // This is the muzzle's offset along the view direction. The negated absolute value always
        // moves the camera backwards: with the muzzle 0.3 ahead, the dot is 0.3, it becomes -0.3,
        // and the camera steps 0.3 back.
        float dotProduct = Vector3.Dot(cameraToGun, forward);   
        dotProduct = -Mathf.Abs(dotProduct);
        Vector3 offset = forward * dotProduct;
        shootCamera.transform.position += offset;

        //需要射线命中的 Layer 发射的射线
        List<RaycastHit> hits = PhysxConfiguration.Instance.ShootCameraRaycast(PhysxConfiguration.PhysxMaskShootRole);
        shootData.raycastHits = hits;
        var roleKills = 0;

        BulletDataList bulletRoleData = null;
        var airplaneHit = false;

        if (hits != null)
        {
            for (int i = 0; i < hits.Count; ++i)
            {
                var rigidbody = hits[i].rigidbody;
                var gameObject = rigidbody.gameObject;
                int layer = gameObject.layer;

                // The first boom or solid body records its hit and ends the scan.
                if (layer == PhysxConfiguration.PhysxBoom || layer == PhysxConfiguration.PhysxSolid)
                {
                    ShootDataManager.Instance.AddHit(gameObject, hits[i], shootData);
                    break;
                }
                else if (layer == PhysxConfiguration.PhysxBreak)
                {
                    // Breakable bodies record a hit but let the ray go on.
                    ShootDataManager.Instance.AddHit(gameObject, hits[i], shootData);
                }
                else if (layer == PhysxConfiguration.PhysxRole && bulletRoleData == null)
                {
                    bulletRoleData = new BulletDataList(hits, shootData.gunHurt);
                    if (!bulletRoleData.Empty())
                    {
                        roleKills = bulletRoleData.Kill();
                        bulletTrigger = new BulletTrigger(bulletRoleData, shootData);
                    }
                }
                else if (!airplaneHit && layer == PhysxConfiguration.PhysxAirplane 
                    && gameObject.tag != PhysxConfiguration.PhysxTagAirplane)
                {
                    ShootDataManager.Instance.AddHit(gameObject, hits[i], shootData);
                    airplaneHit = true;
                }
            }
        }

        if (bulletTrigger != null)
        {
            triggerBullets.Add(bulletTrigger);
        }
        else
        {
            // When no soldiers were reached, a normal bullet is created instead of a tracked one.
            shootData.CreateNormal();
        }

        // In bullet time the camera keeps its shifted position. Otherwise the offset is undone.
        if (!PhysxConfiguration.Instance.InBulletTime)
        {
            shootCamera.transform.position -= offset;
        }

        if (!PhysxConfiguration.Instance.InMapEditor)
        {
            SingleMonoBase<GunManager>.GetInstance().UpdateKillRoles(roleKills);

            // A single shot that reaches soldiers delays its fire message through DelaySendFire.
            // Every other shot fires at once.
            if (shootData.IsSingleShot())
            {
                if (bulletTrigger != null)
                {
                    SingleMonoBase<GunManager>.GetInstance().FirePlayAudio();
                    SingleMonoBase<CoroutineManger>.GetInstance().StartCoroutine(DelaySendFire());
                }
                else
                {
                    SingleMonoBase<GunManager>.GetInstance().Fire();
                    PhysxConfiguration.Instance.SingleShotRelease();
                }
            }
            else
            {
                SingleMonoBase<GunManager>.GetInstance().Fire();
            }
        }
    }

    private IEnumerator DelaySendFire()
    {
        yield return new WaitForSeconds(SingleShotWaitTime);

        SingleMonoBase<GunManager>.GetInstance().FireSendMsg();
        PhysxConfiguration.Instance.SingleShotRelease();
    }
}
