/*
 * Drives one enemy role in battle through a finite state machine. Awake builds one instance of
 * every state and the machine. InitData picks the start state, Init places the role on its path,
 * and Update ticks the machine each frame. The state classes call back into the Enter/Update/Exit
 * methods here, which play Animator clips, move the role along a Bezier spline and choose the next
 * state when a clip or timer ends. Outside events such as damage arrive as key messages through
 * HandleKey, which is ignored outside battle. Damage also clips a life bar and spawns floating
 * digit sprites.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using System;

public class RoleControl : MonoBehaviour {

    /// <summary>
    /// One Telegram is reused for every message; HandleKey overwrites only its mMsg before each
    /// dispatch.
    /// </summary>
    protected Telegram telegram = new Telegram(0, 0, 0, 0, null);

    public Animator _ani;
    /// <summary>
    /// Name of the clip most recently started through ChangeAni.
    /// </summary>
    protected string _actionName;
    //fms start
    protected StateMachine<RoleControl> state;
    protected RoleState_Global _state_global;
    protected RoleState_1_Idel _state_idel;
    protected RoleState_2_Stand_Up _state_stand_up;
    protected RoleState_3_Stand_Down _state_stand_down;
    protected RoleState_3_Down_Idel _state_down_idel;
    protected RoleState_4_Die _state_die;
    protected RoleState_5_Walk _state_walk;
    protected RoleState_6_Scare _state_scare;
    protected RoleState_7_Hurt _state_hurt;
    protected RoleState_8_Run _state_run;
    protected RoleState_9_Down_Walk _state_down_walk;
    protected RoleState_10_Fall _state_fall;
    protected RoleState_11_ShrinkStart _state_shrinkStart;
    protected RoleState_11_Shrink _state_shrink;
    protected RoleState_11_ShrinkOver _state_shrinkOver;
    /// <summary>
    /// Seconds left in idle before a peek or crouch role sends Shrink. The starting -1 keeps
    /// WaitToShrink inactive until IdelEnter loads the value from the role data.
    /// </summary>
    protected float idleTime = -1f;
    /// <summary>
    /// Countdown for holding the shrink pose, reloaded from the role data's turnTime when Shrink is
    /// entered and when it is left.
    /// </summary>
    protected float ShrinkTime = 2f;
    /// <summary>
    /// Both life values are replaced by InitRoleLife. Damage lowers attrLife, and the bar shows
    /// attrLife / attrMaxLife.
    /// </summary>
    protected float attrMaxLife = 100;
    protected float attrLife = 100;

    //fms end

    #region fms msg
    void Awake() {
        // Building the states in Awake means the machine exists before InitData or StartMove call
        // SetCurrentState on it.
        InitFSM();
    }

    protected void InitFSM() {
        _state_global = new RoleState_Global();
        _state_idel = new RoleState_1_Idel();
        _state_stand_up = new RoleState_2_Stand_Up();
        _state_stand_down = new RoleState_3_Stand_Down();
        _state_down_idel = new RoleState_3_Down_Idel();
        _state_die = new RoleState_4_Die();
        _state_walk = new RoleState_5_Walk();
        _state_scare = new RoleState_6_Scare();
        _state_hurt = new RoleState_7_Hurt();
        _state_run = new RoleState_8_Run();
        _state_down_walk = new RoleState_9_Down_Walk();
        _state_fall = new RoleState_10_Fall();
        _state_shrinkStart = new RoleState_11_ShrinkStart();
        _state_shrink = new RoleState_11_Shrink();
        _state_shrinkOver = new RoleState_11_ShrinkOver();


        // The machine is bound to this role. Only the global state is set here; the current state
        // is set later by InitData or StartMove.
        state = new StateMachine<RoleControl>(this);
        state.SetGlobalState(_state_global);

    }

    protected void HandleKey(int keyId) {
        // Outside battle the key is dropped and no state changes. Otherwise the machine routes it
        // to the states, whose OnMessage switches on mMsg.
        if (!Global.IsGameState(GameState.Battle))
            return;
        telegram.mMsg = keyId;
        state.HandleMessage(telegram);
    }

    protected void ChangeState(State<RoleControl> s) {
        state.ChangeState(s);
        // Logs each transition with the new state's type.
        Debug.Log("FMS Change:" + s.GetType());
    }

    /// <summary>
    /// Plays the clip on layer 0 starting at normalized time normaltime, so a clip that is already
    /// playing restarts from that point. Without an Animator nothing happens and _actionName is
    /// left unchanged.
    /// </summary>
    protected void ChangeAni(string name, float normaltime = 0) {
        if (_ani != null) {
            _ani.Play(name, 0, normaltime);
            _actionName = name;
            Debug.Log("Action To:" + name);
        }
    }

    /// <summary>
    /// normalizedTime counts whole plays plus a fraction, so 1.0 means one full play. Larger
    /// values, such as those CheckAnimEnd passes, wait for several loops. Without an Animator this
    /// is false, so a state that waits only on it stays where it is.
    /// </summary>
    protected bool IsAniComplete(float time = 1.0f) {
        if (_ani == null) return false;
        return (_ani.GetCurrentAnimatorStateInfo(0).normalizedTime >= time);
    }
    #endregion
    #region fms change
    /// <summary>
    /// The ToRoleState methods are what the OnMessage handlers and the Update methods below call to
    /// switch state.
    /// </summary>
    public void ToRoleState_1_Idel() {
        ChangeState(_state_idel);
    }

    public void ToRoleState_2_StandUp() {
        ChangeState(_state_stand_up);
    }

    public void ToRoleState_3_StandDown() {
        ChangeState(_state_stand_down);
    }

    public void ToRoleState_3_DownIdel() {
        ChangeState(_state_down_idel);
    }

    public void ToRoleState_4_Die() {
        ChangeState(_state_die);
    }

    public void ToRoleState_5_Walk() {
        ChangeState(_state_walk);
    }

    public void ToRoleState_6_Scare() {
        ChangeState(_state_scare);
    }

    public void ToRoleState_7_Hurt() {
        ChangeState(_state_hurt);
    }

    public void ToRoleState_8_Run() {
        ChangeState(_state_run);
    }
    public void ToRoleState_9_Down_Walk() {
        ChangeState(_state_down_walk);
    }
    public void ToRoleState_10_Fall() {
        ChangeState(_state_fall);
    }
    public void ToRoleState_11_ShrinkStart() {
        ChangeState(_state_shrinkStart);
    }
    public void ToRoleState_11_Shrink() {
        ChangeState(_state_shrink);
    }
    public void ToRoleState_11_ShrinkOver() {
        ChangeState(_state_shrinkOver);
    }
    #endregion

    /// <summary>
    /// Turns the role's UI to face along the gun's forward direction, then drops local Z rotation
    /// so the bar and the numbers stay level. Example: local euler angles of (10, 45, 7) become
    /// (10, 45, 0).
    /// </summary>
    public void UpdateGlobal() {
        if (!Global.IsGameState(GameState.Battle))
            return;

        if (UIparent != null) {
            UIparent.forward = GunManager.Forward;
            Vector3 euler = UIparent.localEulerAngles;
            UIparent.localEulerAngles = new Vector3(euler.x, euler.y, 0);
        }
    }

    public void IdelEnter() {
        move = false;
        // The countdown is reloaded on every entry, so each return to idle, including from
        // ShrinkOver, restarts the wait before the next shrink.
        idleTime = _roleData.idleTime;
        ChangeAni("idle");
    }

    public void IdelUpdate() {
        // Both checks run every idle frame. WaitToMove resumes movement after a boundary pause,
        // and WaitToShrink starts a peek once idleTime runs out.
        WaitToMove();
        WaitToShrink();
    }

    public void IdelExit() {
    }

    //立起
    public void StandUpEnter() {
        move = false;
        ChangeAni("stand_up");
    }

    public void StandUpUpdate() {
        // Returns to idle once the stand-up clip has played through once.
        if (IsStandUpAniFinish()) {
            ToRoleState_1_Idel();
        }
    }

    public void StandUpExit() {
    }

    public bool IsStandUpAniFinish() {
        return IsAniComplete();
    }

    //降下
    public void StandDownEnter() {
        move = false;
        ChangeAni("stand_down");
    }

    public void StandDownUpdate() {
        // Once the stand-down clip has played through once, the role holds the crouched idle.
        if (IsStandDownAniFinish()) {
            ToRoleState_3_DownIdel();
        }
    }

    public void StandDownExit() {
    }

    public bool IsStandDownAniFinish() {
        return IsAniComplete();
    }

    //降下等待
    public void DownIdelEnter() {
        move = false;
        ChangeAni("down_idle");
    }

    public void DownIdelUpdate() {
        // Crouched idle only waits to resume moving and never counts down to a shrink.
        WaitToMove();
    }

    public void DownIdelExit() {
    }

    //死亡
    public void DieEnter() {
        move = false;
        // Turning the Animator off freezes the role in its current pose.
        _ani.enabled = false;

        // 是否显示暴击值
        if (HbaoUISpr != null && HbaoUISpr.gameObject.activeSelf) {
            // Spawns the Hbao effect at the role's position, but only while its sprite is showing.
            SingleBase<CoinFlyManager>.Instance().SpawnHbao(gameObject.transform.position);
        }
        // 是否显示生命条
        if (null != LifeUIparent)
            HideLife();
        AudioManager.PlaySound(SoundId.sound_die_role,0);
    }

    public void DieUpdate() {
    }

    public void DieExit() {
    }

    public RoleData RoleData {
        get { return _roleData; }
    }

    /// <summary>
    /// Write-only switch for movement. UpdateMove advances the role only while this is true.
    /// </summary>
    public bool Move {
        set { move = value; }
    }

    /// <summary>
    /// Subclasses can override this to do more when movement is switched on.
    /// </summary>
    public virtual void MoveOpen() {
        move = true;
    }

    //行走
    public void WalkEnter() {
        // Walk, run and down walk all enable movement on entry and then advance along the path
        // each frame through UpdateMove.
        MoveOpen();
        ChangeAni("walk");
    }

    public void WalkUpdate() {
        UpdateMove();
    }

    public void WalkExit() {
    }

    //受惊
    public void ScareEnter() {
        ChangeAni("scare");
    }

    public void ScareUpdate() {
        // A scared role always breaks into a run once the scare clip finishes.
        if (IsScareAniFinish()) {
            ToRoleState_8_Run();
        }
    }

    public void ScareExit() {
    }

    public bool IsScareAniFinish() {
        return IsAniComplete();
    }

    //受伤 hurt
    protected const float hurtTotalTime = 4.0f;
    /// <summary>
    /// Seconds spent in the hurt state. CheckAnimEnd adds to it and resets it to 0 when the state
    /// is left.
    /// </summary>
    protected float hurtLocalTime = 0.0f;
    /// <summary>
    /// Damage accepted by Hurt but not yet subtracted. HurtUpdate applies it, and Hurt and TryHurt
    /// both count it toward the kill check.
    /// </summary>
    protected float curHurt;
    public void HurtEnter() {
        move = false;
        ChangeAni("hurt");
    }

    public void HurtUpdate() {
        // Pending damage is applied once and then zeroed, so later frames do not subtract it
        // again. Example: 40 pending against 100 life leaves 60 and a bar at 0.6 width.
        if (curHurt > 0) {
            attrLife -= curHurt;
            curHurt = 0;
            SetLife(attrLife, attrMaxLife);
        }
        // hurtTotalTime serves as both the seconds to wait and the normalized clip time to reach.
        // The role therefore stays hurt for more than 4 seconds and until the clip has played 4
        // times.
        CheckAnimEnd(ref hurtLocalTime, hurtTotalTime);
    }

    public void HurtExit() {
    }

    //跑
    public void RunEnter() {
        MoveOpen();
        ChangeAni("run");
    }

    public void RunUpdate() {
        UpdateMove();
    }

    public void RunExit() {
    }

    //低伏行走
    public void DownWalkEnter() {
        MoveOpen();
        ChangeAni("down_walk");
    }

    public void DownWalkUpdate() {
        UpdateMove();
    }

    public void DownWalkExit() {
    }

    //下落
    protected const float fallTotalTime = 1.4f;
    protected float fallLocalTime = 0.0f;
    /// <summary>
    /// Parent of all the role's UI. It is turned to face the gun, it holds the damage number roots,
    /// and HideLifeBar hides it.
    /// </summary>
    public Transform UIparent;
    /// <summary>
    /// Holds the life bar only; HideLife hides it on death.
    /// </summary>
    public Transform LifeUIparent;
    /// <summary>
    /// The width of its clip rect shows the remaining life fraction.
    /// </summary>
    public tk2dClippedSprite LifeUISpr;
    /// <summary>
    /// Shown or hidden through SetHBUIActive. Death spawns the Hbao effect only while this is
    /// visible.
    /// </summary>
    public tk2dClippedSprite HbaoUISpr;
    public void FallEnter() {
        move = false;
        ChangeAni("fall");
    }

    public void FallUpdate() {
        // Leaves the fall state after more than 1.4 seconds, once the clip also reaches normalized
        // time 1.4. The next state comes from the role's path and move type.
        CheckAnimEnd(ref fallLocalTime, fallTotalTime);
    }

    public void FallExit() {
    }

    //START SHRINK
    public void ShrinkStartEnter() {
        // Only peek-left, peek-right and scare-down roles get a clip here. For any other move type
        // the previous clip keeps playing, and IsAniComplete checks that clip instead.
        if (_roleData.moveType == RoleMoveType.peekLeft) {
            ChangeAni("peek_to_left");
        }else if(_roleData.moveType == RoleMoveType.peekRight) {
            ChangeAni("peek_to_right");
        }
        else if (_roleData.moveType == RoleMoveType.scareDown) {
            ChangeAni("scare_to_down");
        }
    }

    public void ShrinkStartUpdate() {
        if (IsShrinkStartAniFinish()) {
            ToRoleState_11_Shrink();
        }
    }

    public void ShrinkStartExit() {
    }

    public bool IsShrinkStartAniFinish() {
        return IsAniComplete();
    }

    //SHRINK
    public void ShrinkEnter() {
        // The pose is held for at least turnTime seconds, counted from entering Shrink.
        ShrinkTime = _roleData.turnTime;
        if (_roleData.moveType == RoleMoveType.peekLeft) {
            ChangeAni("peek_left");
        } else if (_roleData.moveType == RoleMoveType.peekRight) {
            ChangeAni("peek_right");
        }else if (_roleData.moveType == RoleMoveType.scareDown) {
            ChangeAni("scare_down");
        }
    }

    public void ShrinkUpdate() {
        ShrinkTime -= Time.deltaTime;
        // The hold ends only when the countdown is over and the clip has also played once.
        // Example: with turnTime 2, a 3-second clip leaves after about 3 seconds, and a 1-second
        // looping clip leaves after 2.
        if (ShrinkTime <= 0) {
            if (IsShrinkAniFinish()) {
                ShrinkTime = _roleData.turnTime;
                ToRoleState_11_ShrinkOver();
            }
        }
    }

    public void ShrinkExit() {
    }

    public bool IsShrinkAniFinish() {
        return IsAniComplete();
    }

    //SHRINK_OVER
    public void ShrinkOverEnter() {
        // Plays the clip for rising back up. ShrinkOverUpdate then returns to idle, where idleTime
        // is reloaded and the cycle can start again.
        if (_roleData.moveType == RoleMoveType.peekLeft) {
            ChangeAni("peek_left_up");
        } else if (_roleData.moveType == RoleMoveType.peekRight) {
            ChangeAni("peek_right_up");
        } else if (_roleData.moveType == RoleMoveType.scareDown) {
            ChangeAni("scare_to_up");
        }
    }

    public void ShrinkOverUpdate() {
        if (IsShrinkOverAniFinish()) {
            ToRoleState_1_Idel();
        }
    }

    public void ShrinkOverExit() {
    }

    public bool IsShrinkOverAniFinish() {
        return IsAniComplete();
    }
    /// <summary>
    /// Adds the frame time to localTime. Only after more than totalTime seconds, and once the
    /// clip's normalized time reaches totalTime, does it reset localTime and pick a state.
    /// Once-path roles go to crouched idle for downWalk or down move types and to idle otherwise.
    /// Other paths resume walk, run or down walk according to the move type. For any other move
    /// type the state stays unchanged and the wait starts over.
    /// </summary>
    public void CheckAnimEnd(ref float localTime, float totalTime) {
        localTime += Time.deltaTime;
        if (localTime > totalTime) {
            if (IsAniComplete(totalTime)) {
                localTime = 0.0f;
                if (_roleData.pathType == RolePathType.once) {
                    if (_roleData.moveType == RoleMoveType.downWalk || _roleData.moveType == RoleMoveType.down) {
                        ToRoleState_3_DownIdel();
                        return;
                    }
                    ToRoleState_1_Idel();
                } else {
                    if (_roleData.moveType == RoleMoveType.walk) {
                        ToRoleState_5_Walk();
                    } else if (_roleData.moveType == RoleMoveType.run) {
                        ToRoleState_8_Run();
                    } else if (_roleData.moveType == RoleMoveType.downWalk) {
                        ToRoleState_9_Down_Walk();
                    }
                }
            }
        }

    }

    #region state set

    /// <summary>
    /// 设置生命值
    /// </summary>
    /// <param name="cur"></param>
    /// <param name="max"></param>
    public void SetLife(float cur, float max) {
        // The clip rect keeps the full height and uses cur / max of the width. Example: 30 of 100
        // life shows 0.3 of the bar.
        if (null != LifeUISpr)
            LifeUISpr.ClipRect = new Rect(0, 0, cur / max, 1);
    }

    /// <summary>
    /// 隐藏进度条
    /// </summary>
    public void HideLife() {
        if (null != LifeUIparent)
            LifeUIparent.gameObject.SetActive(false);
    }


    /// <summary>
    /// 隐藏整个进度条
    /// </summary>
    public void HideLifeBar() {
        // Hides the whole UI parent, including any damage numbers spawned under it.
        if (null != UIparent)
            UIparent.gameObject.SetActive(false);
    }
    public void SetHBUIActive(bool active) {
        if (null != HbaoUISpr)
            HbaoUISpr.gameObject.SetActive(active);
    }

    /// <summary>
    /// The role's own transform, set by Init and moved by SetPos and ResetPos.
    /// </summary>
    protected Transform role;
    /// <summary>
    /// Path and behaviour settings read by the movement, shrink and damage code. InitPos writes a
    /// clamped startPos back into it, and SetHoverForward flips its forward flag.
    /// </summary>
    protected RoleData _roleData;
    /// <summary>
    /// Built by InitData for every path type except once. For once paths it stays null, and
    /// UpdateMoveStage then never moves the role.
    /// </summary>
    protected Bezier3DSpline _spline;
    /// <summary>
    /// Signed distance travelled from startPos. SetPos places the role at movePos + startPos.
    /// </summary>
    protected float movePos = 0.0f;
    protected bool move = false;
    /// <summary>
    /// Seconds left in a pause at a path boundary. While it is above 0, UpdateMoveStage does
    /// nothing and WaitToMove counts it down.
    /// </summary>
    protected float waitTime = 0.0f;

    protected void Clear() {
        // Drops the state references and the machine; OnDestroy calls this.
        _state_global = null;
        _state_idel = null;
        _state_stand_up = null;
        _state_stand_down = null;
        _state_down_idel = null;
        _state_die = null;
        _state_walk = null;
        _state_scare = null;
        _state_hurt = null;
        _state_run = null;
        _state_down_walk = null;
        _state_fall = null;
        state = null;
    }

    /// <summary>
    /// Must run after InitData, because InitPos needs the spline that InitData builds. Without a
    /// spline the role keeps its current position.
    /// </summary>
    public virtual void Init() {
        role = transform;  
        if (role != null)
            _ani = role.GetComponent<Animator>();
        InitPos(_spline);
    }

    /// <summary>
    /// Clamps startPos into [0, floor(totalLength)] and stores it back before placing the role.
    /// Example: a totalLength of 12.7 with startPos 15 gives 12, and startPos -3 gives 0.
    /// </summary>
    protected void InitPos(Bezier3DSpline spline) {
        if (spline != null && role != null) {
            if (_roleData.startPos < 0)
                _roleData.startPos = 0;
            if (_roleData.startPos > Mathf.Floor(spline.totalLength))
                _roleData.startPos = Mathf.Floor(spline.totalLength);
            ResetPos(_roleData.startPos, role, spline);
        }
    }

    void Update() {
        // Ticks the state machine once per frame. The states' Execute methods call the Update
        // methods in this class.
        state.Update();
    }

    protected virtual void UpdateMove() {
        if (move)
            UpdateMoveStage();
    }

    protected void UpdateMoveStage() {
        if (_spline != null && role != null && _roleData != null && waitTime <= 0) {
            // Loop paths move at deltaTime / 1.57 of the normal rate, and every path is scaled by
            // the online speed setting. Example: deltaTime 0.02, moveSpeed 5 and a setting of 1
            // add 0.1 per frame on a oneway path but about 0.064 on a loop.
            var currentSpeed = (_roleData.pathType== RolePathType.loop ? Time.deltaTime / 1.57f : Time.deltaTime) * SingleBase<OnlineParamManager>.Instance().GetRoleMoveSpeed();
            // Forward roles move toward the path's end and backward roles toward its start.
            movePos += (_roleData.forward ? _roleData.moveSpeed : -_roleData.moveSpeed) * currentSpeed;
            bool ret = SetPos(movePos + _roleData.startPos, role);
            if (ret) {
                // At a boundary the role pauses for the role data's waitTime. With 0 it carries on
                // without stopping. Otherwise StopMove sends an idle key, and the idle state's
                // WaitToMove later restarts movement.
                waitTime = _roleData.waitTime;
                if (waitTime > 0)
                    StopMove();
            }
        }
    }

    protected virtual void WaitToMove() {
        // Runs only while the role is stopped and a pause is pending. When the pause ends it turns
        // movement back on, and StartMove sends the key for the role's move type.
        if (move == false && waitTime > 0) {
            waitTime -= Time.deltaTime;
            if (waitTime <= 0) {
                move = true;
                StartMove();
            }
        }
    }
    /// <summary>
    /// 等待下蹲
    /// </summary>
    protected void WaitToShrink() {
        // Counts down only in battle, only while idleTime is positive and only for peek and
        // scare-down move types. Once the count reaches 0 it stops, so Shrink is sent on a single
        // frame per idle visit.
        if (Global.IsGameState(GameState.Battle) && idleTime > 0) {
            if (_roleData.moveType == RoleMoveType.peekLeft || _roleData.moveType == RoleMoveType.peekRight || _roleData.moveType == RoleMoveType.scareDown) {
                idleTime -= Time.deltaTime;
                if (idleTime <= 0) {
                    // Shrink starts the shrink sequence, and only the idle state reacts to it.
                    HandleKey(KEY_ACTION.Shrink);
                }
            }
        }
    }

    /// <summary>
    /// Wraps, bounces or caps pos according to the path type, then places the role at that distance
    /// along the spline. Returns true when a boundary was reached this frame. Path types not listed
    /// use pos unchanged.
    /// </summary>
    protected bool SetPos(float pos, Transform role) {
        if (_spline == null) return false;
        var retBoundary = false;
        if (_roleData.pathType == RolePathType.loop) {
            // The boundary is reported before wrapping, so a loop role reports it each time it
            // passes one full length. movePos is then wound back a length, so the next frame's
            // pos is inside the path again and the boundary is reported once a lap.
            retBoundary = Mathf.Abs(pos) >= _spline.totalLength;
            pos = Mathf.Repeat(pos, _spline.totalLength);
            if (retBoundary) movePos += movePos < 0 ? _spline.totalLength : -_spline.totalLength;
        } else if (_roleData.pathType == RolePathType.hover) {
            retBoundary = SetHoverForward(pos);
            pos = Mathf.Min(pos, _spline.totalLength);
        } else if (_roleData.pathType == RolePathType.oneway) {
            retBoundary = ResetOnewayPos(pos, _spline);
            pos = Mathf.Min(pos, _spline.totalLength);
        }
        var posv = _spline.GetPoint(pos);

        // The role keeps its own height; only x and z follow the path.
        posv = new Vector3(posv.x, role.position.y, posv.z);
        // On loops the role moves a tenth of the way to the target each frame, which smooths the
        // jump where the path wraps. Other paths snap to the point.
        role.position = _roleData.pathType == RolePathType.loop ? Vector3.Lerp(role.position, posv, 0.1f) : posv;
        role.rotation = _spline.GetOrientation(pos);
        // Backward roles are turned 180 degrees about Y so they face their direction of travel.
        if (!_roleData.forward) {
            role.Rotate(new Vector3(0, 180, 0));
        }
        return retBoundary;
    }

    /// <summary>
    /// Reports true once |pos| reaches the path length. SetPos caps the position itself.
    /// </summary>
    protected bool ResetOnewayPos(float pos, Bezier3DSpline spline) {
        if (Mathf.Abs(pos) >= spline.totalLength) {
            pos = spline.totalLength;
            return true;
        }
        return false;
    }

    /// <summary>
    /// The end the role last bounced off; -1 before the first bounce.
    /// </summary>
    protected float forwardPos = -1;
    /// <summary>
    /// Clamps pos into [0, totalLength] and flips direction only at an end different from the last
    /// bounce. movePos itself is not clamped, so after a bounce at 10 on a 10-long path, pos can
    /// stay above 10 for a few frames while heading back. forwardPos == 10 keeps it from flipping
    /// again. Example: pos 10.3 clamps to 10, forwardPos -1 becomes 10, forward flips, and the
    /// method returns true.
    /// </summary>
    protected bool SetHoverForward(float pos) {
        if (pos < 0) pos = 0;
        if (pos > _spline.totalLength) pos = _spline.totalLength;
        if (pos >= _spline.totalLength || pos <= 0) {
            if (forwardPos != pos) {
                forwardPos = pos;
                _roleData.forward = !_roleData.forward;
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Unlike SetPos, this snaps position and rotation exactly, including the path's height, and
    /// clears any boundary pause. It does not apply the backward 180-degree turn.
    /// </summary>
    protected void ResetPos(float pos, Transform role, Bezier3DSpline spline) {
        if (_roleData.pathType == RolePathType.loop) {
            pos = Mathf.Repeat(pos, spline.totalLength);
        } else if (_roleData.pathType == RolePathType.hover) {
            pos = Mathf.Min(pos, spline.totalLength);
        } else if (_roleData.pathType == RolePathType.oneway) {
            pos = Mathf.Min(pos, spline.totalLength);
        } else {
            pos = Mathf.Min(pos, spline.totalLength);
        }
        waitTime = 0;
        role.position = spline.GetPoint(pos);
        role.rotation = spline.GetOrientation(pos);
    }
    #endregion

    #region role msg
    public void InitRoleLife(float life, float bossLife) {
        // Boss roles take bossLife. Current and max life are both set, so the role starts at full
        // life.
        attrMaxLife = _roleData.boss ? bossLife : life;
        attrLife = _roleData.boss ? bossLife : life;
    }
    public void StartMove() {
        // Once-path roles are put straight into idle or crouched idle without a message. Other
        // paths are sent the key for their move type, and move types not listed get no key.
        if (_roleData.pathType == RolePathType.once) {
            if (_roleData.moveType == RoleMoveType.downWalk || _roleData.moveType == RoleMoveType.down) {
                state.SetCurrentState(_state_down_idel);
                return;
            }
            state.SetCurrentState(_state_idel);
        } else {
            if (_roleData.moveType == RoleMoveType.walk) {
                Walk();
            } else if (_roleData.moveType == RoleMoveType.run) {
                Run();
            } else if (_roleData.moveType == RoleMoveType.downWalk) {
                DownWalk();
            }
        }
    }

    public void StopMove() {
        // DownIdle is sent for crouching types and Idle for the rest. None of the shown states
        // handle DownIdle.
        if (_roleData.moveType == RoleMoveType.downWalk || _roleData.moveType == RoleMoveType.down) {
            HandleKey(KEY_ACTION.DownIdle);
        } else {
            HandleKey(KEY_ACTION.Idle);
        }
    }

    //行走
    public void Walk() {
        HandleKey(KEY_ACTION.Walk);
    }
    //跑
    public void Run() {
        HandleKey(KEY_ACTION.Run);
    }
    //低下行走walk
    public void DownWalk() {
        HandleKey(KEY_ACTION.DownWalk);
    }
    //下落
    public void Fall() {
        HandleKey(KEY_ACTION.Fall);
    }

    public void Hurt(float hurt, bool isDrone = false, bool isCrit = false) {
        HurtShow(hurt, isDrone, isCrit);
        // Damage that, with any not yet taken, reaches the remaining life counts as a kill. For
        // example, 100 damage against 100 life kills, and 99.5 does not.
        if (attrLife > curHurt + hurt) {
            // Ground hits queue the damage and send Hurt so that HurtUpdate subtracts it. If the
            // key is ignored, the damage stays pending and still counts toward the next kill
            // check.
            curHurt += hurt;
            // 地面的受击优先，空中的暂时无动作
            if (!isDrone)
                HandleKey(KEY_ACTION.Hurt);
            else {
                // 空中的，直接减血
                if (curHurt > 0) {
                    attrLife -= curHurt;
                    curHurt = 0;
                    SetLife(attrLife, attrMaxLife);
                }
            }
        } else {
            attrLife = 0;
            SetLife(attrLife, attrMaxLife);
            // Die sends the role into the die state. It is ignored outside of battle,
            // although the kill is still reported below.
            HandleKey(KEY_ACTION.Die);

            // Reports the death to PhysxRoleManager and posts kill_enemey for any listeners.
            PhysxRoleManager.Instance.RoleDie(transform);

            NotificationCenter.DefaultCenter().PostNotification("kill_enemey");
            // A platform role is reparented to the terrain's role root on death.
            if (bPlatformRole) {
                FullSetPoint();
            }

        }
    }

    public bool TryHurt(float hurt) {
        // True when this much damage, with any not yet taken, would kill the role. This only checks
        // and changes nothing.
        return attrLife <= curHurt + hurt;
    }

    #region 伤害UI
    /// <summary>
    /// The number is shown for every hit, including the killing one.
    /// </summary>
    protected void HurtShow(float hurt, bool isDrone, bool isCrit) {
        var root = CreateHurtRoot((int)hurt, isDrone, isCrit);
        if (null != root) {
            var HUIparent = root.transform.Find("Offset");
            // Scale is 1 while the shoot camera is enabled and 4 otherwise. The tween re-applies
            // it on each update, so a camera switch during the rise takes effect.
            if (PhysxConfiguration.Instance.ShootCamera.enabled) {
                HUIparent.localScale = Vector3.one;
            } else {
                HUIparent.localScale = Vector3.one*4;
            }

            // 上移效果
            var toPos = new Vector3(root.transform.localPosition.x, root.transform.localPosition.y + 1f, root.transform.localPosition.z);
            // Rises 1 unit in local space over 0.5 seconds. ResetHurtShow destroys the object
            // after the same 0.5 seconds.
            DOTween.To(() => { return root.transform.localPosition; }, p => { root.transform.localPosition = p; }, toPos, 0.5f)
            .OnUpdate(()=> {
                //设置缩放
                if (PhysxConfiguration.Instance.ShootCamera.enabled) {
                    HUIparent.localScale = Vector3.one;
                } else {
                    HUIparent.localScale = Vector3.one * 4;
                }
            });
            // The coroutine runs on the shared coroutine manager rather than on this role.
            SingleMonoBase<CoroutineManger>.GetInstance().StartCoroutine(ResetHurtShow(root));
        }
    }

    protected GameObject CreateHurtRoot(int hurt, bool isDrone, bool isCrit) {
        GameObject root = null;
        // Picks the prefab by digit count of the truncated damage: under 10 uses one digit, under
        // 100 two, and so on, up to five digits for 10000 and above, which GetSprName caps at
        // 99999.
        if (hurt < 10) {
            root = ResDataManager.SpwanSingle(Global.RES_ID_HURT1, UIparent);
        } else if (hurt < 100) {
            root = ResDataManager.SpwanSingle(Global.RES_ID_HURT2, UIparent);
        } else if (hurt < 1000) {
            root = ResDataManager.SpwanSingle(Global.RES_ID_HURT3, UIparent);
        } else if (hurt < 10000) {
            root = ResDataManager.SpwanSingle(Global.RES_ID_HURT4, UIparent);
        } else {
            root = ResDataManager.SpwanSingle(Global.RES_ID_HURT5, UIparent);
        }

        if (root == null) {
            return null;
        }

        root.SetActive(true);
        root.transform.forward = GunManager.Forward;
        root.transform.localScale = Vector3.one;

        if (isDrone)
            root.transform.localPosition = new Vector3(BXRandomUtil.Range(-5f, 5f), BXRandomUtil.Range(-2f, 2f), 0);
        else
            root.transform.localPosition = Vector3.zero;

        Transform offset = root.transform.Find("Offset");

        // Child i under Offset, named "0", "1" and so on, shows the i-th digit from the right. The
        // prefix "w" marks drone hits and "b" marks critical hits. Example: a critical ground hit
        // of 345 gives "b5", "b4" and "b3".
        for (var childIndex = 0; childIndex < offset.childCount; childIndex++) {
            var child = offset.Find(childIndex.ToString());
            var spr = child.GetComponent<tk2dSprite>();
            if (spr != null) {
                spr.gameObject.SetActive(true);
                string name = GetSprName(hurt, childIndex);
                string spriteName = name;
                if (isDrone) {
                    if (isCrit) {
                        spriteName = "wb" + name;
                    } else {
                        spriteName = "w" + name;
                    }
                } else {
                    if (isCrit) {
                        spriteName = "b" + name;
                    } else {
                        spriteName = name;
                    }
                }
                spr.SetSprite(spriteName);
            }

        }

        return root;
    }

    /// <summary>
    /// Divides by 10 index times and keeps the last digit. Example: 345 at index 2 gives 3.
    /// </summary>
    public string GetSprName(int hurt, int index) {
        if (hurt > 99999)
            hurt = 99999;
        for (int i = 0; i < index; i++)
            hurt /= 10;
        return (hurt % 10).ToString();
    }

    protected IEnumerator ResetHurtShow(GameObject obj) {
        yield return new WaitForSeconds(0.5f);
        Destroy(obj);
    }

    #endregion

    #endregion

    #region role data
    /// <summary>
    /// Null data is ignored. Otherwise it stores the data, builds the spline for non-once paths and
    /// sets the start state: crouched idle for downWalk or down move types, idle otherwise. Init
    /// relies on this having run first.
    /// </summary>
    public virtual void InitData(RoleData data, Transform root) {
        if (data == null) {
            return;
        }
        _roleData = data;

        if (data.pathType != RolePathType.once) {
            _spline = InitBSLine(data.curve, root);
        }
        if (data.moveType == RoleMoveType.downWalk || data.moveType == RoleMoveType.down) {
            state.SetCurrentState(_state_down_idel);
            return;
        }
        state.SetCurrentState(_state_idel);
    }
    /// <summary>
    /// Builds a Bezier3DSpline on a new pathLine child of root from the saved data. It copies the
    /// closed flag, cache density, curves, orientations, auto-knot flags, total length and
    /// transform, and returns null when there is no data.
    /// </summary>
    protected virtual Bezier3DSpline InitBSLine(BezierSpline dataLine, Transform root) {
        if (dataLine == null) return null;
        BezierSpline line = dataLine;
        GameObject gLine = new GameObject("pathLine");
        gLine.transform.SetParent(root);
        Bezier3DSpline bLine = gLine.AddComponent<Bezier3DSpline>();
        bLine.SetClosed(line.closed);
        bLine.SetCacheDensity(line.cacheDensity);
        int addCount = 0;
        if (line.closed) {
            addCount++;
        }
        for (int i = 0; i < line.curves.Count; i++) {
            BezierCurve curve = line.curves[i];
            Bezier3DCurve curve2 = new Bezier3DCurve(curve.a.ToV3(), curve.b.ToV3(), curve.c.ToV3(), curve.d.ToV3(), line.curves.Count);
            // Curves with an index up to addCount (0 for open lines, 1 for closed) overwrite
            // existing slots through SetCurve, and later curves are appended. Example: with 3
            // curves on a closed line, 0 and 1 are set and 2 is added.
            if (i > addCount) {
                bLine.AddCurve(curve2);
            } else {
                bLine.SetCurve(i, curve2);
            }

        }
        bLine.orientations.Clear();
        line.quaternions.ForEach(temp => {
            bLine.orientations.Add(temp.ToQuaternion());
        });
        bLine.AutoKnot.Clear();
        bLine.AutoKnot.AddRange(line.auto);
        // The stored total length is what SetPos and the clamps measure against.
        bLine.TotalLength = line.totalLength;

        bLine.transform.localPosition = line.localPosition.ToV3();
        bLine.transform.localScale = line.localScale.ToV3();
        bLine.transform.rotation = line.localQuaternion.ToQuaternion();
        bLine.Flip();
        bLine.Flip();
        return bLine;
    }
    #endregion

    //已经被设置到点位上
    public bool bPlatformRole = false;
    public void FullSetPoint() {
        // Moves the role under the current terrain's role root and clears the platform flag.
        role.SetParent(SingleBase<TerrainDataManager>.Instance().CurTerrainData().roleRoot);
        bPlatformRole = false;
    }

    /// <summary>
    /// Resets the movement state and drops references when the role is destroyed.
    /// </summary>
    private void OnDestroy() {
        _spline = null;
        _roleData = null;
        role = null;
        movePos = 0.0f;
        waitTime = 0.0f;
        move = false;
        Clear();
    }
}
