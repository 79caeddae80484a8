/*
 * Routes collisions by the layer of the listener's own object, handling props, explosives,
 * breakables, out-of-scene cleanup and bullet impacts. Explosions do not run inside the collision
 * callback: AddBoomList queues each explosive once, and FixedUpdate handles one per call. Chain
 * reactions found by BoomCenter therefore spread over successive calls. ClearLevel flushes the
 * queue and forgets which explosives went off, and the instance is set through a public setter
 * rather than created here.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;

public class CollisionManager
{
    private static CollisionManager _instance;
    public static CollisionManager Instance
    {
        get
        {
            return _instance;
        }
        set
        {
            _instance = value;
        }
    }
    /// <summary>
    /// GameObject instance IDs of queued explosives; they stay until ClearLevel, so an explosive
    /// goes off at most once per level.
    /// </summary>
    private HashSet<int> m_Booms = new HashSet<int>();

    private Queue<BoomData> m_Queue = new Queue<BoomData>();

    /// <summary>
    /// gameObject is the listener's own object and picks the handler, while collision.gameObject is
    /// the other body. BulletHitDestroy runs after any branch, so a bullet is removed whatever it
    /// hits.
    /// </summary>
    public void OnCollision(Collision collision, GameObject gameObject)
    {
        if (gameObject.layer == PhysxConfiguration.PhysxSolid)
        {
            SolidHit(collision, gameObject);
        }
        else if (gameObject.layer == PhysxConfiguration.PhysxBoom)
        {
            Boom(collision, gameObject);
        }
        else if (gameObject.layer == PhysxConfiguration.PhysxBreak)
        {
            BreakableHit(collision, gameObject);
        }
        else if (gameObject.layer == PhysxConfiguration.PhysxOutside)
        {
            OutSceneDestroy(collision);
        }
        else if (gameObject.layer == PhysxConfiguration.PhysxBoard)
        {
            BoardHitEffects(collision);
        }

        BulletHitDestroy(collision);
    }

    /// <summary>
    /// 可破碎物碰撞
    /// </summary>
    /// <param name="collision">碰撞</param>
    /// <param name="gameObject">本身</param>
    private void SolidHit(Collision collision, GameObject gameObject)
    {
        Rigidbody body = collision.rigidbody;
        if (body == null)
        {
            return;
        }
        // Squared speeds are compared with squared limits to avoid a square root: a limit of 25
        // means a relative speed above 5.
        float sqr = collision.relativeVelocity.sqrMagnitude;
        GameObject hitObj = collision.gameObject;
        if (hitObj.layer == PhysxConfiguration.PhysxRole)
        {
            if (sqr > PhysxConfiguration.Instance.RoleHeavyLimitForceSqr)
            {
                PhysxRoleManager.Instance.HeavyHit(body);
            }
        }
        else if (hitObj.layer == PhysxConfiguration.PhysxBoard)
        {
            PropEffectManager.Instance.PlayAudio(gameObject.transform);
        }
        else if (hitObj.layer == PhysxConfiguration.PhysxAirplane)
        {
            // Trucks on the airplane layer are left out of this hit.
            if (hitObj.tag != PhysxConfiguration.PhysxTagTruck)
            {
                AirplaneManager.Instance.AirHitSolid(hitObj);
            }
        }
    }

    /// <summary>
    /// 炸药箱碰撞
    /// </summary>
    /// <param name="collision">碰撞</param>
    /// <param name="gameObject">本身</param>
    private void BreakableHit(Collision collision, GameObject gameObject)
    {
        Rigidbody body = collision.rigidbody;
        if (body == null)
        {
            return;
        }
        float sqr = collision.relativeVelocity.sqrMagnitude;
        GameObject hitObj = collision.gameObject;
        if (hitObj.layer == PhysxConfiguration.PhysxRole)
        {
            if (sqr > PhysxConfiguration.Instance.RoleHeavyLimitForceSqr)
            {
                PhysxRoleManager.Instance.HeavyHit(body);
            }
        }
        else if (hitObj.layer == PhysxConfiguration.PhysxBullet || hitObj.layer == PhysxConfiguration.PhysxPassBullet)
        {
            // A bullet breaks the object at once and counts toward the achievement outside the
            // editor; solid or breakable props break it only above BreakableLimitForceSqr.
            if (!PhysxConfiguration.Instance.InMapEditor)
            {
                AchievementUtils.UpdateTimes(AchievementType.BreakableShot, 1);
            }
            BreakableEffect(gameObject);
        }
        else if (hitObj.layer == PhysxConfiguration.PhysxSolid || hitObj.layer == PhysxConfiguration.PhysxBreak)
        {
            if (sqr > PhysxConfiguration.Instance.BreakableLimitForceSqr)
            {
                BreakableEffect(gameObject);
            }
        }
    }

    /// <summary>
    /// 炸药碰撞
    /// </summary>
    /// <param name="collision">碰撞</param>
    /// <param name="gameObject">本身</param>
    private void Boom(Collision collision, GameObject gameObject)
    {
        // The blast itself happens in a later FixedUpdate, not during this callback.
        if (collision.relativeVelocity.sqrMagnitude > PhysxConfiguration.Instance.BoomTriggerForceSqr)
        {
            AddBoomList(gameObject);
        }
    }

    /// <summary>
    /// Acts on every collider overlapping the sphere: solids get explosion force, breakables
    /// shatter, explosives are queued for a chain, and role bodies are gathered for a single call.
    /// The centre is cast to Vector2, dropping z. shootData is null for crates and carries gun data
    /// for explosive bullets.
    /// </summary>
    private void BoomCenter(Vector3 boomCenter, float range, float force, GunShootData shootData = null)
    {
        List<Rigidbody> roleRigidbodyList = new List<Rigidbody>();
        Collider[] colliders = Physics.OverlapSphere(boomCenter, range);
        int len = colliders.Length;
        GameObject gameObj;

        for (int i = 0; i < len; i++)
        {
            Collider collider = colliders[i];
            gameObj = collider.gameObject;
            if (gameObj.layer == PhysxConfiguration.PhysxSolid)
            {
                collider.GetComponent<Rigidbody>().
                    AddExplosionForce(force, boomCenter, range);
            }
            else if (gameObj.layer == PhysxConfiguration.PhysxBreak)
            {
                BreakableEffect(gameObj);
            }
            else if (gameObj.layer == PhysxConfiguration.PhysxRole)
            {
                roleRigidbodyList.Add(collider.attachedRigidbody);
            }
            else if (gameObj.layer == PhysxConfiguration.PhysxBoom)
            {
                AddBoomList(gameObj);
            }
        }
        if (roleRigidbodyList.Count > 0)
        {
            PhysxRoleManager.Instance.BoomHit(roleRigidbodyList, (Vector2)boomCenter, shootData);
        }
    }

    /// <summary>
    /// Uses the transform ID captured in BoomData; the object is destroyed only if it still exists.
    /// </summary>
    void BoomEffect(BoomData data)
    {
        PropManager.Instance.RemoveBoom(data.id);
        PropEffectManager.Instance.PlayEffect(data.id, data.position);
        if (data.gameObj != null)
        {
            Object.Destroy(data.gameObj);
        }
    }

    /// <summary>
    /// Unregisters the breakable and its balloon before destroying it, with the effect played at
    /// its last position.
    /// </summary>
    public void BreakableEffect(GameObject gameObject)
    {
        Transform tr = gameObject.transform;
        PropManager.Instance.RemoveBreakable(tr);
        BalloonManager.Instance.CleanBalloon(tr);
        PropEffectManager.Instance.PlayEffect(tr.GetInstanceID(), tr.position);
        Object.Destroy(gameObject);
    }

    private void OutSceneDestroy(Collision collision)
    {
        GameObject gameObject = collision.gameObject;
        if (gameObject.layer == PhysxConfiguration.PhysxSolid)
        {
            PropManager.Instance.RemoveSolid(gameObject.transform);
            Object.Destroy(collision.gameObject);
        }
        else if (gameObject.layer == PhysxConfiguration.PhysxRole)
        {
            PhysxRoleManager.Instance.DestroyRole(collision.rigidbody);
        }
        else if (gameObject.layer == PhysxConfiguration.PhysxAirplane)
        {
            Object.Destroy(gameObject);
        }
    }

    private void BoardHitEffects(Collision collision)
    {
        GameObject gameObj = collision.gameObject;
        if (gameObj.layer == PhysxConfiguration.PhysxEffect)
        {
            gameObj.GetComponent<Rigidbody>().isKinematic = true;
            float time = ConstantsInfoStatic.EffectPhysxAtGroundTime;
            gameObj.transform.DOScale(0, time);
            Object.Destroy(gameObj, time);
        }
    }
    /// <summary>
    /// Explosive bullets blast at the first contact point; others show a hit effect there. The
    /// bullet is destroyed even with no contacts.
    /// </summary>
    private void BulletHitDestroy(Collision collision)
    {
        GameObject gameObject = collision.gameObject;
        if (gameObject.layer == PhysxConfiguration.PhysxBullet || gameObject.layer == PhysxConfiguration.PhysxPassBullet)
        {
            if (collision.contactCount > 0)
            {
                var point = collision.contacts[0].point;
                GunShootData data = ShootDataManager.Instance.GetShootData(gameObject);
                if (data != null && data.IsBoomBullet())
                {
                    GunBoom(point, data);
                }
                else
                {
                    PropEffectManager.Instance.PlayBullet(point);
                }
            }
            ShootDataManager.Instance.Destroy(gameObject);
        }
    }

    public void GunBoom(Vector3 point, GunShootData shootData)
    {
        BoomCenter(point, shootData.boomRange, shootData.boomForce, shootData);
        PropEffectManager.Instance.PlayRocket(point);
    }

    /// <summary>
    /// Repeat hits on the same explosive, before or after it explodes, are ignored.
    /// </summary>
    public void AddBoomList(GameObject boomSelf)
    {
        int ID = boomSelf.GetInstanceID();
        if (!m_Booms.Contains(ID))
        {
            m_Booms.Add(ID);
            m_Queue.Enqueue(new BoomData(boomSelf));
        }
    }

    /// <summary>
    /// Handles at most one explosion per call, spacing chains across physics steps.
    /// </summary>
    public void FixedUpdate()
    {
        if (m_Queue.Count > 0)
        {
            BoomOverlap(m_Queue.Dequeue());
        }
    }

    /// <summary>
    /// Uses the fixed crate range and force at the position captured when the explosive was queued.
    /// </summary>
    private void BoomOverlap(BoomData data)
    {
        BoomCenter(data.position, PhysxConfiguration.Instance.BoomExplosionRange, PhysxConfiguration.Instance.BoomExplosionForce);
        BoomEffect(data);
        if (!PhysxConfiguration.Instance.InMapEditor)
        {
            AchievementUtils.UpdateTimes(AchievementType.BoomShot, 1);
        }
    }

    /// <summary>
    /// Runs every pending explosion at once, including any it chains into, since those are enqueued
    /// while the loop runs.
    /// </summary>
    public void ClearLevel()
    {
        while (m_Queue.Count != 0)
        {
            BoomOverlap(m_Queue.Dequeue());
        }
        m_Booms.Clear();
    }

}

public class BoomData
{
    /// <summary>
    /// Copied at queue time, so the blast happens where the explosive was hit even if it has since
    /// moved or been destroyed.
    /// </summary>
    public Vector3 position;
    public int id;
    public GameObject gameObj;

    public BoomData(GameObject gameObject)
    {
        position = gameObject.transform.position;
        id = gameObject.transform.GetInstanceID();
        gameObj = gameObject;
    }
}
