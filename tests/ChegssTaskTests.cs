/*
 * Runs the Chegss stage with practice off and a 4 s response timeout, answers four words by
 * clicking option buttons, and then checks the logged trial fields and the battery summary.
 * WaitForWord polls up to 20 s until both the word's stimulus label and the first option button
 * are on screen. This way each click lands only once the options can take it.
 */
using System.Linq;
using Chegss;
using Stimuli;
using TaskPattern;
using UnityEngine;
using Xunit;

public class ChegssTaskTests
{
    const string Options = "ChegssTaskModePanel/ControllerViewElements/TaskElements/ResponseViewElements/options";

    static void WaitForWord(string word) =>
        Assert.True(EngineLoop.RunUntil(() => Host.InputScript.Screen().Contains($"stim/label \"{word}\"") &&
            Host.InputScript.Screen().Contains("options0/button [button]"), 20));

    [Fact]
    public void T23_Chegss_ScoresTheResponseStringsAndLogsTrialsAndSummary()
    {
        var scene = new TaskScene(TaskScene.StageInfo<ChegssTaskStageInfo>(s =>
        {
            s.EnablePractice = false;
            s.ResponseTimeoutTime = 4;
        }));
        WaitForWord("ball");
        TaskScene.Click(Options + "0/button");   // "ball", right
        WaitForWord("cup");
        TaskScene.Click(Options + "0/button");   // "dog", wrong
        WaitForWord("dog");                       // no answer
        EngineLoop.RunFor(1.5f);                  // "Stim" (1 s) is hidden while the options still wait
        // Checked on the stimulus view object itself: its container is inactive while options0 is
        // still listed as a button.
        Assert.False(Object.FindObjectOfType<ChegssStimulusViewElements>().stim.container.gameObject.activeSelf);
        Assert.Contains("options0/button [button]", Host.InputScript.Screen());
        WaitForWord("cat");
        TaskScene.Click(Options + "2/button");   // "cat", right
        Assert.True(scene.RunUntilFinished(20));
        Assert.False(scene.Finished[0].IsAborting);

        var trials = SomTaskTests.Trials(scene.DataFolder, "Chegss").ToList();
        // Response holds the chosen option's text and is empty where nothing was pressed. Only the
        // third trial is marked TimedOut.
        Assert.Equal(new[] { "ball", "dog", "", "cat" }, trials.Select(t => t["Response"].AsString));
        Assert.Equal(new[] { true, false, false, true }, trials.Select(t => t["IsCorrect"].AsBoolean));
        Assert.Equal(new[] { false, false, true, false }, trials.Select(t => t["TimedOut"].AsBoolean));
        var summary = SomTaskTests.Events(scene.DataFolder, "Battery").Single();
        Assert.Equal("Chegss", summary["Name"].AsString);
        // Four trials: two right, one wrong and one with no response.
        Assert.Equal(new[] { 4, 2, 1, 1 }, new[] { "TotalTrials", "NumCorrect", "NumIncorrect", "NoResponse" }.Select(k => summary["Data"][k].AsInteger));
    }
}
