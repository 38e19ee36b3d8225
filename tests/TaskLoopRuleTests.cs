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
    public void ResponderTakesAnAnswerUntilItsTimeoutAndTimesOutRightAfter()
    {
        var scene = StartSternberg(s => s.Trials = "0, 1");
        TaskScene.Click(Page);

        WaitForProbe("dog");
        EngineLoop.RunFor(2.8f);
        TaskScene.Click(Buttons + "buttonB/button");
        WaitForProbe("car");
        EngineLoop.RunFor(2.9f);
        Assert.Single(TrialEvents(scene));
        EngineLoop.RunFor(0.2f);

        JsonObject[] trials = TrialEvents(scene);
        Assert.Equal(new[] { false, true }, trials.Select(t => t["TimedOut"].AsBoolean));
        Assert.InRange(trials[0]["ReactionTime"].AsNumber, 2700, 3000);
        Assert.Equal(-1, trials[1]["Response"].AsInteger);
    }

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

    [Fact]
    public void FailedPracticeLeadsIntoTheRemedialRound()
    {
        var scene = StartSternberg(s =>
        {
            s.EnablePractice = s.EnableRemedial = true;
            s.EnableAssessment = false;
            s.PracticeTrials = "0";
        });
        // Continue each instruction page and answer each probe with NO.
        Assert.True(EngineLoop.RunUntil(() =>
        {
            if (Showing("TrosViewElements/DefaultTapElement [button]")) TaskScene.Click(Page);
            else if (Showing("label \"dog\"")) TaskScene.Click(Buttons + "buttonA/button");
            return scene.Finished.Count > 0;
        }, 60));

        Assert.Equal(new[] { "practice", "remedial" }, Debug.Logged
            .Where(l => l.message.StartsWith("[MuriTutorialTros] page: ")).Select(l => l.message.Substring(25).Trim()));
        Assert.Equal(2, TrialEvents(scene).Length);
    }
}
