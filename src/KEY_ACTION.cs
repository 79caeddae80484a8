/// <summary>
/// Integer message codes read from Telegram.mMsg by the RoleState OnMessage handlers; MAX is one
/// past the last code.
/// </summary>
public class KEY_ACTION
{
	public const int Idle = 1;

	public const int StandUp = 2;

	public const int StandDown = 3;

	public const int DownIdle = 4;

	public const int Die = 5;

	public const int Walk = 6;

	public const int Scare = 7;

	public const int Hurt = 8;

	public const int Run = 9;

	public const int DownWalk = 10;

	public const int Fall = 11;

	public const int Shrink = 12;

	public const int MAX = 13;
}
