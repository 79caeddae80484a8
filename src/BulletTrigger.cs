/*
 * Moves one shot's bullet forward on each physics step and feeds its travelled distance to
 * BulletDataList until every soldier has been passed. Bullet time is used only with no aircraft or
 * trucks left, a shot predicted to kill every soldier, and consent from the shoot data. PassRoles
 * then explodes the bullet, applies the force, resumes time and posts the hit message.
 */
using UnityEngine;

public class BulletTrigger
{
    private GunShootData shootData;
    private BulletDataList data;
    private bool bulletTime;
    private GameObject bullet;

    private bool inMapEditor;
    private float distance;

    private bool bulletCheckChangeSpeed = true;

    public BulletTrigger(BulletDataList dataList, GunShootData gunShootData)
    {
        shootData = gunShootData;
        data = dataList;
        inMapEditor = PhysxConfiguration.Instance.InMapEditor;
        bulletTime = AirplaneManager.Instance.IsAirplaneClear() && TruckManager.Instance.IsTruckClear()
                     && data.BulletTime() && shootData.BulletTime();
        bullet = shootData.CreateRegister();

        if (bulletTime)
        {
            PhysxConfiguration.Instance.BulletTime(bullet);
        }

        // A single shot outside bullet time starts at MaxValue, so its first Update damages every
        // soldier at once.
        if (!bulletTime && shootData.IsSingleShot())
        {
            distance = float.MaxValue;
        }
    }

    public bool Update()
    {
        // With a speed of 100 and a fixedDeltaTime of 0.02, the distance grows by 2 on each step.
        distance += Time.fixedDeltaTime * shootData.GetBulletSpeed();

        // If the bullet object is gone, the distance jumps to the maximum so that every remaining
        // soldier is damaged.
        if (bullet == null)
        {
            distance = float.MaxValue;
        }
        else if (bulletTime && !inMapEditor)
        {
            Vector3 rotation = bullet.transform.localRotation.eulerAngles;
            rotation.z += Time.fixedDeltaTime * ConstantsInfoStatic.BtBulletRotSpeed;
            bullet.transform.localRotation = Quaternion.Euler(rotation);

            // The velocity changes only once, when the bullet comes within BtBulletDistance of the
            // nearest soldier.
            if (bulletCheckChangeSpeed && distance + ConstantsInfoStatic.BtBulletDistance >= data.NearDistance)
            {
                bulletCheckChangeSpeed = false;
                Rigidbody rigidbodyBullet = bullet.GetComponent<Rigidbody>();
                rigidbodyBullet.velocity = shootData.BulletTimeChangeVelocity(rigidbodyBullet.velocity);
            }
        }
        
        data.Update(distance);

        return PassRoles();
    }

    /// <summary>
    /// Returns true once no soldiers are left, which tells BulletManager to drop this trigger.
    /// </summary>
    private bool PassRoles()
    {
        if (data.Empty())
        {
            shootData.HitHumanTryBoom();
            if (bulletTime)
            {
                data.AddForce();
                PhysxConfiguration.Instance.ResumeTime();
            }
            data.SendMsg();

            return true;
        }

        return false;
    }
}
