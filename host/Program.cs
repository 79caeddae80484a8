// The host: does Unity's part. It builds the scene's objects and runs the player loop frame after frame,
// until stopped (Ctrl+C) or, given a number as its first argument, for that many frames; then exits 0.
// With --server [folder] it first starts the game-server stand-in and points the game at it.
using System;
using System.Threading;
using UnityEngine;

public static class Program
{
    public static int Main(string[] args)
    {
        int server = Array.IndexOf(args, "--server");
        if (server >= 0)
        {
            string folder = server + 1 < args.Length ? args[server + 1] : null;
            StubNet.ServerUrl = new GameServer(folder).Start();
        }

        Start();

        int frames = args.Length > 0 && server != 0 ? int.Parse(args[0]) : -1;
        for (int i = 0; frames < 0 || i < frames; i++)
        {
            PlayerLoop.RunFrame();
            Thread.Sleep((int)(PlayerLoop.FrameStep * 1000));
        }
        return 0;
    }

    /// <summary>
    /// The logo scene's object: it adds Inlet, which starts the game, and lets scene 1 in on
    /// LOAD_SCENE_FINISH; scene 1's objects are made then, before it posts LOAD_SCENE_ASYNC_FINISH.
    /// </summary>
    public static void Start()
    {
        var logo = new GameObject("Inlet");
        NotificationCenter.DefaultCenter().AddObserver(logo, notif => BuildScene(), "LOAD_SCENE_FINISH");
        logo.AddComponent<BXChannelLogoBase>();
    }

    /// <summary>The objects of scene 1 that the game's code finds by name or type.</summary>
    static void BuildScene()
    {
        var cover = new GameObject("Spine_cover");
        foreach (string child in new[] { "title", "wyjtbl_title", "mnjis" })
            new GameObject(child).transform.SetParent(cover.transform, false);

        // The camera rig that PhysxConfiguration looks up (the shoot camera with its Sighting_target), the physics.
        // The rig stands 30 back from the field (about z 0 in the layouts), the distance CameraDrag's rates read.
        var rig = new GameObject("CameraControl");
        rig.transform.position = new Vector3(0, 0, -30);
        rig.AddComponent<CameraControl>();
        var fps = new GameObject("FPS0");
        fps.transform.SetParent(rig.transform, false);
        foreach (string name in new[] { "CameraMain", "Camera" })
        {
            var cam = new GameObject(name);
            cam.transform.SetParent(fps.transform, false);
            cam.AddComponent<Camera>();
        }
        var sighting = new GameObject("Sighting_target");
        sighting.transform.SetParent(fps.transform.Find("Camera"), false);
        sighting.AddComponent<Camera>();
        new GameObject("DummyMain").transform.SetParent(fps.transform, false);
        new GameObject("Physx").AddComponent<PhysxConfiguration>();
        // The touch surface and, beside it, the scope's images that CameraDrag switches.
        var aim = new GameObject("Aim");
        foreach (string name in new[] { "mask", "bg", "aim", "outer", "Touch" })
        {
            var image = new GameObject(name);
            image.transform.SetParent(aim.transform, false);
            image.AddComponent<UnityEngine.UI.Image>();
        }
        aim.transform.Find("Touch").gameObject.AddComponent<CameraDrag>();

        // The SDK's managers of the game server: server time, online parameters, red packets.
        var teldanex = new GameObject("Teldanex");
        teldanex.AddComponent<TeldanexManager>();
        teldanex.AddComponent<TeldanexRedPacketManager>();
    }
}
