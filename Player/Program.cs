// The start: plays Unity's part for the game's scripts and no more. It builds the four scenes
// and turns typed lines into input for the stand-in engine (stubs/UnityEngine), one a line:
// tap X Y, swipe X1 Y1 X2 Y2 (world points), back, wait S, show.
using System;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Threading;
using Assets.Scripts.Common.Components;
using Assets.Scripts.Level.Components;
using Assets.Scripts.Loader.Components;
using Assets.Scripts.Menu.Components;
using Assets.Scripts.Pack.Components;
using UnityEngine;

AndroidDevice.PackageName = "com.example.runekeeper";
AndroidDevice.VersionName = "1.0";

Engine.Scenes["LoaderScene"] = () => Scene().AddComponent<LoaderManagerComponent>();
Engine.Scenes["MenuScene"] = () => Scene().AddComponent<MenuManagerComponent>();
Engine.Scenes["PackScene"] = () => Scene().AddComponent<PackManagerComponent>();
Engine.Scenes["LevelScene"] = () =>
{
    var scene = Scene();
    scene.AddComponent<LevelManagerComponent>();
    scene.AddComponent<LevelAdvertComponent>();
    scene.AddComponent<HttpQueueComponent>();
};
Engine.LoadScene("LoaderScene");

var clock = Stopwatch.StartNew();
string line;
while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
{
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    var numbers = words.Skip(1).Select(w => float.TryParse(w, NumberStyles.Float, CultureInfo.InvariantCulture, out var n) ? n : float.NaN).ToArray();
    if (words.Length == 0 || numbers.Any(float.IsNaN))
    {
        continue;
    }
    switch (words[0])
    {
        case "tap" when numbers.Length == 2:
            Engine.Press(numbers[0], numbers[1]);
            Engine.Release(numbers[0], numbers[1]);
            Frame();
            break;
        case "swipe" when numbers.Length == 4:
            Engine.Press(numbers[0], numbers[1]);
            Frame();
            Engine.Release(numbers[2], numbers[3]);
            Frame();
            break;
        case "back":
            Engine.Back();
            Frame();
            break;
        case "wait" when numbers.Length == 1:
            for (var i = 0; i < numbers[0] * 60 && !Engine.QuitRequested; i++)
            {
                Frame();
            }
            break;
        case "show":
            Console.Write(Engine.Show());
            break;
        default:
            Console.WriteLine("commands: tap X Y | swipe X1 Y1 X2 Y2 | back | wait S | show");
            break;
    }
}

// Every scene has an orthographic camera tagged MainCamera; the scene's components go on one
// object beside it.
GameObject Scene()
{
    var camera = new GameObject("Main Camera") { tag = "MainCamera" };
    camera.AddComponent<Camera>().orthographicSize = 8f;
    return new GameObject("GameController") { tag = "GameController" };
}

// Frames run in real time, sixty a second.
void Frame()
{
    var due = clock.Elapsed + TimeSpan.FromSeconds(1.0 / 60.0);
    Engine.Frame();
    var left = due - clock.Elapsed;
    if (left > TimeSpan.Zero)
    {
        Thread.Sleep(left);
    }
}
