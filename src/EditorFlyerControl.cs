/*
 * Moves a flyer through three phases, each flag set in turn. It follows the enter spline once,
 * then cycles through its stage splines with pauses until _flyTime runs out. Next it heads
 * straight for the start of the exit spline at _exitSpeed, follows that spline to its end and
 * idles there. Start reads the child Animator and spline data from TerrainFlyer, places the flyer
 * at the start of the enter spline and sets the enter flag. After that only X and Z follow the
 * splines; height keeps its starting value. Progress is kept in each BezierLineData's _movePos
 * rather than in this component.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class EditorFlyerControl : MonoBehaviour
{
    private Transform role;
    private Transform child;
    private Animator _ani;
    private FlyerData _flyerData;
    private BezierLineData _enterSpline;
    private List<BezierLineData> _splineDatas;
    private BezierLineData _exitSpline;

    float _waitTime;
    bool enter;
    bool line;
    bool exit;

    float _forwardPos = -1;
    float _flyTime;

    // Start is called before the first frame update
    void Start()
    {
        Init();
        InitPos();
        this.StartMove();
    }

    void Init()
    {
        role = this.transform;
        if (role != null)
        {
            child = this.transform.GetChild(0);
            _ani = child.GetComponent<Animator>();
            var content = this.transform.GetComponent<TerrainFlyer>();
            _flyerData = content._flyerData;
            _enterSpline = content._enterSpline;
            _splineDatas = content._splineDatas;
            _exitSpline = content._exitSpline;
            // Copied so the countdown leaves _flyerData._flyTime unchanged.
            _flyTime = _flyerData._flyTime;
        }
    }

    void InitPos()
    {
        if (role != null && _enterSpline != null && _enterSpline._spline != null)
        {
            role.position = _enterSpline._spline.GetPoint(0);
            Quaternion orientation = _enterSpline._spline.GetOrientation(0);
            role.rotation = orientation;
        }
    }

    public void StartMove()
    {
        this.enter = true;
        PlayMoveAni();
    }

    // Update is called once per frame
    void Update()
    {
        // The flags are tested in order, so a phase runs only once the ones before it have
        // cleared.
        if (enter)
        {
            UpdateMoveEnter();
        }
        else if (line)
        {
            // Fly time counts down only during the stage phase, not during entry.
            _flyTime -= Time.deltaTime;

            if (_flyTime <= 0)
            {
                UpdateTurnExit();
            }
            else
            {
                UpdateMoveStage();
            }
        }
        else if (exit)
        {
            UpdateMoveExit();
        }
    }

    private void UpdateMoveEnter()
    {
        if (role != null && _flyerData != null && _enterSpline != null && _enterSpline._spline != null)
        {
            // Entry advances _speed units per second; a backward entry spline drives _movePos
            // below zero.
            _enterSpline._movePos += (_enterSpline._forward ? _enterSpline._speed : -_enterSpline._speed) * Time.deltaTime;
            if (SetPosByLine(_enterSpline._movePos, role, _enterSpline._spline))
            {
                enter = false;
                line = true;
            }
        }
        else
        {
            // With no enter spline the flyer starts on its stage splines.
            enter = false;
            line = true;
        }
    }

    private bool SetPosByLine(float pos, Transform role, Bezier3DSpline spline)
    {
        if (spline == null)
        {
            return false;
        }
        // Clamping the upper end first means a position past the end reaches ResetOnewayPos as
        // totalLength and is reported as the end.
        pos = Mathf.Min(pos, spline.totalLength);
        bool flag = ResetOnewayPos(pos, spline);

        Vector3 p = spline.GetPoint(pos);

        // The flyer keeps its own height; only X and Z come from the spline.
        Vector3 pos1 = new Vector3(p.x, role.position.y, p.z);
        role.position = pos1;
        role.rotation = spline.GetOrientation(pos);
        return flag;
    }

    private void UpdateMoveExit()
    {
        if (role != null && _flyerData != null && _exitSpline != null)
        {
            _exitSpline._movePos += (_exitSpline._forward ? _exitSpline._speed : -_exitSpline._speed) * Time.deltaTime;
            if (SetPosByLine(_exitSpline._movePos, role, _exitSpline._spline))
            {
                exit = false;
                PlayStandAni();
            }
        }
    }

    private void UpdateTurnExit()
    {
        if (_exitSpline != null && role != null && _flyerData != null)
        {
            Vector3 point = _exitSpline._spline.GetPoint(0);
            // Within 0.5 units in the XZ plane of the start of the exit spline, it switches to the
            // exit phase. A large _exitSpeed can step past this radius and overshoot back and forth.
            if (Vector3.Distance(new Vector3(role.position.x, point.y, role.position.z), point) <= 0.5f)
            {
                enter = false;
                line = false;
                exit = true;
                return;
            }
            // The direction includes any height gap, so the horizontal step is smaller than
            // _exitSpeed when heights differ, and forward tilts toward the target.
            Vector3 normalized = Vector3.Normalize(point - role.position);
            role.transform.forward = normalized;

            float speedX = normalized.x * Time.deltaTime * _flyerData._exitSpeed;
            float speedZ = normalized.z * Time.deltaTime * _flyerData._exitSpeed;

            role.position = new Vector3(role.position.x + speedX, role.position.y, role.position.z + speedZ);
        }
    }

    int _curIndex;
    private void UpdateMoveStage()
    {
        if (role != null && _flyerData != null && _splineDatas != null && _splineDatas.Count > 0)
        {
            // _curIndex persists across calls, so the stage splines are walked in list order and
            // wrap to 0.
            BezierLineData curSpline = _splineDatas[_curIndex];
            if (_waitTime <= 0)
            {
                // Stage steps are scaled by 1/1.57: a _speed of 3.14 moves 2 units per second.
                float time = Time.deltaTime / 1.57f;
                curSpline._movePos += ((curSpline._forward ? curSpline._speed : -curSpline._speed) * time);
                if (SetPos(role, curSpline))
                {
                    // Reset so this spline starts from its beginning the next time round the list.
                    curSpline._movePos = 0;
                    _waitTime = curSpline._waitTime;
                    _curIndex++;
                    if (_curIndex >= _splineDatas.Count)
                    {
                        _curIndex = 0;
                    }
                    // Runs the next stage in the same frame. With no wait it already moves along
                    // the next spline. With a wait it lowers _waitTime once, for example from 1.0
                    // to 0.98 at 0.02 s per frame, before the idle animation starts.
                    UpdateMoveStage();
                    if (_waitTime > 0)
                    {
                        PlayStandAni();
                    }
                }
            }
            else
            {
                _waitTime -= Time.deltaTime;
                if (_waitTime <= 0)
                {
                    PlayMoveAni();
                }
            }
        }
    }

    private bool SetPos(Transform role, BezierLineData splineData)
    {
        if (splineData == null)
        {
            return false;
        }
        bool flag = ResetOnewayPos(splineData._movePos, splineData._spline);
        // Only the upper bound is clamped; negative values from backward splines are mapped by the
        // next line.
        splineData._movePos = Mathf.Min(splineData._movePos, splineData._spline.totalLength);
        // A backward spline's _movePos runs from 0 down to -totalLength: it goes from the end to the start.
        float dist = splineData._movePos < 0 ? splineData._movePos + splineData._spline.totalLength : splineData._movePos;
        Vector3 position = splineData._spline.GetPoint(dist);

        Vector3 pos = new Vector3(position.x, role.position.y, position.z);

        role.position = pos;
        role.rotation = splineData._spline.GetOrientation(dist);

        if (!splineData._forward)
        {
            // Backward splines turn the model to face the way it travels.
            role.Rotate(new Vector3(0, 180, 0));
        }
        return flag;
    }

    private bool ResetOnewayPos(float pos, Bezier3DSpline spline)
    {
        // Using the absolute value lets backward positions reaching -totalLength end the spline
        // too.
        if (Mathf.Abs(pos) >= spline.totalLength)
        {
            pos = spline.totalLength;
            return true;
        }
        return false;
    }

    private void PlayMoveAni()
    {
        if (_ani != null)
        {
            _ani.Play("walk");

        }
    }
    private void PlayStandAni()
    {
        if (_ani != null)
        {
            _ani.Play("idle");

        }
    }
    void OnDestroy()
    {

    }

    public void StopMove()
    {
        // Clearing every flag freezes the flyer; StartMove sets only enter again, and each spline
        // keeps its _movePos.
        enter = false;
        line = false;
        exit = false;
    }
}
