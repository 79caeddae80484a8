/*
 * Drives a drone along a Bezier spline from its start to its end and back, then stops it with the
 * idle animation. OnValidate reads the child Animator and the spline and data from TerrainDrone,
 * then snaps the drone to the spline start. Update runs the outbound leg, speeding up each frame,
 * until SetPos reports the end and _forward flips. It then runs the return leg, slowing down,
 * until reaching the start stops it. On the return leg the model is turned 180 degrees about Y.
 */
using UnityEngine;
using UnityEngine.Playables;

public class EditorDroneControl : MonoBehaviour
{
    private Transform _role;
    private Animator _ani;
    private DroneData _droneData;
    private Bezier3DSpline _spline;

    /// <summary>
    /// Speed ceiling; acceleration stops once _moveSpeed reaches it.
    /// </summary>
    float _speed = 100;
    /// <summary>
    /// Added or removed per frame, not per second, so the ramp depends on frame rate: going from 1
    /// to 100 takes about 495 frames.
    /// </summary>
    float _speedAdd = 0.2f;
    float _moveSpeed = 1;

    /// <summary>
    /// Distance travelled along the spline, held between 0 and totalLength by the two Reset
    /// methods.
    /// </summary>
    float _movePos;
    bool _move;
    bool _forward = true;
    float _forwardPos = -1;

    /// <summary>
    /// This also runs in the editor, so the drone snaps to the start of the spline while it is
    /// being placed; Start runs it too, as a built player never calls it. It needs a child
    /// Animator and a TerrainDrone on the same object.
    /// </summary>
    void OnValidate()
    {
        _role = this.transform;
        if (_role != null)
        {
            Transform child = this.transform.GetChild(0);
            _ani = child.GetComponent<Animator>();
            _droneData = this.transform.GetComponent<TerrainDrone>().droneData;
            _spline = this.transform.GetComponent<TerrainDrone>().spline;
        }
        if (_role != null && _spline != null)
        {
            var pos = _spline.GetPoint(0);
            _role.position = pos;
            Quaternion orientation = _spline.GetOrientation(0);
            // Only the y and w components come from the spline; x and z keep the drone's current
            // values.
            _role.rotation = new Quaternion(_role.rotation.x,orientation.y, _role.rotation.z, orientation.w);
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        this.OnValidate();
        this.StartMove();
    }

    // Update is called once per frame
    void Update()
    {
        if (_role != null && _spline != null && _droneData != null && _move)
        {
            if (this._forward)
            {
                UpdateStartMove();
            }
            else
            {
                UpdateBackMove();

            }
        }
    }

    private void UpdateStartMove()
    {
        if (_moveSpeed < _speed)
        {
            _moveSpeed += _speedAdd;
        }
        _movePos += (_forward ? _moveSpeed : -_moveSpeed) * Time.deltaTime;
        if (SetPos(_movePos, true))
        {
            _forward = false;
        }
    }

    private void UpdateBackMove()
    {
        // Slows only while the speed is strictly between 1 and _speed.
        if (_moveSpeed < _speed && _moveSpeed > 1f)
        {
            _moveSpeed -= _speedAdd;
        }
        _movePos += (_forward ? _moveSpeed : -_moveSpeed) * Time.deltaTime;
        if (SetPos(_movePos, false))
        {
            this.StopMove();
        }
    }

    private bool SetPos(float pos, bool start)
    {
        if (_spline == null)
        {
            return false;
        }
        // The end test reads the _movePos field and clamps it to the end it reached, before the
        // spline point is taken from the pos argument.
        bool flag = start ? ResetStartPos(_spline) : ResetBackPos(_spline);
        pos = Mathf.Min(pos, _spline.totalLength);
        Vector3 position = _spline.GetPoint(pos);
        _role.position = position;
        Quaternion orientation = _spline.GetOrientation(pos);
        _role.rotation = new Quaternion(_role.rotation.x,orientation.y, _role.rotation.z, orientation.w);

        if (!_forward)
        {
            _role.Rotate(new Vector3(0, 180, 0));
        }
        return flag;
    }

    private bool ResetStartPos(Bezier3DSpline spline)
    {
        if (_movePos >= spline.totalLength)
        {
            _movePos = spline.totalLength;
            return true;
        }
        return false;
    }

    private bool ResetBackPos(Bezier3DSpline spline)
    {
        if (_movePos <= 0)
        {
            _movePos = 0;
            return true;
        }
        return false;
    }

    public void StartMove()
    {
        _move = true;
        PlayMoveAni();
    }

    void PlayMoveAni()
    {
        if (_ani != null)
        {
            _ani.Play("run");
        }
    }
    void PlayStandAni()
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
        _move = false;
        this.PlayStandAni();
    }
}
