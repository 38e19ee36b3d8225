// Stand-in for the pod device's connection (the app's PodManager, which talks to a paired pod): no
// pod can be paired here, so the answers of its connection attempts are read from a file, and an
// attempt takes a second of the player loop's simulated time.
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;

/// <summary>
/// The pod connection, state only. &lt;data&gt;/Devices/Pod.txt lists the results of the connection
/// attempts in turn, one a line (Success, NoPairedPodFound, PairedPodCouldNotConnect); the last
/// repeats. With no file no pod is paired. An attempt answers on the player loop one simulated
/// second after it is asked. The state belongs to the data folder: a new folder starts unconnected.
/// </summary>
public static class PodManager
{
    public enum InitializeResult { Success, NoPairedPodFound, PairedPodCouldNotConnect }

    private const double ConnectSeconds = 1.0;

    private static readonly object s_Lock = new object();
    private static string s_Folder;
    private static int s_Attempts;
    private static bool s_Initialized;
    private static TaskCompletionSource<InitializeResult> s_Attempt;
    private static InitializeResult s_Result;
    private static double s_Due;
    private static int s_IdleBusyThreads = -1;

    static PodManager() => EngineLoop.OnUpdate += Poll;

    /// <summary>True once a pod is connected; battery pod-initialization stages are skipped then.</summary>
    public static bool Initialized
    {
        get
        {
            lock (s_Lock)
            {
                ForDataFolder();
                s_IdleBusyThreads = BusyThreads();
                return s_Initialized;
            }
        }
    }

    /// <summary>Tries to connect the paired pod (callers ask from a worker thread): the next result of Pod.txt.</summary>
    public static Task<InitializeResult> Initialize()
    {
        lock (s_Lock)
        {
            ForDataFolder();
            string path = Path.Combine(Application.persistentDataPath, "Devices", "Pod.txt");
            string[] results = File.Exists(path) ? Array.FindAll(File.ReadAllLines(path), l => l.Trim().Length > 0) : Array.Empty<string>();
            s_Result = results.Length == 0
                ? InitializeResult.NoPairedPodFound
                : Enum.Parse<InitializeResult>(results[Math.Min(s_Attempts, results.Length - 1)].Trim());
            s_Attempts++;
            s_Due = Time.realtimeSinceStartupAsDouble + ConnectSeconds;
            s_Attempt = new TaskCompletionSource<InitializeResult>();
            return s_Attempt.Task;
        }
    }

    /// <summary>
    /// On the player loop: answers an attempt when it is due. While none is pending, a frame waits
    /// (up to 50 ms real time) for work the app has handed to worker threads, so simulated time does
    /// not run ahead of a caller on its way to ask.
    /// </summary>
    private static void Poll()
    {
        TaskCompletionSource<InitializeResult> answered = null;
        lock (s_Lock)
        {
            if (s_Attempt != null && Time.realtimeSinceStartupAsDouble >= s_Due)
            {
                answered = s_Attempt;
                s_Attempt = null;
                s_Initialized |= s_Result == InitializeResult.Success;
            }
        }
        if (answered != null)
        {
            answered.SetResult(s_Result);
            return;
        }
        var wait = System.Diagnostics.Stopwatch.StartNew();
        while (s_IdleBusyThreads >= 0 && s_Attempt == null && wait.ElapsedMilliseconds < 50
            && (ThreadPool.PendingWorkItemCount > 0 || BusyThreads() > s_IdleBusyThreads))
        {
            Thread.Sleep(0);
        }
    }

    private static int BusyThreads()
    {
        ThreadPool.GetMaxThreads(out int max, out _);
        ThreadPool.GetAvailableThreads(out int available, out _);
        return max - available;
    }

    private static void ForDataFolder()
    {
        if (s_Folder == Application.persistentDataPath) return;
        s_Folder = Application.persistentDataPath;
        s_Attempts = 0;
        s_Initialized = false;
        s_Attempt = null;
        s_IdleBusyThreads = -1;
    }
}
