/*
 * Only forwards Enter, Execute and Exit to the role's StandDown methods; OnMessage is not
 * overridden.
 */
using UnityEngine;

public class RoleState_3_Stand_Down : State<RoleControl>
{
	public override void Enter(RoleControl entity)
	{
		entity.StandDownEnter();
	}

	public override void Execute(RoleControl entity)
	{
		entity.StandDownUpdate();
	}

	public override void Exit(RoleControl entity)
	{
		entity.StandDownExit();
	}
}
