/*
 * Runs the number line task with its default phases, tapping a tick for some numbers and leaving
 * the rest, then checks the per-phase summaries and the assessment's trial log. A response timeout
 * of 1 makes unanswered trials end quickly.
 */
using System.IO;
using System.Linq;
using LightJson;
using Stimuli;
using UnityEngine;
using Xunit;

public class EFMatNumberLineTaskTests
{
    /// <summary>Waits until the number is shown (src/Assets/EFMatNumberLineTaskScene/items.txt), then taps the tick.</summary>
    static void Place(string number, int tick = -1)
    {
        // Waits up to 30 seconds for the number label, since unanswered trials time out before it.
        Assert.True(EngineLoop.RunUntil(() => Host.InputScript.Screen().Contains($"number \"{number}\""), 30));
        if (tick >= 0)
        {
            TaskScene.Click("ticks" + tick);
        }
    }

    [Fact]
    public void T50_EFMatNumberLine_TheTappedTickIsScoredAgainstTheNumbersPlace()
    {
        var scene = new TaskScene(TaskScene.StageInfo<EFMatNumberLineTaskStageInfo>(s =>
        {
            s.ResponseTimeoutTime = 1;
            s.MarkDisplayTime = 0.5;
        }));

        Place("5", 5);      // practice: right
        Place("2", 3);      // wrong, so the remedial runs (unanswered)
        Place("3", 3);      // assessment: right
        Place("7", 6);      // wrong; the other four unanswered
        Assert.True(scene.RunUntilFinished(30));
        Assert.False(scene.Finished[0].IsAborting);

        var summaries = SomTaskTests.Events(scene.DataFolder, "Battery").Select(e => e["Data"]).ToList();
        Assert.Equal(new[] { "Practice", "Remedial", "Assessment" }, summaries.Select(s => s["Phase"].AsString));
        Assert.Equal(new[] { 1, 0, 1 }, summaries.Select(s => s["Correct"].AsInteger));
        // The remedial's three trials all went unanswered, as did four assessment trials.
        Assert.Equal(new[] { 1, 3, 4 }, summaries.Select(s => s["NoResponse"].AsInteger));
        // The last log file by name is read as the assessment's, and its first two trials are the
        // answered ones.
        var assessment = JsonValue.Parse(File.ReadAllText(scene.LogFiles("EFMatNumberLine_Trial").OrderBy(f => f).Last()))["Events"].AsJsonArray
            .Where(e => e["Event"].AsString == "Trial").Take(2).ToList();
        Assert.Equal(new[] { 3, 6 }, assessment.Select(t => t["AnswerTick"].AsInteger));
        // The right tick logs an error of 0; tick 6 for the number 7, one tick off, logs 0.1.
        Assert.Equal(new[] { 0, 0.1 }, assessment.Select(t => t["Error"].AsNumber));
    }
}
