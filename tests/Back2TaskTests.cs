/*
 * Drives the 2-back stage from a battery, clicking through its pages and response buttons on
 * engine time, then reads back the logged trial records and the battery summary. ContinuePage
 * waits half a second and then taps the panel's default tap element, which moves on one page. The
 * first test turns the tutorial and practice off and checks each trial's Response and IsCorrect.
 * The second leaves the tutorial on and counts its pages before the assessment starts.
 */
using System.Linq;
using Stimuli;
using UnityEngine;
using Xunit;

public class Back2TaskTests
{
    /// <summary>
    /// Path prefix shared by every element clicked in this panel.
    /// </summary>
    const string Panel = "Back2TaskModePanel/ControllerViewElements/";

    /// <summary>
    /// The 0.5 s wait lets the page appear before the tap, so the tap does not miss it.
    /// </summary>
    static void ContinuePage()
    {
        EngineLoop.RunFor(0.5f);
        TaskScene.Click(Panel + "TrosViewElements/DefaultTapElement");
    }

    [Fact]
    public void T9_Back2_OldStageRunsItsOwnBuildersFromTheBatteryAndLogsTheAnswers()
    {
        var scene = new TaskScene(TaskScene.StageInfo<Back2TaskStageInfo>(s =>
        {
            s.EnableTutorial = s.EnablePractice = false;
            s.ResponseTimeoutTime = 3;
        }));
        EngineLoop.RunFor(0.5f);
        ContinuePage();
        EngineLoop.RunFor(4.5f);                                                       // trial 1 (NA) times out
        TaskScene.Click(Panel + "TaskElements/ResponseViewElements/itemA/button");   // trial 2 (NA), answered
        EngineLoop.RunFor(1.5f);
        TaskScene.Click(Panel + "TaskElements/ResponseViewElements/itemB/button");   // trial 3: right
        EngineLoop.RunFor(1.5f);
        TaskScene.Click(Panel + "TaskElements/ResponseViewElements/itemB/button");   // trial 4: wrong
        Assert.True(scene.RunUntilFinished(20) && !scene.Finished[0].IsAborting);      // trial 5: no answer

        var trials = SomTaskTests.Trials(scene.DataFolder, "Back2Trial").ToList();
        // A Response of -1 is logged where no button was pressed (trials 1 and 5), 0 for itemA and
        // 1 for itemB.
        Assert.Equal(new[] { -1, 0, 1, 1, -1 }, trials.Select(t => t["Response"].AsInteger));
        Assert.Equal(new[] { true, true, true, false, false }, trials.Select(t => t["IsCorrect"].AsBoolean));
        var summary = SomTaskTests.Events(scene.DataFolder, "Battery").Single()["Data"];
        // The counts add up to TotalTrials: trials 2 and 3 are correct, trial 4 is incorrect, and
        // trials 1 and 5 are no response. The timed-out trial 1 is counted under NoResponse even
        // though its IsCorrect is true.
        Assert.Equal(new[] { 5, 2, 1, 2 }, new[] { "TotalTrials", "NumCorrect", "NumIncorrect", "NoResponse" }.Select(k => summary[k].AsInteger));
    }

    /// <summary>The old builders give the tutorial their JALVOTIA tutorial set: nine pages, then
    /// the assessment's "task" page.</summary>
    [Fact]
    public void Back2_OldTutorialShowsItsNinePagesBeforeTheAssessment()
    {
        var scene = new TaskScene(TaskScene.StageInfo<Back2TaskStageInfo>(s =>
        {
            s.EnablePractice = false;
            s.Trials = "2";
            s.ResponseTimeoutTime = 3;
        }));
        // One tap for each of the nine tutorial pages. After them, the tap element must still be
        // on screen for the "task" page.
        for (int page = 0; page < 9; page++)
        {
            ContinuePage();
        }
        EngineLoop.RunFor(0.5f);
        Assert.Contains(Panel + "TrosViewElements/DefaultTapElement", Host.InputScript.Screen());   // the "task" page
        ContinuePage();
        Assert.True(scene.RunUntilFinished(20) && !scene.Finished[0].IsAborting);
    }
}
