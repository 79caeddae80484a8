/// <summary>
/// Forwards Enter, Execute and Exit to the role's DownIdel methods; on a message it switches to
/// die, hurt or down walk and ignores the other codes.
/// </summary>
public class RoleState_3_Down_Idel : State<RoleControl>
{
	public override void Enter(RoleControl entity)
	{
		entity.DownIdelEnter();
	}

	public override void Execute(RoleControl entity)
	{
		entity.DownIdelUpdate();
	}

	public override void Exit(RoleControl entity)
	{
		entity.DownIdelExit();
	}

	public override bool OnMessage(RoleControl entity, Telegram msg)
	{
		switch (msg.mMsg)
		{
			case KEY_ACTION.Die:
				entity.ToRoleState_4_Die();
				break;
			case KEY_ACTION.Hurt:
				entity.ToRoleState_7_Hurt();
				break;
			case KEY_ACTION.DownWalk:
				entity.ToRoleState_9_Down_Walk();
				break;
		}
		// Returns false in every case, handled or not.
		return false;
	}
}
