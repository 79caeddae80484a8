using UnityEngine;

/// <summary>
/// MonoBehaviour singleton. GetInstance() creates it on its own object, named after T, that
/// survives scene loads; a component of T added elsewhere first becomes the instance instead.
/// </summary>
public class SingleMonoBase<T> : MonoBehaviour where T : MonoBehaviour
{
    static T _instance;

    public static T GetInstance()
    {
        if (_instance == null)
        {
            GameObject go = new GameObject(typeof(T).Name);
            DontDestroyOnLoad(go);
            _instance = go.AddComponent<T>();
        }
        return _instance;
    }

    protected virtual void Awake()
    {
        if (_instance == null)
        {
            _instance = this as T;
        }
    }

    protected virtual void Update()
    {
    }
}
