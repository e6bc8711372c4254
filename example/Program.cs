// The engine's part of the start: the paths, the GameObject that carries Game.Startup.Main, and the
// frame loop, until the game quits or the frame count given as the first argument runs out.
using System;
using System.IO;
using System.Threading;
using UnityEngine;

int frames = args.Length > 0 ? int.Parse(args[0]) : int.MaxValue;
Application.streamingAssetsPath = Path.Combine(AppContext.BaseDirectory, "StreamingAssets");
Application.persistentDataPath = Path.Combine(AppContext.BaseDirectory, "PersistentData");

new GameObject("Main").AddComponent<Game.Startup.Main>();
for (int i = 0; i < frames && !Application.quitRequested; i++)
{
    Engine.Tick(1f / 30);
    Thread.Sleep(33);
}
