/// <summary>
/// Forwards Enter, Execute and Exit to the role's Walk methods and switches state on the codes
/// below.
/// </summary>
public class RoleState_5_Walk : State<RoleControl>
{
	public override void Enter(RoleControl entity)
	{
		entity.WalkEnter();
	}

	public override void Execute(RoleControl entity)
	{
		entity.WalkUpdate();
	}

	public override void Exit(RoleControl entity)
	{
		entity.WalkExit();
	}

	public override bool OnMessage(RoleControl entity, Telegram msg)
	{
		switch (msg.mMsg)
		{
			case KEY_ACTION.Idle:
				entity.ToRoleState_1_Idel();
				break;
			case KEY_ACTION.StandDown:
				entity.ToRoleState_3_StandDown();
				break;
			case KEY_ACTION.Die:
				entity.ToRoleState_4_Die();
				break;
			case KEY_ACTION.Scare:
				entity.ToRoleState_6_Scare();
				break;
			case KEY_ACTION.Hurt:
				entity.ToRoleState_7_Hurt();
				break;
			case KEY_ACTION.Run:
				entity.ToRoleState_8_Run();
				break;
		}
		// Walk, StandUp, DownIdle, DownWalk, Fall and Shrink are ignored here, and false is
		// returned either way.
		return false;
	}
}
