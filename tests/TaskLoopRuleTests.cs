using System.IO;
using System.Linq;
using LightJson;
using Stimuli;
using UnityEngine;
using Xunit;

/// <summary>Rules the task loop rests on, through the NewDmccSternberg scene.</summary>
public class TaskLoopRuleTests
{
    const string Panel = "NewDmccSternbergTaskModePanel/";
    const string Buttons = Panel + "ControllerViewElements/TaskElements/ResponseViewElements/";
    const string Page = Panel + "ControllerViewElements/TrosViewElements/DefaultTapElement";

    static TaskScene StartSternberg(System.Action<NewDmccSternbergTaskStageInfo> set)
    {
        var scene = new TaskScene(TaskScene.StageInfo<NewDmccSternbergTaskStageInfo>(s =>
        {
            s.ResponseTimeoutTime = 3;
            s.EnableTutorial = s.EnablePractice = s.EnableRemedial = false;
            set(s);
        }));
        EngineLoop.RunFor(1);
        return scene;
    }

    static bool Showing(string text) => Host.InputScript.Screen().Contains(text);

    static void WaitForProbe(string probe) =>
        Assert.True(EngineLoop.RunUntil(() => Showing($"StimulusViewElements/label \"{probe}\""), 20));

    static JsonObject[] TrialEvents(TaskScene scene) => scene.LogFiles("NewDmccSternberg")
        .SelectMany(f => JsonValue.Parse(File.ReadAllText(f))["Events"].AsJsonArray)
        .Select(e => e.AsJsonObject).Where(e => e["Event"].AsString == "Trial").ToArray();

    [Fact]
    public void ConfirmedQuitEndsTheStageAsAbortedAndCancelKeepsItRunning()
    {
        var scene = StartSternberg(s => { });
        TaskScene.Click(Panel + "quitPanelViewElements/confirmButton");
        TaskScene.Click(Panel + "quitPanelViewElements/quitButton");
        TaskScene.Click(Panel + "quitPanelViewElements/cancelButton");
        TaskScene.Click(Panel + "quitPanelViewElements/confirmButton");
        EngineLoop.RunFor(1);
        Assert.Empty(scene.Finished);

        TaskScene.Click(Panel + "quitPanelViewElements/quitButton");
        TaskScene.Click(Panel + "quitPanelViewElements/confirmButton");
        Assert.True(scene.Finished.Single().IsAborting);
    }
}
