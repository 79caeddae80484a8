/*
 * Forwards Enter, Execute and Exit to the role's DownWalk methods and switches to down idle, die
 * or hurt on those codes.
 */
using UnityEngine;

public class RoleState_9_Down_Walk : State<RoleControl>
{
	public override void Enter(RoleControl entity)
	{
		entity.DownWalkEnter();
	}

	public override void Execute(RoleControl entity)
	{
		entity.DownWalkUpdate();
	}

	public override void Exit(RoleControl entity)
	{
		entity.DownWalkExit();
	}

	public override bool OnMessage(RoleControl entity, Telegram msg)
	{
		switch (msg.mMsg)
		{
			case KEY_ACTION.DownIdle:
				entity.ToRoleState_3_DownIdel();
				break;
			case KEY_ACTION.Die:
				entity.ToRoleState_4_Die();
				break;
			case KEY_ACTION.Hurt:
				entity.ToRoleState_7_Hurt();
				break;
		}
		return false;
	}
}
