/*
 * Runs a DMCC cued task-switching stage in which a cue names the rule (letter or number) and a
 * letter-digit probe is answered with two buttons. It then checks the trial log and the battery
 * summary. The first run answers four fixed trials, including a click during the cue and one
 * timeout. The second run uses a fixed 0.5 s probe with a 2 s response window to check that an
 * answer given after the probe has gone still counts. LastLog takes the last log file by name for
 * a prefix.
 */
using System.IO;
using System.Linq;
using LightJson;
using Stimuli;
using UnityEngine;
using Xunit;

public class NewDmccCuedTaskSwitchingTaskTests
{
    const string Buttons = "NewDmccCuedTaskSwitchingTaskModePanel/ControllerViewElements/TaskElements/ResponseViewElements/";

    /// <summary>
    /// Waits up to 20 s for the stimulus label to show exactly this text in quotes.
    /// </summary>
    static void WaitForLabel(string text) =>
        Assert.True(EngineLoop.RunUntil(() => Host.InputScript.Screen().Contains($"StimulusViewElements/label \"{text}\""), 20));

    static JsonObject LastLog(TaskScene scene, string prefix) =>
        JsonValue.Parse(File.ReadAllText(scene.LogFiles(prefix).OrderBy(f => f).Last())).AsJsonObject;

    // The scripted new tutorial (EnableNewTutorial) is left out: its tutorial controller runs only
    // the named sequences a tutorial script asks for, and no such script is in the first commit.
    [Fact]
    public void T8_NewDmccCuedTaskSwitching_LogsEachTrialWithItsSwitchTypeAndTheSummaryOfTheAnswers()
    {
        var scene = new TaskScene(TaskScene.StageInfo<NewDmccCuedTaskSwitchingTaskStageInfo>(s =>
        {
            s.EnableTutorial = s.EnablePractice = s.EnableRemedial = false;
            s.EnableTutorial2 = s.EnablePractice2 = s.EnableRemedial2 = false;
            s.EnableTutorial3 = s.EnablePractice3 = s.EnableRemedial3 = false;
            s.Trials = "0, 1, 2, 3";
        }));
        EngineLoop.RunFor(1);
        TaskScene.Click("NewDmccCuedTaskSwitchingTaskModePanel/ControllerViewElements/TrosViewElements/DefaultTapElement");

        WaitForLabel("Attend letter");
        // The first trial later logs Response 1, from the buttonA click, which shows this click
        // had no effect.
        TaskScene.Click(Buttons + "buttonB/button");   // ignored: the buttons are off until the probe
        WaitForLabel("A4");
        TaskScene.Click(Buttons + "buttonA/button");   // vowel, correct
        WaitForLabel("K3");
        TaskScene.Click(Buttons + "buttonA/button");   // odd wanted: wrong
        WaitForLabel("E7");                            // no answer
        WaitForLabel("G2");
        TaskScene.Click(Buttons + "buttonB/button");   // consonant, correct
        Assert.True(scene.RunUntilFinished(30));
        Assert.False(scene.Finished[0].IsAborting);

        var trials = LastLog(scene, "NewDmccCuedTaskSwitching")["Events"].AsJsonArray
            .Select(e => e.AsJsonObject).Where(e => e["Event"].AsString == "Trial").ToList();
        Assert.Equal(new[] { "A4", "K3", "E7", "G2" }, trials.Select(t => t["Probe"].AsString));
        Assert.Equal(new[] { "Attend letter", "Attend number", "Attend number", "Attend letter" }, trials.Select(t => t["Cue"].AsString));
        // The first trial has no earlier cue and logs NA. K3 changes the rule from letter to
        // number (switch), E7 keeps it (repeat), and G2 changes it back (switch).
        Assert.Equal(new[] { "NA", "switch", "repeat", "switch" }, trials.Select(t => t["SwitchTrial"].AsString));
        // Button A logs 1 and button B logs 2. Under the letter rule, the vowel A wants 1 and the
        // consonant G wants 2. Under the number rule, the odd 3 and 7 want 2.
        Assert.Equal(new[] { 1, 2, 2, 2 }, trials.Select(t => t["CorrectResponse"].AsInteger));
        Assert.Equal(new[] { 1, 1, 0, 2 }, trials.Select(t => t["Response"].AsInteger));
        Assert.Equal(new[] { true, false, false, true }, trials.Select(t => t["IsCorrect"].AsBoolean));
        Assert.Equal(new[] { false, false, true, false }, trials.Select(t => t["TimedOut"].AsBoolean));
        // The unanswered trial logs ReactionTime -1 along with Response 0.
        Assert.Equal(-1, trials[2]["ReactionTime"].AsNumber);
        Assert.InRange(trials[0]["ReactionTime"].AsNumber, 0, 2000);

        // The summary counts answers only; switch and repeat trials are not counted apart.
        var summary = LastLog(scene, "Battery")["Events"].AsJsonArray.Single().AsJsonObject["Data"].AsJsonObject;
        // The key order is checked too, so any summary field that is added or moved fails this
        // test.
        Assert.Equal(new[] { "Parameters", "TotalTrials", "NumCorrect", "NumIncorrect", "NoResponse", "StartTime", "EndTime" },
            summary.Select(p => p.Key));
        Assert.Equal(4, summary["TotalTrials"].AsInteger);
        Assert.Equal(2, summary["NumCorrect"].AsInteger);
        Assert.Equal(1, summary["NumIncorrect"].AsInteger);
        Assert.Equal(1, summary["NoResponse"].AsInteger);

        // A response window longer than the probe: an answer after the probe has gone still counts.
        scene = new TaskScene(TaskScene.StageInfo<NewDmccCuedTaskSwitchingTaskStageInfo>(s =>
        {
            s.EnableTutorial = s.EnablePractice = s.EnableRemedial = false;
            s.EnableTutorial2 = s.EnablePractice2 = s.EnableRemedial2 = false;
            s.EnableTutorial3 = s.EnablePractice3 = s.EnableRemedial3 = false;
            s.Trials = "0";
            // FixedStimDuration with ProbeDuration 0.5 takes the probe off after half a second,
            // while ResponseTimeoutTime 2 keeps the answer window open. The click 1 s after the
            // probe shows falls between the two.
            s.FixedStimDuration = true;
            s.ProbeDuration = 0.5;
            s.ResponseTimeoutTime = 2;
        }));
        EngineLoop.RunFor(1);
        TaskScene.Click("NewDmccCuedTaskSwitchingTaskModePanel/ControllerViewElements/TrosViewElements/DefaultTapElement");
        WaitForLabel("A4");
        EngineLoop.RunFor(1);
        Assert.DoesNotContain("StimulusViewElements/label \"A4\"", Host.InputScript.Screen());   // the probe is gone
        TaskScene.Click(Buttons + "buttonA/button");   // vowel, 1 s after the probe showed
        Assert.True(scene.RunUntilFinished(30));
        var late = LastLog(scene, "NewDmccCuedTaskSwitching")["Events"].AsJsonArray
            .Select(e => e.AsJsonObject).Single(e => e["Event"].AsString == "Trial");
        Assert.Equal(1, late["Response"].AsInteger);
        Assert.False(late["TimedOut"].AsBoolean);
    }
}
