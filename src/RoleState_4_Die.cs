/*
 * Only forwards Enter, Execute and Exit to the role's Die methods; OnMessage is not overridden.
 */
using UnityEngine;

public class RoleState_4_Die : State<RoleControl>
{
	public override void Enter(RoleControl entity)
	{
		entity.DieEnter();
	}

	public override void Execute(RoleControl entity)
	{
		entity.DieUpdate();
	}

	public override void Exit(RoleControl entity)
	{
		entity.DieExit();
	}
}
