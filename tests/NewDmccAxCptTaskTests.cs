/*
 * Drives a DMCC AX-CPT stage in which each trial shows a cue letter and then a probe letter, each
 * answered with a button. It then checks the cue and probe fields of the trial log and the battery
 * summary. Start turns the tutorials and practices off and sets a 1 s delay, a 0.5 s ITI and 2 s
 * response timeouts before applying the caller's changes. A test therefore sets only what it
 * needs. The second test turns both practice phases on with assessment off and checks that each
 * practice writes its own log.
 */
using System.IO;
using System.Linq;
using LightJson;
using Stimuli;
using UnityEngine;
using Xunit;

public class NewDmccAxCptTaskTests
{
    const string Buttons = "NewDmccAxCptTaskModePanel/ControllerViewElements/TaskElements/ResponseViewElements/";

    /// <summary>
    /// set runs after the defaults, so it can turn phases back on or replace any default.
    /// </summary>
    static TaskScene Start(System.Action<NewDmccAxCptTaskStageInfo> set)
    {
        return new TaskScene(TaskScene.StageInfo<NewDmccAxCptTaskStageInfo>(s =>
        {
            s.EnableTutorial = s.EnablePractice = s.EnableTutorial2 = s.EnablePractice2 = false;
            s.DelayDuration = 1;
            s.ITIDuration = 0.5;
            s.Response1Timeout = s.Response2Timeout = 2;
            set(s);
        }));
    }

    static void WaitFor(string letter) =>
        Assert.True(EngineLoop.RunUntil(() => Host.InputScript.Screen().Contains($"StimulusViewElements/label \"{letter}\""), 20));

    static void Answer(string letter, string button)
    {
        WaitFor(letter);
        TaskScene.Click(Buttons + button + "/button");
    }

    /// <summary>
    /// Sorted by file name so that logs[0] is the first practice phase and logs[1] the second.
    /// </summary>
    static JsonObject[] Logs(TaskScene scene, string prefix) => scene.LogFiles(prefix).OrderBy(f => f)
        .Select(f => JsonValue.Parse(File.ReadAllText(f)).AsJsonObject).ToArray();

    static JsonObject[] Trials(JsonObject log) => log["Events"].AsJsonArray
        .Select(e => e.AsJsonObject).Where(e => e["Event"].AsString == "Trial").ToArray();

    [Fact]
    public void T2_NewDmccAxCpt_LogsTheCueAndProbeAnswersOfEveryTrialAndTheirSummary()
    {
        var scene = Start(s => { });
        Answer("A", "buttonA"); Answer("X", "buttonB");   // AX: cue right, probe right
        Answer("A", "buttonB"); Answer("Y", "buttonB");   // AY: cue wrong, probe wrong
        Answer("B", "buttonA"); WaitFor("X");             // BX: cue right, no probe answer
        Answer("B", "buttonB"); Answer("Y", "buttonA");   // BY: cue wrong, probe right
        WaitFor("A"); Answer("X", "buttonB");             // AX: no cue answer, probe right
        Assert.True(scene.RunUntilFinished(30));
        Assert.False(scene.Finished[0].IsAborting);

        var trials = Trials(Logs(scene, "NewDmccAxCpt").Single());
        Assert.Equal(new[] { "AX", "AY", "BX", "BY", "AX" }, trials.Select(t => t["TrialType"].AsString));
        // Button A logs 1, button B logs 2 and 0 means no answer. The cue is right only with
        // button A, and the probe wants button B only for AX.
        Assert.Equal(new[] { 1, 2, 1, 2, 0 }, trials.Select(t => t["CueResponse"].AsInteger));
        Assert.Equal(new[] { true, false, true, false, false }, trials.Select(t => t["CueIsCorrect"].AsBoolean));
        Assert.Equal(new[] { false, false, false, false, true }, trials.Select(t => t["CueTimedOut"].AsBoolean));
        Assert.Equal(new[] { 2, 1, 1, 1, 2 }, trials.Select(t => t["CorrectResponse"].AsInteger));
        Assert.Equal(new[] { 2, 2, 0, 1, 2 }, trials.Select(t => t["Response"].AsInteger));
        Assert.Equal(new[] { true, false, false, true, true }, trials.Select(t => t["IsCorrect"].AsBoolean));
        Assert.Equal(new[] { false, false, true, false, false }, trials.Select(t => t["TimedOut"].AsBoolean));
        // -1 is the reaction time logged for an unanswered probe, and the same holds for an
        // unanswered cue.
        Assert.Equal(-1, trials[2]["ReactionTime"].AsNumber);
        Assert.Equal(-1, trials[4]["CueReactionTime"].AsNumber);
        Assert.InRange(trials[0]["CueReactionTime"].AsNumber, 0, 2000);
        // The gap from cue onset to probe onset must reach 1800 ms, less 50 ms of slack.
        Assert.True(trials[0]["PresentProbeTime"].AsNumber - trials[0]["PresentCueTime"].AsNumber >= 1800 - 50);

        var summary = Logs(scene, "Battery").Single()["Events"].AsJsonArray.Single().AsJsonObject["Data"].AsJsonObject;
        // The probe counts are 3 right (trials 1, 4 and 5), 1 wrong and 1 unanswered. The cue
        // counts are 2 right, 2 wrong and 1 unanswered.
        Assert.Equal(new[] { 5, 3, 1, 1, 2, 2, 1 }, new[] { "TotalTrials", "NumCorrect", "NumIncorrect", "NoResponse",
            "NumCueCorrect", "NumCueIncorrect", "CueNoResponse" }.Select(k => summary[k].AsInteger));
    }

    [Fact]
    public void NewDmccAxCpt_PracticePhasesRunTheirOwnFixedTrialsAfterTheirPage()
    {
        var scene = Start(s =>
        {
            s.EnablePractice = s.EnablePractice2 = true;
            s.EnableAssessment = false;
            s.PracticeTrials = "2";
            s.PracticeTrials2 = "3, 0";
        });
        const string page = "NewDmccAxCptTaskModePanel/ControllerViewElements/TrosViewElements/DefaultTapElement";
        EngineLoop.RunFor(1);
        TaskScene.Click(page);           // "practice" page, then trial 2 (BX) left unanswered
        WaitFor("B");
        // Five seconds lets trial 2 run past both of its 2 s timeouts before the second practice
        // page is clicked.
        EngineLoop.RunFor(5);
        TaskScene.Click(page);           // "practice" page of practice 2, then trials 3 and 0
        Assert.True(scene.RunUntilFinished(30));

        var logs = Logs(scene, "NewDmccAxCpt");
        Assert.Equal(2, logs.Length);
        Assert.Equal(new[] { "BX" }, Trials(logs[0]).Select(t => t["TrialType"].AsString));
        Assert.Equal(new[] { "BY", "AX" }, Trials(logs[1]).Select(t => t["TrialType"].AsString));
        Assert.All(logs.SelectMany(Trials), t => Assert.True(t["TimedOut"].AsBoolean && t["CueTimedOut"].AsBoolean));
    }
}
