/*
 * Only forwards Enter, Execute and Exit to the role's Scare methods; OnMessage is not overridden.
 */
using UnityEngine;

public class RoleState_6_Scare : State<RoleControl>
{
	public override void Enter(RoleControl entity)
	{
		entity.ScareEnter();
	}

	public override void Execute(RoleControl entity)
	{
		entity.ScareUpdate();
	}

	public override void Exit(RoleControl entity)
	{
		entity.ScareExit();
	}
}
