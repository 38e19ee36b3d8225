/*
 * Runs the cancellation task with only the dog phases enabled, fixed row sequences, and a
 * follow-up stage whose script tests the HitAccuracy output. It also scores single rows directly.
 * Row waits for a row's cells to appear, taps the given cells and waits for the row to leave the
 * screen, so each call drives exactly one row.
 */
using System.Linq;
using BGC.Parameters;
using EFMatCancellation;
using Stimuli;
using UnityEngine;
using Xunit;

public class EFMatCancellationTaskTests
{
    static void Row(params int[] taps)
    {
        Assert.True(EngineLoop.RunUntil(() => Host.InputScript.Screen().Contains("cells0 [button]"), 10));
        foreach (int cell in taps)
        {
            TaskScene.Click("cells" + cell);
        }
        Assert.True(EngineLoop.RunUntil(() => !Host.InputScript.Screen().Contains("cells0 [button]"), 10));
    }

    [Fact]
    public void T42_EFMatCancellation_RowsAreScoredAndTheAssessmentTotalsGoToTheStage()
    {
        // In the scores asserted below, cells holding 1 count as targets. In the single-dog
        // sequence a space separates the two assessment rows.
        var rows = new EFMatCancellationFixedSequences();
        rows.InitializeProperties();
        rows.TrialSequencesPracticeDogs = "1,0,2,1";
        rows.TrialSequencesRemedialDogs = "0,1";
        rows.TrialSequencesSingleDogs = "1,2,1,0 0,1,2,3";
        var stage = TaskScene.StageInfo<EFMatCancellationTaskStageInfo>(s =>
        {
            s.EnableCatPractice = s.EnableCatRemedial = s.EnableCatAssessment = false;
            s.EnableMixedPractice = s.EnableMixedRemedial = s.EnableMixedAssessment = false;
            s.TimePerRow = 3;
            // One practice error is enough to send the run to the remedial.
            s.PracticeErrorsForRemedial = 1;
            s.Algorithm = rows;
            s.TotalHitAccuracyKey = "HitAccuracy";
        });
        // A script reads the float output as its double.
        var report = ShellTests.When("Accurate", "extern(\"HitAccuracy\", \"double\");\nfunction ShouldRun() { return HitAccuracy > 0.6 && HitAccuracy < 0.7; }");
        var accurate = new BatteryInfo("Accurate", TaskScene.StageInfo<ConfigurationStageInfo>(s => s.StageLabel = "Accurate"));
        var scene = new TaskScene(new BatteryInfo("Test", stage, report, TaskScene.EndStage()), new[] { accurate });

        Row(2);        // practice: the colour foil tapped, the dogs missed: failed, so the remedial runs
        Row();         // remedial: no answer
        Row(0, 2);     // assessment: both dogs, perfect
        Row();         // assessment: no answer
        Assert.True(scene.RunUntilFinished(10));
        Assert.False(scene.Finished[0].IsAborting);

        var summaries = SomTaskTests.Events(scene.DataFolder, "Battery").Select(e => e["Data"]).ToList();
        Assert.Equal(new[] { "DogsPractice", "DogsRemedial", "DogsAssessment" }, summaries.Select(s => s["Phase"].AsString));
        Assert.Equal(3, scene.LogFiles("EFMatCancellation_Trial").Length);
        var done = (EFMatCancellationTaskStageInfo)scene.Begun[0];
        // Only assessment rows count. The first row has 2 hits and 2 correct rejections; the
        // unanswered second row adds 1 miss and 3 correct rejections, so the totals are 2, 1, 0, 5
        // with one perfect row.
        Assert.Equal((2, 1, 0, 5, 1.0), (done.CancellationHits, done.CancellationMisses, done.CancellationFalseAlarms, done.CancellationCorrectRejections, done.TotalPerfectRows));
        // 2 of the 3 targets in the two assessment rows were hit.
        Assert.Equal(2f / 3, done.TotalHitAccuracy, 3);
        // The Accurate stage ran, so the script's condition saw a value within its range.
        Assert.Contains(scene.Begun, begun => begun.DisplayName == "Accurate");
    }

    [Fact]
    public void EFMatCancellation_ARowIsPerfectOnlyWithEveryTargetAndNothingElseTapped()
    {
        var row = new System.Collections.Generic.List<int> { 1, 2, 0, 1, 3 };
        // In the row 1,2,0,1,3, tapping cells 3 and 0, the two 1s, gives 2 hits and 3 correct
        // rejections, and no miss or false alarm.
        var perfect = EFMatCancellationTaskTrialResult.Score(row, new() { 3, 0 });
        // Cell 0 is a hit, cell 3 a miss, cell 4 a false alarm, and cells 1 and 2 are rejected.
        var mixed = EFMatCancellationTaskTrialResult.Score(row, new() { 0, 4 });
        // With no taps at all, the result is marked as timed out and not correct.
        var none = EFMatCancellationTaskTrialResult.Score(row, new());

        Assert.Equal((2, 0, 0, 3, true), (perfect.hits, perfect.misses, perfect.falseAlarms, perfect.correctRejections, perfect.isCorrect));
        Assert.Equal((1, 1, 1, 2, false), (mixed.hits, mixed.misses, mixed.falseAlarms, mixed.correctRejections, mixed.isCorrect));
        Assert.True(none.timedOut);
        Assert.False(none.isCorrect);
    }
}
