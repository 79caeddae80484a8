/*
 * Moves an editor-placed character along a Bezier spline or, without a spline, plays a timed peek
 * or scare animation in place. OnValidate, also called from Start, reads the child Animator and
 * the data and spline from TerrainRole. It then clamps startPos onto the spline, places the role
 * there and copies the idle and turn times. With a spline, UpdateMove advances movePos, an offset
 * from startPos, and SetPos applies the pathType rule: loop wraps, hover reverses at the ends and
 * oneway restarts from startPos. At each end the role pauses for waitTime. StopMove halts movement
 * and, two seconds later, detaches the role from its parent.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Playables;

public class EditorRoleControl : MonoBehaviour
{
    private Transform role;
    private Transform child;
    private Animator _ani;
    private RoleData _roleData;
    private Bezier3DSpline _spline;

    /// <summary>
    /// Pause left at a path end; movement resumes when it reaches zero.
    /// </summary>
    float waitTime;

    /// <summary>
    /// Distance moved, measured from startPos, not from the spline's beginning.
    /// </summary>
    float movePos;
    bool move;
    /// <summary>
    /// Set when the data names a floor relation; within this class it is only ever set.
    /// </summary>
    public bool bPlatformRole;
    /// <summary>
    /// Working copies counted down by the peek and scare cycles and refilled from _roleData; -1
    /// until OnValidate copies them.
    /// </summary>
    public float _idleTime = -1;
    public float _turnTime = -1;
    /// <summary>
    /// Path end at which the hover direction was last reversed; -1 matches neither end, so the
    /// first end reached always reverses.
    /// </summary>
    float forwardPos = -1;

    void OnValidate()
    {
        role = this.transform;
        if (role != null)
        {
            child = this.transform.GetChild(0);
            _ani = child.GetComponent<Animator>();
            _roleData = this.transform.GetComponent<TerrainRole>().roleData;
            _spline = this.transform.GetComponent<TerrainRole>().spline;
        }
        if (_spline != null && role != null)
        {
            // Keeps startPos between 0 and the whole part of totalLength, so on a 12.7-long spline
            // the most is 12. This changes _roleData itself.
            if (_roleData.startPos < 0)
            {
                _roleData.startPos = 0;
            }
            if (_roleData.startPos > Mathf.Floor(_spline.totalLength))
            {
                _roleData.startPos = Mathf.Floor(_spline.totalLength);
            }
            this.ResetPos(_roleData.startPos, role);
        }
        if (_roleData != null)
        {
            if (_roleData.floorRelationId != -1)
            {
                bPlatformRole = true;
            }
            _idleTime = _roleData.idleTime;
            _turnTime = _roleData.turnTime;
        }
    }

    void ResetPos(float pos, Transform role)
    {
        // A loop path wraps the position, so Mathf.Repeat(13, 10) gives 3; the other types only
        // cap it at totalLength.
        if (_roleData.pathType == RolePathType.loop)
        {
            pos = Mathf.Repeat(pos, _spline.totalLength);
        }
        else if (_roleData.pathType == RolePathType.hover)
        {
            pos = Mathf.Min(pos, _spline.totalLength);
        }
        else if (_roleData.pathType == RolePathType.oneway)
        {
            pos = Mathf.Min(pos, _spline.totalLength);
        }
        else
        {
            pos = Mathf.Min(pos, _spline.totalLength);
        }


        waitTime = 0;
        Vector3 p = _spline.GetPoint(pos);
        role.position = p;
        Quaternion orientation = _spline.GetOrientation(pos);
        // Placement here takes the full spline point and orientation; SetPos later keeps the
        // role's own height.
        role.rotation = orientation;
    }

    // Start is called before the first frame update
    void Start()
    {
        // The editor calls OnValidate; a built player does not, so Start takes the data here too.
        this.OnValidate();
        this.StartMove();
    }

    // Update is called once per frame
    void Update()
    {
        // A role with a spline only moves; one without a spline only runs its in-place cycle
        // chosen by moveType.
        if (role != null && _roleData != null)
        {
            if (_spline != null)
            {
                if (move)
                {
                    UpdateMove();
                }
            }
            else
            {
                if (_roleData.moveType == RoleMoveType.peekLeft)
                {
                    PeekLift();
                }
                else if (_roleData.moveType == RoleMoveType.peekRight)
                {
                    PeekRight();

                }
                else if (_roleData.moveType == RoleMoveType.scareDown)
                {
                    ScareDown();

                }
            }
        }
    }

    /// <summary>
    /// One cycle: when idle time runs out the turn-to pose plays, then 0.1 s later the held pose.
    /// When turn time runs out the return pose plays, then 0.1 s later idle, and both timers
    /// refill. With idleTime 2 and turnTime 1 the role peeks at 2 s, returns at 3 s and peeks again
    /// at 5 s. If both are zero or less nothing plays.
    /// </summary>
    void PeekLift()
    {
        if (_idleTime > 0)
        {
            _idleTime -= Time.deltaTime;
            if (_idleTime <= 0)
            {
                if (_ani != null)
                {
                    _ani.Play("peek_to_left");
                }
                // The delayed switch runs on the CoroutineManger instance, not on this component.
                SingleMonoBase<CoroutineManger>.GetInstance().StartCoroutine(AnimatorPlay(0.1f, "peek_left"));
            }
        }
        else if (_turnTime > 0)
        {
            _turnTime -= Time.deltaTime;
            if (_turnTime <= 0)
            {
                if (_ani != null)
                {
                    _ani.Play("peek_left_up");
                }
                SingleMonoBase<CoroutineManger>.GetInstance().StartCoroutine(AnimatorPlay(0.1f, "idle"));
                _idleTime = _roleData.idleTime;
                _turnTime = _roleData.turnTime;
            }
        }
    }

    /// <summary>
    /// Same cycle as PeekLift with the right-hand animations.
    /// </summary>
    void PeekRight()
    {
        if (_idleTime > 0)
        {
            _idleTime -= Time.deltaTime;
            if (_idleTime <= 0)
            {
                if (_ani != null)
                {
                    _ani.Play("peek_to_right");
                }
                SingleMonoBase<CoroutineManger>.GetInstance().StartCoroutine(AnimatorPlay(0.1f, "peek_right"));
            }
        }
        else if (_turnTime > 0)
        {
            _turnTime -= Time.deltaTime;
            if (_turnTime <= 0)
            {
                if (_ani != null)
                {
                    _ani.Play("peek_right_up");
                }
                SingleMonoBase<CoroutineManger>.GetInstance().StartCoroutine(AnimatorPlay(0.1f, "idle"));
                _idleTime = _roleData.idleTime;
                _turnTime = _roleData.turnTime;
            }
        }
    }

    /// <summary>
    /// Same cycle as PeekLift with the scare animations.
    /// </summary>
    void ScareDown()
    {
        if (_idleTime > 0)
        {
            _idleTime -= Time.deltaTime;
            if (_idleTime <= 0)
            {
                if (_ani != null)
                {
                    _ani.Play("scare_to_down");
                }
                SingleMonoBase<CoroutineManger>.GetInstance().StartCoroutine(AnimatorPlay(0.1f, "scare_down"));
            }
        }
        else if (_turnTime > 0)
        {
            _turnTime -= Time.deltaTime;
            if (_turnTime <= 0)
            {
                if (_ani != null)
                {
                    _ani.Play("scare_to_up");
                }
                SingleMonoBase<CoroutineManger>.GetInstance().StartCoroutine(AnimatorPlay(0.1f, "idle"));
                _idleTime = _roleData.idleTime;
                _turnTime = _roleData.turnTime;
            }
        }
    }

    /// <summary>
    /// _ani is checked again after the delay.
    /// </summary>
    private IEnumerator AnimatorPlay(float time, string name)
    {
        yield return new WaitForSeconds(time);
        if (_ani != null)
        {
            _ani.Play(name);
        }
    }

    void UpdateMove()
    {
        if (waitTime <= 0)
        {
            // Loop paths move at moveSpeed / 1.57 per second, so a moveSpeed of 3.14 gives 2;
            // other types use moveSpeed as it is.
            float time = _roleData.pathType == RolePathType.loop ? Time.deltaTime / 1.57f : Time.deltaTime;

            movePos += (_roleData.forward ? _roleData.moveSpeed : -_roleData.moveSpeed) * time;
            // SetPos works on the position along the spline, startPos plus the offset.
            if (SetPos(movePos + _roleData.startPos, role))
            {
                // At an end or a full lap the role waits for the data's waitTime and idles if it
                // is positive; with zero it moves again next frame.
                waitTime = _roleData.waitTime;
                if (waitTime > 0)
                {
                    PlayStandAni();
                }
            }
        }
        else
        {
            waitTime -= Time.deltaTime;
            if (waitTime <= 0)
            {
                PlayMoveAni();
            }
        }

    }

    private bool SetPos(float pos, Transform role)
    {
        if (_spline == null)
        {
            return false;
        }
        bool flag = false;
        if (_roleData.pathType == RolePathType.loop)
        {
            // The flag is checked on the offset movePos before it is wrapped, so it fires once per
            // full lap in either direction. Wrapping movePos keeps it bounded and avoids losing
            // float precision over long runs.
            flag = Mathf.Abs(movePos) >= _spline.totalLength;
            // With totalLength 10 and startPos 4, a movePos of 7 gives pos 11, which is shown at
            // 1.
            pos = Mathf.Repeat(pos, _spline.totalLength);
            if (flag)
            {
                // % keeps the sign, so a backward lap of -10.3 leaves -0.3.
                movePos %= _spline.totalLength;
            }
        }
        else if (_roleData.pathType == RolePathType.hover)
        {
            // SetHoverForward also flips _roleData.forward, so movePos runs the other way from the
            // next frame.
            flag = SetHoverForward(pos);
            pos = Mathf.Min(pos, _spline.totalLength);
        }
        else if (_roleData.pathType == RolePathType.oneway)
        {
            flag = ResetOnewayPos(pos, _spline);
            // The end is measured by movePos, the distance from startPos. With startPos 4 on a
            // 10-long path, pos is capped at the end from movePos 6, and the restart comes at
            // movePos 10.
            pos = Mathf.Min(pos, _spline.totalLength);
        }
        Vector3 p = _spline.GetPoint(pos);
        Vector3 pos1 = new Vector3(p.x, role.position.y, p.z);
        // Loop paths move 10% of the way toward the target each frame, which smooths the jump when
        // pos wraps; other types snap to it. Height is always kept.
        role.position = _roleData.pathType == RolePathType.loop ? Vector3.Lerp(role.position, pos1, 0.1f) : pos1;
        role.rotation = _spline.GetOrientation(pos);
        if (!_roleData.forward)
        {
            role.Rotate(new Vector3(0, 180, 0));
        }
        return flag;
    }

    private bool ResetOnewayPos(float pos, Bezier3DSpline spline)
    {
        if (Mathf.Abs(movePos) >= spline.totalLength)
        {
            // A zero offset puts the role back at startPos on the next frame.
            movePos = 0;
            pos = _roleData.startPos;

            return true;
        }
        return false;
    }

    private bool SetHoverForward(float pos)
    {
        if (pos < 0)
        {
            pos = 0;
        }
        if (pos > _spline.totalLength)
        {
            pos = _spline.totalLength;
        }
        // On a 10-long path, pos 10.2 is clamped to 10 and differs from forwardPos -1, so the
        // direction flips and 10 is stored. If the next frame still yields 10, it matches and no
        // second flip happens.
        if (pos >= _spline.totalLength || pos <= 0)
        {
            if (forwardPos != pos)
            {
                forwardPos = pos;
                _roleData.forward = !_roleData.forward;
                return true;
            }
        }
        return false;
    }

    public void StartMove()
    {
        move = true;
        PlayMoveAni();
    }

    private void PlayMoveAni()
    {
        // pathType none plays a standing animation even while moving; on a path, move types other
        // than walk, run and downWalk start no animation.
        if (_roleData.pathType == RolePathType.none)
        {
            if (_roleData.moveType == RoleMoveType.down || _roleData.moveType == RoleMoveType.downWalk)
            {
                if (_ani != null)
                {
                    _ani.Play("down_idle");

                }
            }
            else
            {
                if (_ani != null)
                {
                    _ani.Play("idle");

                }
            }
        }
        else
        {
            if (_roleData.moveType == RoleMoveType.walk)
            {
                if (_ani != null)
                {
                    _ani.Play("walk");
                }
            }
            else if (_roleData.moveType == RoleMoveType.run)
            {
                if (_ani != null)
                {
                    _ani.Play("run");
                }
            }
            else if (_roleData.moveType == RoleMoveType.downWalk)
            {
                if (_ani != null)
                {
                    _ani.Play("down_walk");
                }
            }
        }

    }
    private void PlayStandAni()
    {
        // down and downWalk rest in down_idle; every other type rests in idle.
        if (_roleData.moveType == RoleMoveType.down || _roleData.moveType == RoleMoveType.downWalk)
        {
            if (_ani != null)
            {
                _ani.Play("down_idle");

            }
        }
        else
        {
            if (_ani != null)
            {
                _ani.Play("idle");

            }
        }
    }
    void OnDestroy()
    {

    }

    public void StopMove()
    {
        move = false;
        SingleMonoBase<CoroutineManger>.GetInstance().StartCoroutine(Remove());
    }

    IEnumerator Remove()
    {
        yield return new WaitForSeconds(2.0f);
        // The role becomes a root object in the scene.
        role.parent = null;
    }
}
