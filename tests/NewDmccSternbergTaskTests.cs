/*
 * Runs one Sternberg stage with tutorial, practice and remedial turned off, answers four probes by
 * tapping, and lets one probe go unanswered until it times out. It then reads the last task log
 * and the battery log and checks each trial's fields and the summary counts. Start fixes a 3
 * second response timeout, which bounds both the unanswered probe and the reaction time check.
 * WaitForProbe polls the screen dump for each probe label, and LastLog picks the last file in name
 * order.
 */
using System.IO;
using System.Linq;
using LightJson;
using Stimuli;
using UnityEngine;
using Xunit;

public class NewDmccSternbergTaskTests
{
    const string Panel = "NewDmccSternbergTaskModePanel/ControllerViewElements/TaskElements/";

    /// <summary>
    /// The 3 is set before the caller's delegate runs, so a test can still override it; the
    /// reaction time range of 0 to 3000 further down relies on this limit.
    /// </summary>
    static TaskScene Start(System.Action<NewDmccSternbergTaskStageInfo> set)
    {
        return new TaskScene(TaskScene.StageInfo<NewDmccSternbergTaskStageInfo>(s =>
        {
            s.ResponseTimeoutTime = 3;
            set(s);
        }));
    }

    /// <summary>
    /// Fails the test unless the label shows up within the limit of 20, which is well over the 3
    /// second timeout, so a timed-out trial can be waited through.
    /// </summary>
    static void WaitForProbe(string probe) =>
        Assert.True(EngineLoop.RunUntil(() => Host.InputScript.Screen().Contains($"StimulusViewElements/label \"{probe}\""), 20));

    /// <summary>
    /// Only the last file in ordinal name order is parsed, so any earlier logs with the same prefix
    /// are ignored.
    /// </summary>
    static JsonObject LastLog(TaskScene scene, string prefix) =>
        JsonValue.Parse(File.ReadAllText(scene.LogFiles(prefix).OrderBy(f => f).Last())).AsJsonObject;

    [Fact]
    public void T4_NewDmccSternberg_LogsEveryTrialAndTheSummaryOfTheResponsesGiven()
    {
        // The chained assignment sets all three flags to false, so the first page leads straight
        // into the assessment trials.
        var scene = Start(s => s.EnableTutorial = s.EnablePractice = s.EnableRemedial = false);
        // The page gets one second to settle before its tap element is clicked.
        EngineLoop.RunFor(1);
        TaskScene.Click("NewDmccSternbergTaskModePanel/ControllerViewElements/TrosViewElements/DefaultTapElement");

        WaitForProbe("dog");
        TaskScene.Click(Panel + "ResponseViewElements/buttonB/button");   // YES, correct
        WaitForProbe("car");
        TaskScene.Click(Panel + "ResponseViewElements/buttonB/button");   // YES, wrong
        // Nothing is clicked here, so waiting for "vase" lets this trial's 3 second response
        // window run out.
        WaitForProbe("lamp");                                             // no answer
        WaitForProbe("vase");
        TaskScene.Click(Panel + "ResponseViewElements/buttonA/button");   // NO, correct
        Assert.True(scene.RunUntilFinished(30));
        Assert.False(scene.Finished[0].IsAborting);

        var trials = LastLog(scene, "NewDmccSternberg")["Events"].AsJsonArray
            .Select(e => e.AsJsonObject).Where(e => e["Event"].AsString == "Trial").ToList();
        Assert.Equal(new[] { "dog", "car", "lamp", "vase" }, trials.Select(t => t["Probe"].AsString));
        Assert.Equal("cat, dog, sun", trials[0]["List1"].AsString);
        Assert.Equal("map, pen", trials[0]["List2"].AsString);
        // CorrectResponse is 1 for a YES probe and 0 for a NO probe; "car" expects 0, but button B
        // (YES) logged 1, so IsCorrect below is false.
        Assert.Equal(new[] { 1, 0, 1, 0 }, trials.Select(t => t["CorrectResponse"].AsInteger));
        // A timed-out trial logs -1 rather than either answer value.
        Assert.Equal(new[] { 1, 1, -1, 0 }, trials.Select(t => t["Response"].AsInteger));
        Assert.Equal(new[] { true, false, false, true }, trials.Select(t => t["IsCorrect"].AsBoolean));
        Assert.Equal(new[] { false, false, true, false }, trials.Select(t => t["TimedOut"].AsBoolean));
        // A timed-out trial also logs -1 as its reaction time instead of a measured one.
        Assert.Equal(-1, trials[2]["ReactionTime"].AsNumber);
        Assert.InRange(trials[0]["ReactionTime"].AsNumber, 0, 3000);

        // The battery log must hold exactly one event, and that event's Data is the stage summary.
        var summary = LastLog(scene, "Battery")["Events"].AsJsonArray.Single().AsJsonObject["Data"].AsJsonObject;
        // 4 trials split into 2 correct, 1 incorrect and 1 without a response: the counts add up
        // to the total.
        Assert.Equal(4, summary["TotalTrials"].AsInteger);
        Assert.Equal(2, summary["NumCorrect"].AsInteger);
        Assert.Equal(1, summary["NumIncorrect"].AsInteger);
        Assert.Equal(1, summary["NoResponse"].AsInteger);
    }
}
