/// <summary>
/// Plain singleton: the first Instance() call creates the one object of T.
/// </summary>
public class SingleBase<T> where T : class, new()
{
    static T _instance;

    public static T Instance()
    {
        if (_instance == null)
        {
            _instance = new T();
        }
        return _instance;
    }

    public virtual void Dispose()
    {
    }
}
