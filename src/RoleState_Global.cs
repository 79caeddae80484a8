/*
 * Calls the role's UpdateGlobal on Execute; Enter and Exit do nothing.
 */
using UnityEngine;

public class RoleState_Global : State<RoleControl>
{
	public override void Enter(RoleControl entity)
	{
	}

	public override void Execute(RoleControl entity)
	{
		entity.UpdateGlobal();
	}

	public override void Exit(RoleControl entity)
	{
	}
}
