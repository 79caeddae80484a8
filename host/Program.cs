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

        // The blank objects that the game's code looks up by name.
        var cover = new GameObject("Spine_cover");
        foreach (string child in new[] { "title", "wyjtbl_title", "mnjis" })
            new GameObject(child).transform.SetParent(cover.transform, false);

        // The object that carries Inlet, which starts the game.
        new GameObject("Inlet").AddComponent<Inlet>();

        int frames = args.Length > 0 && server != 0 ? int.Parse(args[0]) : -1;
        for (int i = 0; frames < 0 || i < frames; i++)
        {
            PlayerLoop.RunFrame();
            if (frames < 0)
                Thread.Sleep((int)(PlayerLoop.FrameStep * 1000));
        }
        return 0;
    }
}
