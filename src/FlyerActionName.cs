/// <summary>
/// Animator state names for flyers; FlyerControl plays the same strings as literals.
/// </summary>
public class FlyerActionName
{
	public const string idle = "idle";

	public const string die = "die";

	public const string move = "move";
}
