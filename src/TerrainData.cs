using System.Collections.Generic;
using ProtoBuf;
using UnityEngine;

[System.Serializable]
[ProtoContract]
public class ProptoVector3
{
    [ProtoMember(1)] public float x;
    [ProtoMember(2)] public float y;
    [ProtoMember(3)] public float z;

    public Vector3 ToV3()
    {
        return new Vector3(x, y, z);
    }
}

[System.Serializable]
[ProtoContract]
public class ProptoVector4
{
    [ProtoMember(1)] public float x;
    [ProtoMember(2)] public float y;
    [ProtoMember(3)] public float z;
    [ProtoMember(4)] public float w;

    public Quaternion ToQuaternion()
    {
        return new Quaternion(x, y, z, w);
    }
}

/// <summary>
/// One cubic segment of a saved path: start, two handles, end.
/// </summary>
[System.Serializable]
[ProtoContract]
public class BezierCurve
{
    [ProtoMember(1)] public ProptoVector3 a = new ProptoVector3();
    [ProtoMember(2)] public ProptoVector3 b = new ProptoVector3();
    [ProtoMember(3)] public ProptoVector3 c = new ProptoVector3();
    [ProtoMember(4)] public ProptoVector3 d = new ProptoVector3();
}

/// <summary>
/// A saved path, rebuilt into a Bezier3DSpline by the role, flyer and drone controls.
/// </summary>
[System.Serializable]
[ProtoContract]
public class BezierSpline
{
    [ProtoMember(1)] public bool closed;
    [ProtoMember(2, IsRequired = true)] public int cacheDensity = 60;
    [ProtoMember(3)] public List<BezierCurve> curves = new List<BezierCurve>();
    [ProtoMember(4)] public List<ProptoVector4> quaternions = new List<ProptoVector4>();
    [ProtoMember(5)] public List<float> auto = new List<float>();
    [ProtoMember(6)] public float totalLength;
    [ProtoMember(7)] public ProptoVector3 localPosition = new ProptoVector3();
    [ProtoMember(8)] public ProptoVector3 localScale = new ProptoVector3();
    [ProtoMember(9)] public ProptoVector4 localQuaternion = new ProptoVector4();
}

/// <summary>
/// A flyer's path as saved: the curve and how it is travelled.
/// </summary>
[System.Serializable]
[ProtoContract]
public class BezierLineCopyData
{
    [ProtoMember(1)] public BezierSpline curve;
    [ProtoMember(2, IsRequired = true)] public bool _forward = true;
    [ProtoMember(3)] public float _speed;
    [ProtoMember(4)] public float _waitTime;
}

/// <summary>
/// A flyer's path in play: the built spline and how far along it the flyer is.
/// </summary>
[System.Serializable]
public class BezierLineData
{
    public Bezier3DSpline _spline;
    public bool _forward = true;
    public float _speed;
    public float _waitTime;
    public float _movePos;

    public void CopyValue(BezierLineCopyData data)
    {
        _forward = data._forward;
        _speed = data._speed;
        _waitTime = data._waitTime;
        _movePos = 0;
    }
}

/// <summary>
/// One placed object of a layout: prefab, transform, physics mass and, for a hanging weight, the
/// saved local position of its Hang child.
/// </summary>
[System.Serializable]
[ProtoContract]
public class TerrainElementData
{
    [ProtoMember(1)] public int resId;
    [ProtoMember(2)] public TerrainTransformData transform = new TerrainTransformData();
    [ProtoMember(3)] public float mass;
    [ProtoMember(4)] public ProptoVector3 changeableChildLocalPos = new ProptoVector3();
}

/// <summary>
/// A soldier: prefab and place, its path (none for "once") and how it moves. floorRelationId is -1,
/// or the index of the prop or the FloorRelationId of the truck it stands on.
/// </summary>
[System.Serializable]
[ProtoContract]
public class RoleData
{
    [ProtoMember(1)] public int resId;
    [ProtoMember(2)] public TerrainTransformData transform = new TerrainTransformData();
    [ProtoMember(3)] public float mass;
    [ProtoMember(4)] public RolePathType pathType;
    [ProtoMember(5)] public RoleMoveType moveType;
    [ProtoMember(6, IsRequired = true)] public bool forward = true;
    [ProtoMember(7)] public float moveSpeed;
    [ProtoMember(8)] public float startPos;
    [ProtoMember(9)] public float waitTime;
    [ProtoMember(10)] public float idleTime;
    [ProtoMember(11)] public float turnTime;
    [ProtoMember(12, IsRequired = true)] public int floorRelationId = -1;
    [ProtoMember(13)] public bool boss;
    [ProtoMember(14)] public BezierSpline curve;
}

/// <summary>
/// An airplane or truck: prefab and place, its enter path, the paths it loops for _flyTime seconds,
/// and the exit path it flies to at _exitSpeed.
/// </summary>
[System.Serializable]
[ProtoContract]
public class FlyerData
{
    [ProtoMember(1)] public int resId;
    [ProtoMember(2)] public TerrainTransformData transform = new TerrainTransformData();
    [ProtoMember(3)] public EnemyType enemyType;
    [ProtoMember(4, IsRequired = true)] public int floorRelationId = -1;
    [ProtoMember(5)] public BezierLineCopyData _enterSpline;
    [ProtoMember(6)] public List<BezierLineCopyData> _splineDatas = new List<BezierLineCopyData>();
    [ProtoMember(7)] public BezierLineCopyData _exitSpline;
    [ProtoMember(8)] public float _flyTime;
    [ProtoMember(9)] public float _exitSpeed;
}

/// <summary>
/// The drone's path from its port into the battle.
/// </summary>
[System.Serializable]
[ProtoContract]
public class DroneData
{
    [ProtoMember(1)] public BezierSpline curve;
}

/// <summary>
/// A level page's layout, Resources/Data/Level/{loadId}_{page}.bytes.
/// </summary>
[ProtoContract]
public class TerrainLevelData
{
    [ProtoMember(1)] public List<TerrainElementData> elements = new List<TerrainElementData>();
    [ProtoMember(2)] public List<RoleData> roles = new List<RoleData>();
    [ProtoMember(3)] public List<FlyerData> flyers = new List<FlyerData>();
    [ProtoMember(4)] public DroneData drone;
}
