/*
 * Static helpers over the GamePoolManager singleton that spawn objects by resource id, either
 * asynchronously through a callback or synchronously with the object activated. They also hand
 * objects back to the pool or destroy them.
 */
using UnityEngine;
using System;

public static class ResDataManager
{
    public static void SpwanAsycnSingle(int resId, Transform parent, Action<GameObject> action)
    {
        // The parent is set and the object activated before the caller's action runs, so the
        // callback receives it already attached and active.
        SingleBase<GamePoolManager>.Instance().SpawnAsync(resId, delegate (Transform obj)
            {
                obj.parent = parent;
                obj.gameObject.SetActive(true);
                action(obj.gameObject);
            });
    }

    public static void SpwanAsycnSingle(int resId, Action<GameObject> action)
    {
        SingleBase<GamePoolManager>.Instance().SpawnAsync(resId, delegate (Transform obj)
        {
            action(obj.gameObject);
        });
    }

    public static GameObject SpwanGun(int resId, Transform parent)
    {
        GameObject obj = SingleBase<GamePoolManager>.Instance().Spawn(resId, parent).gameObject;
        // Resets the local transform so the object sits at the parent's origin with no rotation
        // and unit scale, whatever values it held before.
        obj.transform.localPosition = Vector3.zero;
        obj.transform.localRotation = new Quaternion(0, 0, 0, 1);
        obj.transform.localScale = new Vector3(1, 1, 1);
        obj.SetActive(true);
        return obj;
    }

    public static GameObject SpwanPendant(int resId, Transform parent)
    {
        // Same transform reset as SpwanGun.
        GameObject obj = SingleBase<GamePoolManager>.Instance().Spawn(resId, parent).gameObject;
        obj.transform.localPosition = Vector3.zero;
        obj.transform.localRotation = new Quaternion(0, 0, 0, 1);
        obj.transform.localScale = new Vector3(1, 1, 1);
        obj.SetActive(true);
        return obj;
    }

    public static GameObject SpwanSingle(int resId, Transform parent)
    {
        // Unlike the two methods above, this keeps whatever local transform Spawn left.
        GameObject obj = SingleBase<GamePoolManager>.Instance().Spawn(resId, parent).gameObject;
        obj.SetActive(true);
        return obj;
    }

    public static void Destory(Transform form)
    {
        
        // Only objects tagged with ResPrefabId are returned to the pool; anything else is logged
        // and destroyed.
        if (form.GetComponent<ResPrefabId>())
        {
            SingleBase<GamePoolManager>.Instance().UnSpawn(form);
        }
        else
        {
            Debug.Log("清理非池内容:" + form.gameObject.name);
            GameObject.Destroy(form.gameObject);
        }
    }
}
