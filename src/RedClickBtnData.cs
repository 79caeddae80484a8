/// <summary>
/// Daily click and award counters that RedPackManager resets, updates and saves.
/// </summary>
public class RedClickBtnData
{
	public int clickNum;

	public int curclickNum;

	public int awardNum;
}
