/// <summary>
/// Runs coroutines for classes that are not MonoBehaviours.
/// </summary>
public class CoroutineManger : SingleMonoBase<CoroutineManger>
{
}
