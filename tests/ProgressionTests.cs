/*
 * Runs the SOM and ADHD progression sub-batteries from their example folders and checks the rules
 * of their saved progress. The example tests drive a session by screen text and clicks, then read
 * the progress saved in the user's JSON file and the events logged. Two further tests use
 * ProgressionScheme and ProgressionSavedState directly, and check that a scheme that cannot be
 * read is logged as an error while the battery goes on to its next stage.
 */
using System;
using System.IO;
using System.Linq;
using LightJson;
using SOM.Core;
using Stimuli;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// The SOM and ADHD progression sub-batteries, run from their example folders, and the rules of
/// their progress.
/// </summary>
public class ProgressionTests
{
    /// <summary>
    /// Reads Users/&lt;user&gt;.json in the data folder and returns the object saved under key.
    /// </summary>
    static JsonObject Saved(string data, string key) =>
        JsonValue.Parse(File.ReadAllText(Path.Combine(data, "Users", TaskScene.User + ".json"))).AsJsonObject[key].AsJsonObject;

    /// <summary>
    /// Returns whether the text appeared within the time, so callers wrap it in Assert.True.
    /// </summary>
    static bool Shows(string text, float seconds = 10) => EngineLoop.RunUntil(() => Host.InputScript.Screen().Contains(text), seconds);

    [Fact]
    public void T35_SomProgression_RunsTwoPickedTasksAndResumesFromItsSavedProgress()
    {
        string data = SomTaskTests.RunExample("SOMProgression");
        Assert.Equal(new[] { "0.0.0", "0.0.1" }, Saved(data, "SOMProgress")["tasks"].AsJsonArray.Select(x => x.AsString));
        Assert.True(SomTaskTests.Trials(data, "SOMListeningTrial").Single()["IsCorrect"].AsBoolean);
        Assert.True(SomTaskTests.Trials(data, "SMETTrial").Single()["IsCorrect"].AsBoolean);

        // Passing the same data folder with resume.txt continues from the saved progress: the task
        // list grows from two entries to three.
        SomTaskTests.RunExample("SOMProgression", "resume.txt", data);
        Assert.Equal(new[] { "0.0.0", "0.0.1", "0.1.0" }, Saved(data, "SOMProgress")["tasks"].AsJsonArray.Select(x => x.AsString));
        Assert.Equal("mart1", SomTaskTests.Trials(data, "MARTTrial").Single()["Trial"]["id"].AsString);
    }

    [Fact]
    public void T36_AdhdProgression_RunsThePickedStepsWithTheirFeedbackAndTheSessionScreen()
    {
        // An empty setting leaves the progression file as the example has it.
        string data = PlayTheWarmUp("");
        // The stage hands its output to the progression for the end-level screen.
        Assert.True(Shows("GoNoGo: Items Collected 2, Inhibition Score 66.7 (run 1 of 1)", 20));
        TaskScene.Click("ProgressionUIManager/continueButton");

        Assert.True(Shows("\"Warm-up (done)\""));
        TaskScene.Click("step2");
        Assert.True(Shows("\"Practise once.\""));
        TaskScene.Click("InstructionsPanelUI/continueButton");
        Assert.True(Shows("\"Practice (done)\""));
        TaskScene.Click("exitButton");
        // The session screen repeats the warm-up result, this time without the run counter.
        Assert.True(Shows("Session complete\nGoNoGo: Items Collected 2, Inhibition Score 66.7"));
        TaskScene.Click("ProgressionUIManager/continueButton");
        Assert.True(EngineLoop.RunUntil(() => !BatteryManager.IsRunningBattery, 5));

        // session1 holds two entries, one for each step played.
        Assert.Equal(new[] { 0, 1 }, Saved(data, "AdhdProgress")["sessions"]["session1"].AsJsonArray.Select(x => x.AsInteger));
        Assert.Equal(new[] { "SessionStarting", "StartStep", "Feedback", "StartStep", "SessionFeedback", "End" },
            SomTaskTests.Events(data, "AdhdProgression").Select(e => e["Event"].AsString));

        // An end-level screen setting left null falls back to the default screen.
        PlayTheWarmUp("\"End of Level Screen Properties\": null,");
        Assert.True(Shows("GoNoGo: Items Collected 2, Inhibition Score 66.7 (run 1 of 1)", 20));
        TaskScene.Click("ProgressionUIManager/continueButton");
        Assert.True(Shows("\"Warm-up (done)\""));
    }

    /// <summary>
    /// Starts the example with a GoNoGo warm-up of three collectible trials and the given extra
    /// controller setting, and plays the warm-up: one hit, two passes.
    /// </summary>
    static string PlayTheWarmUp(string controllerSetting)
    {
        // A unique temp folder per call keeps the two runs in T36 apart.
        string data = Path.Combine(Path.GetTempPath(), "adhd-" + Guid.NewGuid().ToString("N"));
        Host.Program.CopyExample(Path.Combine(Host.Program.RepoRoot(), "host", "examples", "AdhdProgression"), data);
        string activities = Path.Combine(data, "Batteries", "AdhdActivities.json");
        // Swaps the example's instructions warm-up for a three-trial GoNoGo task. String.Replace
        // leaves the file unchanged if the text is not found, so a change to the example would
        // surface as a failed Shows further on.
        File.WriteAllText(activities, File.ReadAllText(activities).Replace("""{ "Type": "Instructions", "HeaderText": "Warm-up", "InstructionsText": "Get ready." }""",
            """{ "Type": "GoNoGoTask", "StageLabel": "Warm-up", "NumLanesDifficulties": "3", "Termination Rules (General)": { "Type": "GoNoGoGeneralTerminationRules", "MaxTrialCount": 3 }, "FeedbackDuration": 0.5 }"""));
        string progression = Path.Combine(data, "Batteries", "AdhdProgression.json");
        // The setting is inserted right after the save key's entry, with more entries following,
        // so a non-empty setting must end with a comma.
        File.WriteAllText(progression, File.ReadAllText(progression).Replace("\"ProgressSaveKey\": \"AdhdProgress\",", "\"ProgressSaveKey\": \"AdhdProgress\", " + controllerSetting));
        TaskScene.FreshProgram(data);
        SceneManager.LoadScene(Host.SceneRegistry.FirstScene);

        Assert.True(Shows("stepButtonContainer/step1 [button]"));
        TaskScene.Click("step1");
        Assert.True(Shows("goButton/button [button]"));
        // One simulated second passes before the responses are clicked.
        EngineLoop.RunFor(1);
        TaskScene.Click("responseViewElements/leftButton/button");
        TaskScene.Click("responseViewElements/goButton/button");   // red circle: hit; the blue square and red triangle pass
        return data;
    }

    [Fact]
    public void SomNextTaskFollowsTheFinishedOneUntilTheDayIsDone()
    {
        var scheme = new ProgressionScheme(JsonValue.Parse(File.ReadAllText(Path.Combine(Host.Program.RepoRoot(), "src", "Resources", "SOM", "Progression", "defaultProgression.json"))));
        var state = new ProgressionSavedState(scheme);
        // NextTask is a triple of indices, starting at (0, 0, 0) for day1.
        state.SetProgressToStartOfDay("day1");
        Assert.Equal((0, 0, 0), state.NextTask);
        state.SetTaskCompleted(0, 0, 0);
        Assert.Equal((0, 0, 1), state.NextTask);
        state.SetTaskCompleted(0, 0, 1);
        state.SetTaskCompleted(0, 1, 0);
        // The end of day 1: the next task is day 2's, which today's screen does not open.
        Assert.Equal((0, 2, 0), state.NextTask);
        Assert.False(state.IsTaskInCurrentDay(0, 2));

        // This state had no task marked complete, yet after starting at day2 it reports (0, 1, 0)
        // as complete. Starting at a day thus counts the earlier days' tasks as done.
        var fresh = new ProgressionSavedState(scheme);
        fresh.SetProgressToStartOfDay("day2");
        Assert.Equal((0, 2, 0), fresh.NextTask);
        Assert.True(fresh.IsTaskCompleted(0, 1, 0));
    }

    [Fact]
    public void ASchemeThatDoesNotReadEndsTheProgressionWithoutAStage()
    {
        // A task object that has only a name does not read as a scheme and throws FormatException.
        Assert.Throws<FormatException>(() => new ProgressionScheme(JsonValue.Parse("{\"genres\": [{\"lessons\": [{\"tasks\": [{\"name\": \"x\"}]}]}]}")));

        var progression = TaskScene.StageInfo<ProgressionSubBatteryStageInfo>(s =>
        {
            s.BatteryName = "Activities";
            s.ProgressionScheme.URL = "scheme.json";
        });
        var after = TaskScene.StageInfo<InstructionsStageInfo>(s => s.HeaderText = "After the progression");
        // The second argument supplies the "Activities" battery named by BatteryName. The prepare
        // step writes a scheme whose genres is a number, so the progression cannot start.
        new TaskScene(new BatteryInfo("Test", progression, after),
            new[] { new BatteryInfo("Activities", TaskScene.StageInfo<InstructionsStageInfo>()) },
            prepare: data => File.WriteAllText(Path.Combine(data, "scheme.json"), "{\"genres\": 3}"));
        // Reaching the next stage's header shows the battery moved past the failed progression.
        Assert.True(Shows("\"After the progression\"", 5));
        Assert.Contains(Debug.Logged, l => l.type == LogType.Error && l.message.Contains("cannot start: The progression scheme does not read"));
    }
}
