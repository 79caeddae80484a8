/// <summary>
/// Persisted red container counter that RedPackManager increments, decrements and saves as JSON.
/// </summary>
public class GameRedContainerData
{
	public int redContainerCount;
}
