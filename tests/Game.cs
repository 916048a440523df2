/*
 * Helpers for the tests. Game.Run starts Player.dll as its own dotnet process and feeds it a
 * script of lines such as tap, swipe, wait, show and back. Once input is closed it returns
 * everything the process printed. Runs are isolated by giving each one a data folder through
 * GAME_DATA_DIR, unless a caller passes a folder so that two runs share their prefs. Listener is a
 * loopback HTTP server that Run hands to the Player as its HTTP proxy, so the Player's posts
 * arrive there. EngineCollection prepares the engine for in-process tests: it captures prints and
 * registers a camera-only "Test" scene.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>Runs the Player as a person would: typed lines in, printed lines out.</summary>
    internal static class Game
    {
        // Touch points in world units: menu buttons, pack tiles and buttons, level buttons.
        public const string ToMenu = "wait 1\n";
        /// <summary>
        /// Each entry script extends the one before: ToLevel boots, taps Play at (-2, 1) and then
        /// the first level tile at (-2.16, 2.16), waiting for every scene to load.
        /// </summary>
        public const string ToPack = ToMenu + "tap -2 1\nwait 2\n";
        public const string ToLevel = ToPack + "tap -2.16 2.16\nwait 2.5\n";
        /// <summary>
        /// Reload and Undo tap the two buttons at the top left of the level screen, and the waits
        /// let the result settle.
        /// </summary>
        public const string Reload = "tap -3.95 7.45\nwait 3\n";
        public const string Undo = "tap -2.95 7.45\nwait 1\n";
        /// <summary>
        /// Each Solve script holds the swipes that the campaign tests expect to clear the level it
        /// is named for, ending with a wait long enough for the next level to load.
        /// </summary>
        public const string Solve11 = "swipe 2.25 0.45 2.25 3\nwait 1\nswipe -2.25 2.25 0 2.25\nwait 4\n";
        public const string Solve12 = "swipe -0.45 3.15 -0.45 -5\nwait 4\n";
        public const string Solve21 = "swipe -3.15 -1.35 -3.15 6\nwait 1\nswipe 1.35 3.15 -3 3.15\nwait 4\n";
        public const string Solve22 = "swipe 4.05 1.35 0 1.35\nwait 4\n";
        /// <summary>
        /// These ids are compared with the LevelId fields in the reported JSON.
        /// </summary>
        public const string Level11 = "5f0c7a9e-2b1d-4c3e-8f6a-1a2b3c4d0101";
        public const string Level12 = "5f0c7a9e-2b1d-4c3e-8f6a-1a2b3c4d0102";

        /// <summary>
        /// Each call makes a new empty temporary folder, and nothing here deletes it.
        /// </summary>
        public static string NewDataDir() => Directory.CreateTempSubdirectory("game").FullName;

        public static string Run(string input, string dataDir = null, string proxy = null)
        {
            // The Player is started from the test output folder with stdin and stdout piped.
            var info = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "Player.dll"))
            {
                RedirectStandardInput = true,
                RedirectStandardOutput = true
            };
            // Without a folder argument every run starts with empty prefs, like a first boot.
            info.Environment["GAME_DATA_DIR"] = dataDir ?? NewDataDir();
            // Inherited proxy variables are removed so that only the proxy a test passes can route
            // the Player's HTTP traffic.
            foreach (var name in new[] { "HTTP_PROXY", "http_proxy", "NO_PROXY", "no_proxy", "ALL_PROXY", "all_proxy" })
            {
                info.Environment.Remove(name);
            }
            if (proxy != null)
            {
                info.Environment["HTTP_PROXY"] = proxy;
            }
            using var process = Process.Start(info);
            // The whole script is written and stdin closed, so the Player reads its lines and then
            // meets end of input.
            process.StandardInput.Write(input);
            process.StandardInput.Close();
            // Reading stdout to the end before WaitForExit keeps a full output pipe from blocking
            // the child while this process waits.
            var output = process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            return output;
        }

        /// <summary>What each "show" printed, in order.</summary>
        public static string[] Shows(string output) => output.Split("- \"Main Camera\"").Skip(1).ToArray();

        /// <summary>
        /// Counts non-overlapping occurrences: "a-b-a" split on "a" gives three parts, which is 2.
        /// </summary>
        public static int Count(string text, string part) => text.Split(part).Length - 1;
    }

    /// <summary>A local HTTP server that answers 500 to its first failures, then 200, and keeps what it is sent.</summary>
    internal sealed class Listener : IDisposable
    {
        /// <summary>
        /// Port 0 lets the system pick a free port, which Url reads back after Start.
        /// </summary>
        private readonly TcpListener server = new TcpListener(IPAddress.Loopback, 0);
        /// <summary>
        /// Holds the number of requests still to be answered with 500.
        /// </summary>
        private int failures;

        public Listener(int failures = 0)
        {
            this.failures = failures;
            server.Start();
            // Serve runs in the background and is not awaited, and stopping the server is what
            // ends it.
            Task.Run(Serve);
        }

        /// <summary>
        /// Each entry is the raw text of one request, with its request line, headers and body.
        /// </summary>
        public List<string> Requests { get; } = new List<string>();

        public string Url => "http://127.0.0.1:" + ((IPEndPoint) server.LocalEndpoint).Port;

        private async Task Serve()
        {
            while (true)
            {
                // Each connection carries one request, since the reply says Connection: close and
                // the client is disposed after it.
                using var client = await server.AcceptTcpClientAsync();
                var stream = client.GetStream();
                var data = new List<byte>();
                var buffer = new byte[4096];
                string text;
                int length;
                do
                {
                    // Reads until the blank line after the headers has arrived and then until the
                    // whole body has; until then length stays int.MaxValue so the loop goes on.
                    data.AddRange(buffer.Take(await stream.ReadAsync(buffer)));
                    text = Encoding.UTF8.GetString(data.ToArray());
                    var head = text.IndexOf("\r\n\r\n", StringComparison.Ordinal);
                    // Requires a Content-Length header. With the blank line at index 120 and
                    // Content-Length 50, the request needs 120 + 4 + 50 = 174 bytes.
                    length = head < 0 ? int.MaxValue : head + 4 + int.Parse(text.Split("Content-Length: ")[1].Split("\r\n")[0]);
                }
                while (data.Count < length);
                // Requests are added under a lock because Serve runs on another thread.
                lock (Requests)
                {
                    Requests.Add(text);
                }
                // Post-decrement: with failures 1, the first request sees 1 and gets 500, and
                // every later one sees 0 or less and gets 200.
                var status = failures-- > 0 ? "500 Internal Server Error" : "200 OK";
                await stream.WriteAsync(Encoding.ASCII.GetBytes("HTTP/1.1 " + status + "\r\nContent-Length: 0\r\nConnection: close\r\n\r\n"));
            }
        }

        public void Dispose() => server.Stop();
    }

    /// <summary>In-process tests share the engine's static scene, so they run one at a time.</summary>
    [CollectionDefinition("Engine")]
    public class EngineCollection
    {
        /// <summary>
        /// Receives every line the engine prints in this process, and NewScene clears it.
        /// </summary>
        public static readonly List<string> Printed = new List<string>();

        /// <summary>
        /// Runs once when the test assembly loads, before any test.
        /// </summary>
        [ModuleInitializer]
        internal static void Initialize()
        {
            // Sets the variable in this process, so prefs used in-process go to a temporary
            // folder.
            Environment.SetEnvironmentVariable("GAME_DATA_DIR", Game.NewDataDir());
            Engine.Print = Printed.Add;
            // The scene factory makes only the main camera, with orthographic size 8.
            Engine.Scenes["Test"] = () => new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>().orthographicSize = 8f;
        }

        /// <summary>A new scene with only the camera, and nothing printed yet.</summary>
        public static void NewScene()
        {
            // Printed is cleared after loading, so lines printed while the scene loads are
            // dropped.
            Engine.LoadScene("Test");
            Printed.Clear();
        }

        public static void Frames(int count)
        {
            // A count of zero or less steps no frame.
            for (var i = 0; i < count; i++)
            {
                Engine.Frame();
            }
        }
    }
}
