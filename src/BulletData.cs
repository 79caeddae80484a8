/*
 * Holds the hit state of one soldier struck by one ray: the nearest hit distance, the hit point
 * and whether any hit was on the head. The constructor puts the soldier into trigger mode, and
 * Update takes it out again when the damage lands.
 */
using UnityEngine;
using ArrayList = System.Collections.ArrayList;

public class BulletData
{
    public PhysxRole role;
    public float distance;
    public bool hitHead;
    public Vector3 point;
    private float gunHurt;

    public BulletData(PhysxRole role, RaycastHit hit, Rigidbody rigidbody, float shootHurt)
    {
        role.SetTrigger(true);

        this.role = role;
        distance = hit.distance;
        point = hit.point;

        hitHead = rigidbody.gameObject.tag == PhysxConfiguration.PhysxTagHead;
        gunHurt = shootHurt;
    }

    /// <summary>
    /// Keeps the smaller distance and ORs the head flag. Hits at 5 and then 3 leave 3, and a single
    /// head collider is enough to mark the whole soldier as hit on the head.
    /// </summary>
    public void UpdateData(float distance, Rigidbody rigidbody)
    {
        if (this.distance > distance)
        {
            this.distance = distance;
        }

        if (!hitHead)
        {
            hitHead = rigidbody.tag == PhysxConfiguration.PhysxTagHead;
        }
    }

    /// <summary>
    /// Damage is applied only once the bullet's travelled distance is strictly greater than the
    /// stored one. The caller removes the entry when this returns true.
    /// </summary>
    public bool Update(float distance)
    {
        if (distance > this.distance)
        {
            role.HurtShoot(gunHurt, hitHead);
            role.SetTrigger(false);

            return true;
        }

        return false;
    }

    /// <summary>
    /// Asks whether this shot would kill, without applying it. The answer is used to count kills
    /// before the bullet arrives.
    /// </summary>
    public bool TryHurt()
    {
        return role.TryShoot(gunHurt, hitHead);
    }
}
