/*
 * Runs DalbeVia from a battery with the tutorial and practice off and a 2 s timeout, taps the
 * arrow response buttons, and checks the trial log and the battery summary. Start can write a
 * two-trial JSON file to the trial file path through the scene's setup callback. The test here
 * passes none.
 */
using System.IO;
using System.Linq;
using Stimuli;
using UnityEngine;
using Xunit;

public class DalbeViaTaskTests
{
    const string Panel = "DalbeViaTaskModePanel/ControllerViewElements/";

    /// <summary>
    /// With a trialFile, the callback writes the JSON array to that path. With null, no callback is
    /// passed and the stage's own trials are used.
    /// </summary>
    static TaskScene Start(string trialFile = null) => new TaskScene(TaskScene.StageInfo<DalbeViaTaskStageInfo>(s =>
    {
        s.EnableTutorial = s.EnablePractice = false;
        s.ResponseTimeoutTime = 2;
        s.TrialJsonFile = trialFile;
    }), trialFile == null ? null : folder => File.WriteAllText(trialFile, """
        [ { "TrialN": 1, "stim": "<<<<<", "r1": "<", "r2": ">", "ans": 0, "type": "nogo", "TrialSwitch": "none" },
          { "TrialN": 2, "stim": "<<<<<", "r1": "<", "r2": ">", "ans": 0, "type": "nogo", "TrialSwitch": "stay" } ]
        """));

    /// <summary>
    /// Waits first and then clicks, so each tap lands on the next trial's buttons.
    /// </summary>
    static void Tap(string item, float after)
    {
        EngineLoop.RunFor(after);
        TaskScene.Click(Panel + "TaskElements/ResponseViewElements/" + item + "/button");
    }

    [Fact]
    public void T19_DalbeVia_RunsFromTheBatteryAndLogsTheArrowAnswers()
    {
        var scene = Start();
        EngineLoop.RunFor(1);
        TaskScene.Click(Panel + "TrosViewElements/DefaultTapElement");   // "task" page
        Tap("itemA", 0.5f);                                              // <<<<<: left, right
        Tap("itemB", 0.5f);                                              // >><>>: right, wrong
        // The 2.5 s wait runs past the 2 s timeout, so <<><< records no answer and the tap goes to
        // >>>>>.
        Tap("itemB", 2.5f);                                              // <<><<: times out; >>>>>: right
        Assert.True(scene.RunUntilFinished(20) && !scene.Finished[0].IsAborting);

        var trials = SomTaskTests.Trials(scene.DataFolder, "DalbeViaTrial");
        Assert.Equal(new[] { "<<<<<", ">><>>", "<<><<", ">>>>>" }, trials.Select(t => t["Stim"].AsString));
        // Response is 1 for itemA, 2 for itemB and 0 where nothing was pressed.
        Assert.Equal(new[] { 1, 2, 0, 2 }, trials.Select(t => t["Response"].AsInteger));
        Assert.Equal(new[] { true, false, false, true }, trials.Select(t => t["IsCorrect"].AsBoolean));
        Assert.Equal(new[] { false, false, true, false }, trials.Select(t => t["TimedOut"].AsBoolean));
        var entry = SomTaskTests.Events(scene.DataFolder, "Battery").Single();
        // Four trials: two right, one wrong and one with no response.
        Assert.Equal(new[] { 4, 2, 1, 1 }, new[] { "TotalTrials", "NumCorrect", "NumIncorrect", "NoResponse" }.Select(k => entry["Data"][k].AsInteger));
        Assert.True(entry["Name"].AsString == "DalbeVia" && entry["StartTime"].AsNumber > 0 && entry["Data"]["Parameters"].IsJsonObject);
    }
}
