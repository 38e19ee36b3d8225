/*
 * Runs a match-to-sample stage with practice off and the difficulty algorithm on. Each answer is
 * an option click made once the expected sample label shows on screen. The test then checks the
 * per-trial log and the battery summary. Two right answers take the level from 1 to 2 for the last
 * two trials. The wrong answer and the unanswered fourth trial both log IsCorrect false.
 */
using System.Linq;
using LightJson;
using Stimuli;
using UnityEngine;
using Xunit;

public class MatchToSampleTaskTests
{
    const string Options = "MatchToSampleTaskModePanel/ControllerViewElements/TaskElements/ResponseViewElements/options";

    static System.Collections.Generic.List<JsonObject> Trials(TaskScene scene) =>
        SomTaskTests.Trials(scene.DataFolder, "MatchToSample").ToList();

    /// <summary>
    /// Polls the screen text for up to 20 s for the sample label with the given text in quotes.
    /// </summary>
    static void WaitForSample(string sample) =>
        Assert.True(EngineLoop.RunUntil(() => Host.InputScript.Screen().Contains($"sampleLabel \"{sample}\""), 20));

    [Fact]
    public void T28_MatchToSample_DrawsTrialsAtTheAlgorithmsLevelAndLogsTheirResults()
    {
        var scene = new TaskScene(TaskScene.StageInfo<MatchToSampleTaskStageInfo>(s =>
        {
            s.EnablePractice = false;
            s.ResponseTimeOutTime = 4;
            s.UseDifficultyAlgorithm = true;
        }));
        WaitForSample("circle");
        TaskScene.Click(Options + "0/button");   // right
        WaitForSample("square");
        TaskScene.Click(Options + "1/button");   // right: up to level 2
        WaitForSample("triangle");
        TaskScene.Click(Options + "0/button");   // "star", wrong; the next is left unanswered
        Assert.True(scene.RunUntilFinished(20));
        Assert.False(scene.Finished[0].IsAborting);

        var trials = Trials(scene);
        Assert.Equal(new[] { 1, 1, 2, 2 }, trials.Select(t => t["Level"].AsInteger));
        // The unanswered trial logs an empty Response string. The summary counts it under
        // NoResponse, and MaxLevel ends at 2.
        Assert.Equal(new[] { "circle", "square", "star", "" }, trials.Select(t => t["Response"].AsString));
        Assert.Equal(new[] { true, true, false, false }, trials.Select(t => t["IsCorrect"].AsBoolean));
        var summary = SomTaskTests.Events(scene.DataFolder, "Battery").Single()["Data"];
        Assert.Equal(new[] { 4, 2, 1, 1, 2 }, new[] { "TotalTrials", "NumCorrect", "NumIncorrect", "NoResponse", "MaxLevel" }.Select(k => summary[k].AsInteger));
    }
}
