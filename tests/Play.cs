// Each test plays a freshly built scene of the host, with the course server stand-in on a free port.
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test gets a new scene from its constructor, and Dispose gives back the console. Test
/// parallelization is off because the scene, the console and the scripts' statics are shared
/// process-wide.
/// </summary>
public abstract class Play : IDisposable
{
    /// <summary>
    /// The field is static, so the server starts once, when the class is first used. All tests
    /// share it.
    /// </summary>
    protected static readonly string url = StartServer();
    protected readonly IslandScene scene;
    readonly StringWriter log = new StringWriter();
    readonly TextWriter console = Console.Out;

    /// <summary>
    /// Subclasses pass beforeStart to change the scene or the platform after it is built but before
    /// the first frame runs Start.
    /// </summary>
    protected Play(Action<IslandScene> beforeStart = null)
    {
        // The engine is emptied and the statics restored before the scene is built, so no object
        // or value carries over from the last test.
        Engine.Clear();
        Reload();
        Application.reachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        Application.platform = RuntimePlatform.Android;
        AndroidJavaObject.received.Clear();
        // Everything the game writes to the console goes into log until Dispose restores the old
        // writer.
        Console.SetOut(log);
        scene = new IslandScene(url);
        beforeStart?.Invoke(scene);
        Engine.Frame();
        Engine.Frame(); // the answer to net.Start's own post

    }

    public void Dispose() => Console.SetOut(console);

    protected string Log => log.ToString();

    protected MyNavmeshAgent Agent => scene.agent;

    protected Transform Look => scene.look.transform;

    protected void Host(params string[] lines) => Array.ForEach(lines, line => Program.Play(scene, line));

    /// <summary>
    /// The uid is put into the JSON text without escaping.
    /// </summary>
    protected void Launch(string uid = "6948") => Host("android {\"token\":\"t\",\"uid\":\"" + uid + "\"}");

    protected T Get<T>(string name) => scene[name].GetComponent<T>();

    protected string State(string name) => Get<Animator>(name).currentState;

    protected float Pitch => Look.localEulerAngles.x;

    protected float Fov => scene.mainCamera.fieldOfView;

    protected Vector3 Position(string name) => scene[name].transform.position;

    // Clicks the screen point where the main camera sees the world point.
    protected Vector3 Click(Vector3 world)
    {
        Vector3 screen = scene.mainCamera.WorldToScreenPoint(world);
        Host(FormattableString.Invariant($"click {screen.x} {screen.y}"));
        return screen;
    }

    protected string[] Labels => Agent.allText.Select(t => t.text).ToArray();

    /// <summary>
    /// Each axis must lie strictly within the tolerance, 0.01 by default.
    /// </summary>
    protected static void Near(Vector3 expected, Vector3 actual, float within = 0.01f)
    {
        Vector3 gap = expected - actual;
        Assert.True(Math.Abs(gap.x) < within && Math.Abs(gap.y) < within && Math.Abs(gap.z) < within, "expected " + expected + ", got " + actual);
    }

    static string StartServer()
    {
        // Port 0 lets the OS choose a free loopback port. The probe is stopped so the HTTP
        // listener can take that port.
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        HttpListener listener = CourseServer.Listen(port);
        // The background thread does not keep the test process alive once the tests end.
        new Thread(() => CourseServer.Serve(listener)) { IsBackground = true }.Start();
        return "http://127.0.0.1:" + port + "/Dushu/Cloud/list";
    }

    /// <summary>
    /// The values are read once, before any test runs. Constants and readonly fields are skipped
    /// because they never change.
    /// </summary>
    static readonly (FieldInfo, object)[] initial = typeof(MyNavmeshAgent).Assembly.GetTypes()
        .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
        .Where(f => !f.IsLiteral && !f.IsInitOnly).Select(f => (f, f.GetValue(null))).ToArray();

    // A new play starts the scripts' static state afresh, as Unity's domain reload does.
    static void Reload()
    {
        foreach ((FieldInfo field, object value) in initial)
        {
            // Arrays are restored as copies of their first contents, so a test's writes never
            // reach the snapshot. Generic collections are replaced by new empty ones. Any other
            // value is put back as it was first read.
            field.SetValue(null, value is Array array ? array.Clone() : value is ICollection && field.FieldType.IsGenericType ? Activator.CreateInstance(field.FieldType) : value);
        }
    }
}
