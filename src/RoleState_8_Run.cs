/*
 * Forwards Enter, Execute and Exit to the role's Run methods and switches to idle, stand down,
 * die, scare, hurt or walk on those codes.
 */
using UnityEngine;

public class RoleState_8_Run : State<RoleControl>
{
	public override void Enter(RoleControl entity)
	{
		entity.RunEnter();
	}

	public override void Execute(RoleControl entity)
	{
		entity.RunUpdate();
	}

	public override void Exit(RoleControl entity)
	{
		entity.RunExit();
	}

	public override bool OnMessage(RoleControl entity, Telegram msg)
	{
		// Run has no case, so a repeated run message is ignored, as are StandUp and the down
		// codes.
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
			case KEY_ACTION.Walk:
				entity.ToRoleState_5_Walk();
				break;
		}
		return false;
	}
}
