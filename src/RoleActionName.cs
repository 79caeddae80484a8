/// <summary>
/// String names for role actions. The first eleven mirror the KEY_ACTION codes Idle to Fall in the
/// same order; Shrink has no name here, and the peek and scare transition names have no code.
/// </summary>
public class RoleActionName
{
	public const string idle = "idle";

	public const string stand_up = "stand_up";

	public const string stand_down = "stand_down";

	public const string down_idle = "down_idle";

	public const string die = "die";

	public const string walk = "walk";

	public const string scare = "scare";

	public const string hurt = "hurt";

	public const string run = "run";

	public const string down_walk = "down_walk";

	public const string fall = "fall";

	public const string peek_to_left = "peek_to_left";

	public const string peek_left = "peek_left";

	public const string peek_left_up = "peek_left_up";

	public const string peek_to_right = "peek_to_right";

	public const string peek_right = "peek_right";

	public const string peek_right_up = "peek_right_up";

	public const string scare_to_down = "scare_to_down";

	public const string scare_down = "scare_down";

	public const string scare_to_up = "scare_to_up";
}
