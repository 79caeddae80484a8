/*
 * Defines the state objects for RoleControl's machine. Each Enter, Execute and Exit forwards to
 * the role's matching method, so timing and animation live in RoleControl. OnMessage turns a key
 * sent through HandleKey into a ToRoleState call. The states differ mainly in which keys they
 * accept. The three shrink states take only Die and Hurt.
 */
using UnityEngine;
using DG.Tweening;

//role state
public class RoleState_1_Idel : State<RoleControl> {
    /// <summary>
    /// Idle listens for Shrink to start shrinking, as well as for walk, run, hurt and death. It
    /// returns false in every case.
    /// </summary>
    public override void Enter(RoleControl entity) {
        entity.IdelEnter();
    }

    public override void Execute(RoleControl entity) {
        entity.IdelUpdate();
    }

    public override void Exit(RoleControl entity) {
        entity.IdelExit();
    }

    /// <summary>
    /// Any key not listed, including Idle and DownIdle, changes nothing for an idle role. Of the
    /// states here, only idle reacts to Shrink.
    /// </summary>
    public override bool OnMessage(RoleControl entity, Telegram msg) {
        switch (msg.mMsg) {
            case KEY_ACTION.StandDown:
                entity.ToRoleState_3_StandDown();
                break;
            case KEY_ACTION.Die:
                entity.ToRoleState_4_Die();
                break;
            case KEY_ACTION.Walk:
                entity.ToRoleState_5_Walk();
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
            case KEY_ACTION.DownWalk:
                entity.ToRoleState_9_Down_Walk();
                break;
            case KEY_ACTION.Fall:
                entity.ToRoleState_10_Fall();
                break;
            case KEY_ACTION.Shrink:
                entity.ToRoleState_11_ShrinkStart();
                break;
        }
        return false;
    }

}

/// <summary>
/// Stand-up overrides no OnMessage and leaves through StandUpUpdate once its clip ends.
/// </summary>
public class RoleState_2_Stand_Up : State<RoleControl> {
    public override void Enter(RoleControl entity) {
        entity.StandUpEnter();
    }

    public override void Execute(RoleControl entity) {
        entity.StandUpUpdate();
    }

    public override void Exit(RoleControl entity) {
        entity.StandUpExit();
    }
}

/// <summary>
/// Fall ends through FallUpdate, which chooses the next state from the role's path and move type
/// unless a key arrives first.
/// </summary>
public class RoleState_10_Fall : State<RoleControl> {
    public override void Enter(RoleControl entity) {
        entity.FallEnter();
    }

    public override void Execute(RoleControl entity) {
        entity.FallUpdate();
    }

    public override void Exit(RoleControl entity) {
        entity.FallExit();
    }

    /// <summary>
    /// The fall state does not listen for Shrink, so a falling role cannot start a peek or
    /// crouch until it returns to idle.
    /// </summary>
    public override bool OnMessage(RoleControl entity, Telegram msg) {
        switch (msg.mMsg) {
            // An Idle key cuts the fall short and returns straight to idle.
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

/// <summary>
/// The last shrink state. It returns to idle once the rising clip finishes.
/// </summary>
public class RoleState_11_ShrinkOver : State<RoleControl> {
    public override void Enter(RoleControl entity) {
        entity.ShrinkOverEnter();
    }

    public override void Execute(RoleControl entity) {
        entity.ShrinkOverUpdate();
    }

    public override void Exit(RoleControl entity) {
        entity.ShrinkOverExit();
    }

    /// <summary>
    /// During the shrink states only Die and Hurt are accepted, so a move message cannot
    /// cut a peek short.
    /// </summary>
    public override bool OnMessage(RoleControl entity, Telegram msg) {
        switch (msg.mMsg) {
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

/// <summary>
/// The first shrink state. It hands off to Shrink when the entry clip finishes.
/// </summary>
public class RoleState_11_ShrinkStart : State<RoleControl> {
    public override void Enter(RoleControl entity) {
        entity.ShrinkStartEnter();
    }

    public override void Execute(RoleControl entity) {
        entity.ShrinkStartUpdate();
    }

    public override void Exit(RoleControl entity) {
        entity.ShrinkStartExit();
    }

    /// <summary>
    /// Die and Hurt can interrupt the entry clip, and every other key is ignored until the sequence
    /// ends.
    /// </summary>
    public override bool OnMessage(RoleControl entity, Telegram msg) {
        switch (msg.mMsg) {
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

/// <summary>
/// The held pose. It moves on to ShrinkOver only when ShrinkUpdate's countdown and clip check both
/// pass.
/// </summary>
public class RoleState_11_Shrink : State<RoleControl> {
    public override void Enter(RoleControl entity) {
        entity.ShrinkEnter();
    }

    public override void Execute(RoleControl entity) {
        entity.ShrinkUpdate();
    }

    public override void Exit(RoleControl entity) {
        entity.ShrinkExit();
    }

    /// <summary>
    /// A Hurt key during the hold leaves the shrink sequence for the hurt state.
    /// </summary>
    public override bool OnMessage(RoleControl entity, Telegram msg) {
        switch (msg.mMsg) {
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
