/*
 * Follows a bullet's simulated travel toward a raycast hit and applies the hit once the bullet
 * would have reached it; Update returns true when the entry is finished.
 */
using UnityEngine;

public class GunHitData
{
    private float distance;
    private GunShootData shootData;

    public GameObject hitObj;
    public float hitDistance;
    public Vector3 hitPoint;

    private float GetBulletSpeed()
    {
        return shootData.GetBulletSpeed();
    }

    public GunHitData(GameObject obj, RaycastHit hit, GunShootData data)
    {
        hitObj = obj;
        hitDistance = hit.distance;
        hitPoint = hit.point;
        shootData = data;
    }

    /// <summary>
    /// Each call adds one fixed step of travel: at speed 100 and a 0.02 s step that is 2 units, so
    /// a hit 15 units away triggers on the eighth call (16 &gt; 15).
    /// </summary>
    public bool Update()
    {
        if (hitObj == null)
        {
            return true;
        }

        distance += Time.fixedDeltaTime * GetBulletSpeed();
        //如果物体被销毁，销毁此数据
        //如果距离已经达到触发点
        if (distance > hitDistance)
        {
            //爆炸
            if (hitObj.layer == PhysxConfiguration.PhysxBoom)
            {
                CollisionManager.Instance.AddBoomList(hitObj);
            }
            //破碎
            else if (hitObj.layer == PhysxConfiguration.PhysxBreak)
            {
                CollisionManager.Instance.BreakableEffect(hitObj);
            }
            else if (hitObj.layer == PhysxConfiguration.PhysxAirplane)
            {
                //飞车受伤
                if (hitObj.tag == PhysxConfiguration.PhysxTagTruck)
                {
                    TruckManager.Instance.TruckHit(hitObj, shootData);
                }
                else
                {
                    AirplaneManager.Instance.AirHit(hitObj, shootData);
                }
                // Only airplane and truck hits show the bullet effect and remove the bullet here.
                PropEffectManager.Instance.PlayBullet(hitPoint);
                ShootDataManager.Instance.Destroy(shootData.bulletObj);
            }

            return true;
        }

        return false;
    }
}
