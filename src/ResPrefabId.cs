/*
 * Tags an instantiated object with its resource id and serial number.
 */
using UnityEngine;

public class ResPrefabId : MonoBehaviour
{
    public int resId;
    public int uuid;

    public GameObject obj;
}
