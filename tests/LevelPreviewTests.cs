using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// The level editor's preview of a drone, a soldier and a flyer: EditorDroneControl takes the drone
/// along the spline that its TerrainDrone holds and back, EditorRoleControl a soldier along its
/// TerrainRole's path, EditorFlyerControl a flyer through its TerrainFlyer's paths, on the player loop.
/// </summary>
public class LevelPreviewTests
{
    [Fact]
    public void DroneGoesToTheSplineEndAndBack() => GameSandbox.Run(typeof(LevelPreviewTests), nameof(DroneEndAndBack));

    public static void DroneEndAndBack()
    {
        // The drone's speed starts at 1 and gains 0.2 each frame; on the way back it loses the same.
        // This length lies between what 59 and 60 frames cover, so each way takes 60 frames.
        int frames = 60;
        float length = 0.5f;
        for (int k = 1; k < frames; k++)
        {
            length += 1 + 0.2f * k;
        }
        length *= Time.deltaTime;
        (Transform drone, Bezier3DSpline spline, Animator ani) = MakeDrone(length);

        Assert.Equal(spline.GetPoint(0), drone.position);
        PlayerLoop.RunFrames(frames);
        Assert.True(Vector3.Distance(spline.GetPoint(length), drone.position) < 1e-4f);
        Assert.Equal(new[] { "run" }, ani.played);
        PlayerLoop.RunFrames(frames);
        Assert.True(Vector3.Distance(spline.GetPoint(0), drone.position) < 1e-4f);
        Assert.Equal(new[] { "run", "idle" }, ani.played);
        Assert.Empty(PlayerLoop.Exceptions);
    }

    [Fact]
    public void DroneComesBackOnALongSpline() => GameSandbox.Run(typeof(LevelPreviewTests), nameof(DroneBackOnLongSpline));

    public static void DroneBackOnLongSpline()
    {
        // About 105 frames out: the way back slows to the start speed and keeps it until the start.
        // As a built player runs it: the editor's OnValidate is not called.
        (Transform drone, Bezier3DSpline spline, Animator ani) = MakeDrone(20, false);
        PlayerLoop.RunFrames(400);
        Assert.True(Vector3.Distance(spline.GetPoint(0), drone.position) < 1e-4f);
        Assert.Equal(new[] { "run", "idle" }, ani.played);
    }

    /// <summary>
    /// A level's drone as the editor holds it: its path in the level, the drone with TerrainDrone,
    /// EditorDroneControl and a model child with the Animator; then the editor's OnValidate, unless
    /// <paramref name="editor"/> is false (a built player).
    /// </summary>
    static (Transform, Bezier3DSpline, Animator) MakeDrone(float length, bool editor = true)
    {
        GameObject level = new GameObject("Level");
        level.AddComponent<ExportLevelId>();
        GameObject path = new GameObject("pathLine");
        path.transform.SetParent(level.transform);
        path.transform.localPosition = new Vector3(2, 5, -3);
        Bezier3DSpline spline = path.AddComponent<Bezier3DSpline>();
        spline.SetCurve(0, new Bezier3DCurve(Vector3.zero, new Vector3(length / 3, 0, 0), new Vector3(length * 2 / 3, 0, 0), new Vector3(length, 0, 0), 1));

        GameObject drone = new GameObject("drone");
        drone.transform.SetParent(level.transform);
        GameObject model = new GameObject("model");
        model.transform.SetParent(drone.transform);
        Animator ani = model.AddComponent<Animator>();
        drone.AddComponent<TerrainDrone>().spline = spline;
        EditorDroneControl control = drone.AddComponent<EditorDroneControl>();
        if (editor)
            typeof(EditorDroneControl).GetMethod("OnValidate", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, null);
        return (drone.transform, spline, ani);
    }

    [Fact]
    public void SoldierOnALoopWaitsOnceALap() => GameSandbox.Run(typeof(LevelPreviewTests), nameof(SoldierWaitsOnceALap));

    public static void SoldierWaitsOnceALap()
    {
        // A loop 2 long at one unit a second, a wait of 0.5 s a lap: in 9 s three laps end. One
        // soldier starts half way along, one goes backward; as a built player runs them.
        foreach ((float start, bool forward) in new[] { (1f, true), (0f, false) })
        {
            GameObject soldier = new GameObject("soldier");
            Animator ani = new GameObject("model").AddComponent<Animator>();
            ani.transform.SetParent(soldier.transform);
            RoleData data = soldier.AddComponent<TerrainRole>().roleData;
            soldier.GetComponent<TerrainRole>().spline = Line(Vector3.zero, new Vector3(2, 0, 0));
            (data.pathType, data.moveSpeed, data.startPos, data.forward, data.waitTime) = (RolePathType.loop, 1.57f, start, forward, 0.5f);
            soldier.AddComponent<EditorRoleControl>();
            PlayerLoop.RunFrames(540);
            Assert.Equal(new[] { "walk", "idle", "walk", "idle", "walk", "idle", "walk" }, ani.played);
        }
    }

    [Fact]
    public void FlyerFliesItsPathsAndLeaves() => GameSandbox.Run(typeof(LevelPreviewTests), nameof(FlyerPathsAndExit));

    public static void FlyerPathsAndExit()
    {
        // No enter spline (unset, or as the editor's inspector leaves it): the flyer starts on its
        // stage spline, which it goes backward from x 4 to 0 at 2 a second for 1.5 s; then it flies
        // level to its exit spline, 3 higher than it, and along that to its end.
        foreach (BezierLineData enter in new[] { null, new BezierLineData() })
        {
            GameObject flyer = new GameObject("flyer");
            Animator ani = new GameObject("model").AddComponent<Animator>();
            ani.transform.SetParent(flyer.transform);
            TerrainFlyer data = flyer.AddComponent<TerrainFlyer>();
            (data._flyerData._flyTime, data._flyerData._exitSpeed, data._enterSpline) = (1.5f, 5, enter);
            data._splineDatas.Add(new BezierLineData { _spline = Line(Vector3.zero, new Vector3(4, 0, 0)), _forward = false, _speed = 2 * 1.57f });
            data._exitSpline = new BezierLineData { _spline = Line(new Vector3(0, 3, -4), new Vector3(0, 3, -8)), _speed = 4 };
            flyer.AddComponent<EditorFlyerControl>();
            PlayerLoop.RunFrames(30);
            Assert.InRange(flyer.transform.position.x, 2.5f, 3.5f);
            PlayerLoop.RunFrames(270);
            Assert.True(Vector3.Distance(new Vector3(0, 0, -8), flyer.transform.position) < 1e-4f, flyer.transform.position.ToString());
            Assert.Equal(new[] { "walk", "idle" }, ani.played);
        }
        GameSandbox.NoExceptions();
    }

    static Bezier3DSpline Line(Vector3 from, Vector3 to)
    {
        Bezier3DSpline spline = new GameObject("pathLine").AddComponent<Bezier3DSpline>();
        spline.SetCurve(0, new Bezier3DCurve(from, Vector3.Lerp(from, to, 1 / 3f), Vector3.Lerp(from, to, 2 / 3f), to, 1));
        return spline;
    }
}
