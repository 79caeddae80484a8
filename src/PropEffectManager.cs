/*
 * Maps scene objects, by transform instance ID, to a break effect, a general effect and a sound
 * taken from EffectInfoPO records, and plays them on request. Register methods pick the record
 * from a ResPrefabId on the object or its parent, or use a fixed ID for balloons and gold.
 * PlayEffect and PlayAudio remove each entry they play, so every registered effect or sound plays
 * once. In the map editor nothing plays.
 */
using UnityEngine;
using System.Collections.Generic;

public class PropEffectManager{
    #region Res ID
    /// <summary>
    /// Fixed EffectInfoPO keys for built-in props. The bullet and rocket hit effects are resolved
    /// once, in the constructor.
    /// </summary>
    private const int res_id_glod = 1;
    private const int res_id_balloon = 2;
    private const int res_id_bullet = 3;
    private const int res_id_rocket = 4;
    private int bullet_id;
    private int rocket_id;
    #endregion

    #region Instance
    private static PropEffectManager _instance;
    public static PropEffectManager Instance
    {
        get { return _instance; }
        set { _instance = value; }
    }
    #endregion

    /// <summary>
    /// Keys are transform instance IDs; values are effect or sound IDs from EffectInfoPO.
    /// </summary>
    private Dictionary<int, int> m_Breaks = new Dictionary<int, int>();
    private Dictionary<int, int> m_Effects = new Dictionary<int, int>();
    private Dictionary<int, int> m_Audios = new Dictionary<int, int>();

    public PropEffectManager()
    {
        // PropertyManager data must already be loaded. A missing record leaves the ID at 0.
        bullet_id = GetResId(res_id_bullet);
        rocket_id = GetResId(res_id_rocket);
    }

    public void ClearLevel()
    {
        m_Breaks.Clear();
        m_Effects.Clear();
        m_Audios.Clear();
    }

    public void PlayEffect(int id, Vector3 position)
    {
        if (PhysxConfiguration.Instance.InMapEditor)
        {
            return;
        }

        int resId;
        // Each entry is removed after it plays, so a second call for the same id plays nothing.
        if (m_Breaks.TryGetValue(id, out resId))
        {
            SingleMonoBase<EffectManager>.GetInstance().MakeBreakEffect(resId, position);
            m_Breaks.Remove(id);
        }
        if (m_Effects.TryGetValue(id, out resId))
        {
            SingleMonoBase<EffectManager>.GetInstance().MakeEffect(resId, position);
            m_Effects.Remove(id);
        }
        int effectId;
        if (m_Audios.TryGetValue(id, out effectId))
        {
            AudioManager.PlaySound((SoundId)effectId, 0);
            m_Audios.Remove(id);
        }
    }

    public void PlayAudio(Transform transform)
    {
        // PlayAudio also waits for the level load to finish. A sound requested earlier is not
        // removed, so it can still play later.
        if (PhysxConfiguration.Instance.InMapEditor || !PhysxConfiguration.Instance.LoadLevelFinished)
        {
            return;
        }
        int id = transform.GetInstanceID();
        int effectId;
        if (m_Audios.TryGetValue(id, out effectId))
        {
            AudioManager.PlaySound((SoundId)effectId, 0);
            m_Audios.Remove(id);
        }
    }

    /// <summary>
    /// 子弹击中效果
    /// </summary>
    public void PlayBullet(Vector3 pos)
    {
        if (PhysxConfiguration.Instance.InMapEditor)
        {
            return;
        }
        SingleMonoBase<EffectManager>.GetInstance().MakeEffect(bullet_id, pos);
    }

    /// <summary>
    /// 火箭爆炸
    /// </summary>
    public void PlayRocket(Vector3 pos)
    {
        if (PhysxConfiguration.Instance.InMapEditor)
        {
            return;
        }
        SingleMonoBase<EffectManager>.GetInstance().MakeEffect(rocket_id, pos);
    }

    //注册道具
    public void RegisterNormal(Transform obj)
    {
        ResPrefabId res = obj.GetComponent<ResPrefabId>();
        if(res != null)
        {
            AddResId(obj.GetInstanceID(), res.resId);
        }
    }

    public void RegisterBalloon(Transform obj)
    {
        AddResId(obj.GetInstanceID(), res_id_balloon);
    }

    public void RegisterBalloonJoint(Transform parent, Transform obj)
    {
        // The record comes from the parent's ResPrefabId but is keyed to the joint object's own
        // ID.
        ResPrefabId res = parent.GetComponent<ResPrefabId>();
        if (res != null)
        {
            AddResId(obj.GetInstanceID(), res.resId);
        }
    }

    public void RegisterGlod(Transform obj)
    {
        AddResId(obj.GetInstanceID(), res_id_glod);
    }

    public void RegisterGameobject(GameObject obj)
    {
        ResPrefabId res = obj.GetComponent<ResPrefabId>();
        if(res != null)
        {
            Transform trans = obj.transform;
            AddResId(trans.GetInstanceID(), res.resId);
        }
    }

    private void AddResId(int key, int id)
    {
        // With usePhysicBreakEffect on, a record that has both IDs gets only its break effect.
        // With it off, it gets only its general effect. For example, breakId 5 and resId 7 gives a
        // break only or an effect only. A record with just one ID always gets that one.
        EffectInfoPO info = PropertyManager.GetValue<EffectInfoPO>(id);
        if (info != null)
        {
            if (info.breakId > 0)
            {
                if (Global.usePhysicBreakEffect || info.resId == 0)
                {
                    // Dictionary.Add throws ArgumentException if the same transform is registered
                    // twice.
                    m_Breaks.Add(key, info.breakId);
                }
            }
            if (info.resId > 0)
            {
                if (info.breakId == 0 || !Global.usePhysicBreakEffect)
                {
                    m_Effects.Add(key, info.resId);
                }
            }
            if (info.audioId > 0)
            {
                m_Audios.Add(key, info.audioId);
            }
        }
    }

    private int GetResId(int id)
    {
        EffectInfoPO info = PropertyManager.GetValue<EffectInfoPO>(id);
        if (info != null)
        {
            // Falls back to 0 when there is no record.
            return info.resId;
        }
        return 0;
    }
}
