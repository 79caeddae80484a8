/*
 * Forwards Enter, Execute and Exit to the role's Hurt methods and switches to idle, die, walk, run
 * or down walk on those codes.
 */
using UnityEngine;

public class RoleState_7_Hurt : State<RoleControl>
{
	public override void Enter(RoleControl entity)
	{
		entity.HurtEnter();
	}

	public override void Execute(RoleControl entity)
	{
		entity.HurtUpdate();
	}

	public override void Exit(RoleControl entity)
	{
		entity.HurtExit();
	}

	public override bool OnMessage(RoleControl entity, Telegram msg)
	{
		// Hurt has no case, so another hurt message while in this state is ignored.
		switch (msg.mMsg)
		{
			case KEY_ACTION.Idle:
				entity.ToRoleState_1_Idel();
				break;
			case KEY_ACTION.Die:
				entity.ToRoleState_4_Die();
				break;
			case KEY_ACTION.Walk:
				entity.ToRoleState_5_Walk();
				break;
			case KEY_ACTION.Run:
				entity.ToRoleState_8_Run();
				break;
			case KEY_ACTION.DownWalk:
				entity.ToRoleState_9_Down_Walk();
				break;
		}
		return false;
	}
}
