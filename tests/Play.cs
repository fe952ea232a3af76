/*
 * Gives each test a fresh game world: the constructor points UNITY_PERSISTENT_DATA_PATH at a new
 * temp folder and sends Console output into log. Dispose restores the console, deletes the folder
 * and fails the test if log mentions an exception. Tests drive the game through Host with text
 * commands and read objects back by hierarchy path. Parallel runs are disabled because the console
 * and the environment variable are shared by the whole process.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using MiniFramework;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A fresh world for each test, with its own save folder, built and driven through the host.
/// </summary>
public abstract class Play : IDisposable
{
    private readonly TextWriter console = Console.Out;
    /// <summary>
    /// A new GUID per instance, so no two tests share save data.
    /// </summary>
    private readonly string save = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid());
    protected readonly StringWriter log = new StringWriter();

    protected Play()
    {
        Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", save);
        Console.SetOut(log);
    }

    public void Dispose()
    {
        Console.SetOut(console);
        if (Directory.Exists(save))
        {
            Directory.Delete(save, true);
        }
        // Checked last, after cleanup, so a failing assertion still leaves the console restored
        // and the temp folder removed.
        Assert.DoesNotContain("Exception", log.ToString());
    }

    /// <summary>
    /// These libc calls redirect file descriptor 1, which native code writes to directly, so
    /// Console.SetOut alone would not capture that output.
    /// </summary>
    [DllImport("libc")]
    private static extern int open(string path, int flags, int mode);

    [DllImport("libc")]
    private static extern int dup(int fd);

    [DllImport("libc")]
    private static extern int dup2(int fd, int target);

    [DllImport("libc")]
    private static extern int close(int fd);

    /// <summary>
    /// What native code, such as the vibration library, prints to standard output while run runs.
    /// </summary>
    protected string NativeOutput(Action run)
    {
        string file = Path.Combine(save, "stdout.txt");
        Directory.CreateDirectory(save);
        int fd = open(file, 577, 420);
        // A copy of the real standard output, kept so it can be put back after run.
        int saved = dup(1);
        dup2(fd, 1);
        try
        {
            run();
        }
        finally
        {
            // Done in finally so an exception from run still restores standard output; both extra
            // descriptors are then closed before the file is read.
            dup2(saved, 1);
            close(saved);
            close(fd);
        }
        return File.ReadAllText(file);
    }

    protected static PlayerData Data => GameManager.Instance.playerData;

    protected static void Saved(Action<PlayerData> change)
    {
        PlayerData data = new PlayerData().Init();
        change(data);
        data.Save();
    }

    protected void Start(string scene = "Main", int seed = 1, int frames = 5)
    {
        Host.Start(scene);
        // Seeding after the scene starts makes random choices in the following frames repeat for
        // the same seed.
        UnityEngine.Random.InitState(seed);
        Do("wait " + frames);
    }

    protected static void Do(params string[] commands)
    {
        foreach (string command in commands)
        {
            Host.Run(command);
        }
    }

    protected static void Walk(string axis, int value, int frames)
    {
        Do($"axis {axis} {value}", $"wait {frames}", $"axis {axis} 0");
    }

    /// <summary>
    /// How many handlers of sceneLoaded, or of the game's event of that name, belong to destroyed objects.
    /// </summary>
    protected static int DeadHandlers(string eventName = null)
    {
        BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance;
        IEnumerable<Delegate> handlers = eventName == null
            ? ((Delegate)typeof(SceneManager).GetField("sceneLoaded", flags).GetValue(null)).GetInvocationList()
            : ((Dictionary<string, List<Action<object[]>>>)typeof(EventManager).GetField("handlers", flags).GetValue(EventManager.Instance))[eventName];
        // Unity's overloaded == is true for a destroyed object whose reference is still held;
        // handlers whose target is null or not a Unity object are not counted.
        return handlers.Count(h => h.Target is UnityEngine.Object o && o == null);
    }

    protected static GameObject Find(string path) => Host.Find(path);

    protected static T Get<T>(string path) => Find(path).GetComponent<T>();

    protected static bool Active(string path) => Find(path).activeInHierarchy;

    protected static string Text(string path) => Get<UnityEngine.UI.Text>(path).text;

    protected static T Panel<T>() where T : UIPanel => UIManager.Instance.GetPanel<T>();

    protected static void Win()
    {
        Walk("Vertical", 1, 130);
        Do("wait 200");
    }
}
