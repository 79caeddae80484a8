using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Marks a map-editor scene; PhysxConfiguration then runs the scene's own objects.
/// </summary>
public class ExportLevelId : MonoBehaviour
{
}

/// <summary>
/// A soldier placed in the map editor, with its path in the scene.
/// </summary>
public class TerrainRole : MonoBehaviour
{
    public RoleData roleData = new RoleData();
    public Bezier3DSpline spline;
}

/// <summary>
/// The drone placed in the map editor, with its path in the scene.
/// </summary>
public class TerrainDrone : MonoBehaviour
{
    public DroneData droneData = new DroneData();
    public Bezier3DSpline spline;
}

/// <summary>
/// A flyer placed in the map editor, with its paths in the scene.
/// </summary>
public class TerrainFlyer : MonoBehaviour
{
    public FlyerData _flyerData = new FlyerData();
    public BezierLineData _enterSpline;
    public List<BezierLineData> _splineDatas = new List<BezierLineData>();
    public BezierLineData _exitSpline;
}
