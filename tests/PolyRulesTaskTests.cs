/*
 * Runs the PolyRules task and its gamified variant, each as a single stage with an in-order trial
 * selector, so the sequence of rules is fixed. The tests wait for element names and rule texts in
 * the host's screen dump, click answer buttons by hierarchy path, and read the trial and battery
 * events written to the data folder through SomTaskTests helpers.
 */
using System.Linq;
using PolyRules;
using PolyRulesGoNoGo.Shared;
using Stimuli;
using UnityEngine;
using Xunit;

public class PolyRulesTaskTests
{
    /// <summary>
    /// Path prefix shared by the start and answer buttons; each click appends the child path.
    /// </summary>
    const string Elements = "TaskModePanel/controllerViewElements/TaskViewElements/";

    /// <summary>
    /// Steps the engine loop for up to 10 s until the screen dump contains the text, and fails the
    /// test if it never does.
    /// </summary>
    static void WaitFor(string text) => Assert.True(EngineLoop.RunUntil(() => Host.InputScript.Screen().Contains(text), 10));

    [Fact]
    public void T31_PolyRules_ScoresTheRuleAnswersLogsThemAndEndsOnItsTerminationRule()
    {
        var scene = new TaskScene(TaskScene.StageInfo<PolyRulesTaskStageInfo>(s =>
        {
            ((FixedTrialGenerationProperties)s.TrialGeneration).TrialDataSelector = Selector(3);
            // A trial-count rule of 3 ends the stage after the three scripted trials.
            s.TerminationRules = new CustomTerminationRules { UseTrialCount = true, MaxTrialCount = 3 };
            // The third trial is left unanswered, so this 3 s timeout must fit inside the 20 s
            // that RunUntilFinished allows.
            s.TimeOutDuration = 3;
            // Equal minimum and maximum fix the swap after two trials, which is why only the third
            // trial logs Swap as true.
            s.MinTrialsBetweenSwaps = s.MaxTrialsBetweenSwaps = 2;
        }));

        WaitFor("startButton");
        TaskScene.Click(Elements + "introViewElements/container/startButton");
        WaitFor("ruleText \"Same shape\"");
        TaskScene.Click(Elements + "answer1/button");          // same shape: right
        WaitFor("ruleText \"Same color\"");
        TaskScene.Click(Elements + "answer1/button");          // same color: wrong
        WaitFor("ruleText \"Different size\"");                // no answer: timeout
        Assert.True(scene.RunUntilFinished(20) && !scene.Finished[0].IsAborting);

        var trials = SomTaskTests.Trials(scene.DataFolder, "PolyRulesTrial");
        // answer1 is logged as 0 and no answer as -1; answer2 in the gamified test logs 1.
        Assert.Equal(new[] { 0, 0, -1 }, trials.Select(t => t["Response"].AsInteger));
        Assert.Equal(new[] { true, false, false }, trials.Select(t => t["IsCorrect"].AsBoolean));
        Assert.Equal(new[] { false, false, true }, trials.Select(t => t["TrialData"]["Swap"].AsBoolean));
        var summary = SomTaskTests.Events(scene.DataFolder, "Battery")[0]["Data"];
        // Incorrect counts the timeout: 1 correct plus 2 incorrect makes 3 trials, and 1 of the
        // incorrect is the timeout.
        Assert.Equal((3, 1, 2, 1), (summary["TotalTrials"].AsInteger, summary["TotalCorrect"].AsInteger,
            summary["TotalIncorrect"].AsInteger, summary["TotalTimeouts"].AsInteger));
    }

    [Fact]
    public void T31_PolyRulesGamified_RunsTheTaskScreenInItsGameScene()
    {
        var scene = new TaskScene(TaskScene.StageInfo<PolyRulesGamifiedTaskStageInfo>(s =>
        {
            ((FixedTrialGenerationProperties)s.TrialGeneration).TrialDataSelector = Selector(3);
            s.TerminationRules = new CustomTerminationRules { UseTrialCount = true, MaxTrialCount = 1 };
        }));

        WaitFor("startButton");
        // The game scene is loaded while the task runs, and the assertion after the run shows it
        // unloaded.
        Assert.True(UnityEngine.SceneManagement.SceneManager.GetSceneByName("PolyRulesGamifiedGameScene").isLoaded);
        TaskScene.Click(Elements + "introViewElements/container/startButton");
        WaitFor("ruleText \"Same shape\"");
        TaskScene.Click(Elements + "answer2/button");          // wrong
        Assert.True(scene.RunUntilFinished(20) && !scene.Finished[0].IsAborting);
        Assert.False(UnityEngine.SceneManagement.SceneManager.GetSceneByName("PolyRulesGamifiedGameScene").isLoaded);
        var trial = SomTaskTests.Events(scene.DataFolder, "PolyRulesTrial")[1];
        Assert.Equal((1, false), (trial["Response"].AsInteger, trial["IsCorrect"].AsBoolean));
    }

    /// <summary>
    /// Each call returns a new selector over 3 unique items, taken in order.
    /// </summary>
    static Algorithm.ItemSelector.InOrderItemSelector Selector(int count) => new Algorithm.ItemSelector.InOrderItemSelector { UniqueItemsCount = count };
}
