using System;
using System.Collections.Generic;
using System.IO;
using BGC.Parameters;
using BGC.Scripting;
using BGC.UI.Panels;
using Stimuli;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Starts a task scene as the host builds it and its entry point as the battery runner does
/// (RunGeneralBatteryStageInitializationHelper: Setup, then BeginTask with the stage info).
/// </summary>
public class TaskScene
{
    public readonly List<FinishBatteryStageParams> Finished = new List<FinishBatteryStageParams>();
    public readonly string DataFolder = Path.Combine(Path.GetTempPath(), "task-scene-" + Guid.NewGuid().ToString("N"));
    public IBatteryStageEntryPoint EntryPoint;

    public TaskScene(string sceneName)
    {
        Host.Program.Setup(Host.Program.RepoRoot(), DataFolder);
        SceneManager.LoadScene(sceneName, LoadSceneMode.Additive);
        EngineLoop.Step();
        EntryPoint = SceneManager.GetSceneByName(sceneName).GetComponentInChildren<IBatteryStageEntryPoint>(false);
        EntryPoint.Setup(Guid.NewGuid(), new GlobalRuntimeContext(), Finished.Add);
    }

    public static T StageInfo<T>(Action<T> set = null) where T : GeneralBatteryStageInfo, new()
    {
        var stageInfo = new T();
        stageInfo.InitializeProperties();
        set?.Invoke(stageInfo);
        return stageInfo;
    }

    public static void Click(string path) => UnityEngine.EventSystems.UiInput.Click(Host.InputScript.Find(path));

    /// <summary>Runs the loop until the stage finishes or maxSeconds of simulated time pass.</summary>
    public bool RunUntilFinished(float maxSeconds) => EngineLoop.RunUntil(() => Finished.Count > 0, maxSeconds);

    public string[] LogFiles(string prefix) => Directory.GetFiles(Path.Combine(DataFolder, "Logs"), prefix + "*.json", SearchOption.AllDirectories);
}
