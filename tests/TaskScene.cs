using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BGC.Parameters;
using LightJson;
using Stimuli;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Runs a battery the way the program does at start: writes it with &lt;data&gt;/Batteries/autolaunch.json
/// into a fresh data folder, loads the first scene (MenuManager), and lets CheckAutoLaunch log the
/// user in and run it. A task battery gets an instant configuration stage after the task, so a
/// stage that finished normally is told from one that aborted the battery.
/// </summary>
public class TaskScene
{
    public const string User = "participant";
    public readonly string DataFolder = Path.Combine(Path.GetTempPath(), "task-scene-" + Guid.NewGuid().ToString("N"));
    private readonly List<BatteryStageInfo> begun = new List<BatteryStageInfo>();
    private readonly bool hasEndStage;
    private bool started;

    /// <summary>Runs a battery of the task stage, then the end marker; prepare may first put files
    /// into the data folder.</summary>
    public TaskScene(BatteryStageInfo taskStage, Action<string> prepare = null)
        : this(new BatteryInfo("Test", taskStage, EndStage()), null, null, prepare)
    {
    }

    /// <summary>Runs the battery; extraBatteries are written beside it (sub-batteries).</summary>
    public TaskScene(BatteryInfo battery, IEnumerable<BatteryInfo> extraBatteries, JsonObject userData = null, Action<string> prepare = null)
    {
        hasEndStage = battery.Stages.Any(s => s.DisplayName == "End");
        string batteries = Path.Combine(DataFolder, "Batteries");
        Directory.CreateDirectory(batteries);
        foreach (BatteryInfo b in new[] { battery }.Concat(extraBatteries ?? Enumerable.Empty<BatteryInfo>()))
        {
            File.WriteAllText(Path.Combine(batteries, b.Name + ".json"), Serialize(b).ToString());
        }
        File.WriteAllText(Path.Combine(batteries, "autolaunch.json"), new JsonObject { ["batteryName"] = battery.Name, ["userName"] = User }.ToString());
        if (userData != null)
        {
            Directory.CreateDirectory(Path.Combine(DataFolder, "Users"));
            File.WriteAllText(Path.Combine(DataFolder, "Users", User + ".json"), userData.ToString());
        }
        prepare?.Invoke(DataFolder);
        FreshProgram(DataFolder);
        BaseBatteryStageRunner.BatteryStageBegun += begun.Add;
        SceneManager.LoadScene(Host.SceneRegistry.FirstScene);
        started = EngineLoop.RunUntil(() => BatteryManager.IsRunningBattery, 5);
    }

    /// <summary>
    /// Sets up the program on a data folder as the host does, and forgets what an earlier test left
    /// in the app's statics: a battery still running, system settings read from another folder, a
    /// participant's battery folder, downloads and protocol, and the tasks an earlier test left running.
    /// </summary>
    public static void FreshProgram(string dataFolder)
    {
        Host.Program.Setup(Host.Program.RepoRoot(), dataFolder);
        const System.Reflection.BindingFlags statics = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static;
        typeof(BatteryManager).GetField("batteryStageRunner", statics).SetValue(null, null);
        typeof(SystemSettings).GetField("initialized", statics).SetValue(null, false);
        SystemSettings.HiddenBatteries.Clear();
        Serialization.BatterySerialization.SetUser(null);
        Core.DownloadManager.DownloadManager.Instance.CancelDownloads();
        BGC.Study.ProtocolManager.HardClearAll();
        RunningTasks.Clear();
    }

    /// <summary>The TaskPattern tasks begun and not yet finished.</summary>
    public static HashSet<TaskPattern.GeneralTask> RunningTasks => (HashSet<TaskPattern.GeneralTask>)typeof(TaskPattern.GeneralTask)
        .GetField("Running", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null);

    /// <summary>The battery as its file holds it.</summary>
    public static JsonObject Serialize(BatteryInfo battery)
    {
        var json = battery.Internal_GetSerializedData();
        json.Remove(PropertyGroupExtensions.TypeKey);
        return json;
    }

    /// <summary>An instant stage that marks the end of a task battery.</summary>
    public static BatteryStageInfo EndStage() => StageInfo<ConfigurationStageInfo>(s => s.StageLabel = "End");

    public static T StageInfo<T>(Action<T> set = null) where T : BatteryStageInfo, new()
    {
        var stageInfo = new T();
        stageInfo.InitializeProperties();
        set?.Invoke(stageInfo);
        return stageInfo;
    }

    /// <summary>The stages the runner has begun, in order.</summary>
    public IReadOnlyList<BatteryStageInfo> Begun => begun;

    /// <summary>Once the battery has ended: one entry, aborting unless the end marker ran.</summary>
    public List<FinishBatteryStageParams> Finished => started && !BatteryManager.IsRunningBattery
        ? new List<FinishBatteryStageParams> { new FinishBatteryStageParams { IsAborting = !hasEndStage || !begun.Any(s => s.DisplayName == "End") } }
        : new List<FinishBatteryStageParams>();

    public static void Click(string path) => UnityEngine.EventSystems.UiInput.Click(Host.InputScript.Find(path));

    /// <summary>Runs the loop until the battery ends or maxSeconds of simulated time pass.</summary>
    public bool RunUntilFinished(float maxSeconds) => EngineLoop.RunUntil(() => Finished.Count > 0, maxSeconds);

    public string[] LogFiles(string prefix) => Directory.GetFiles(Path.Combine(DataFolder, "Logs"), prefix + "*.json", SearchOption.AllDirectories);
}
