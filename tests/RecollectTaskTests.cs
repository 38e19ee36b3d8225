/*
 * Runs the Recollect span and n-back examples and checks their logged trials in order, the
 * progression feedback and the difficulty saved for the user. The staircase test drives the n-back
 * staircase algorithm directly with a trial count of 3.
 */
using System.IO;
using System.Linq;
using LightJson;
using Stimuli;
using Xunit;

/// <summary>
/// T43: the Recollect span and n-back games, each run from its example folder as the host runs it
/// (the span game as the step of an ADHD progression session): their trials take the answers, are
/// scored and logged, and their outputs reach the progression's feedback. Then the n-back
/// staircase's rule.
/// </summary>
public class RecollectTaskTests
{
    [Fact]
    public void T43_RecollectSpan_ProgressionStepScoresTheSequencesAndShowsItsFeedback()
    {
        string data = SomTaskTests.RunExample("RecollectSpanGamifiedTask");
        // Trials come back from several files, so sorting by Time puts practice first and restores
        // the order they were played in.
        var trials = SomTaskTests.AllTrials(data, "RecollectSpanTrial").OrderBy(t => t["Time"].AsNumber).ToArray();
        Assert.Equal(new[] { "Practice", "Assessment", "Assessment", "Assessment" }, trials.Select(t => t["Phase"].AsString));
        // A timed-out trial logs an empty response and counts as incorrect.
        Assert.Equal(new[] { "7F", "3K", "TQ8", "" }, trials.Select(t => t["Response"].AsString));
        Assert.Equal(new[] { true, true, false, false }, trials.Select(t => t["IsCorrect"].AsBoolean));
        Assert.Equal(new[] { false, false, false, true }, trials.Select(t => t["TimedOut"].AsBoolean));
        // Difficulty steps from 2 to 3 after the two correct sequences.
        Assert.Equal(new[] { 2, 2, 3, 3 }, trials.Select(t => t["Difficulty"].AsInteger));
        Assert.Equal(1, trials[1]["Backspaces"].AsInteger);

        var feedback = SomTaskTests.Events(data, "AdhdProgression").Where(e => e["Event"].AsString.EndsWith("Feedback")).ToArray();
        Assert.Equal(("Span", "3", "3"), (feedback[0]["Data"]["Game"].AsString, feedback[0]["Data"]["Items"].AsString, feedback[0]["Data"]["Score"].AsString));
        Assert.Equal("3.0", feedback[1]["Data"][0]["Score"].AsString);
        var saved = JsonValue.Parse(File.ReadAllText(Path.Combine(data, "Users", TaskScene.User + ".json")));
        // The saved span level matches the last difficulty played, 3.
        Assert.Equal(3, saved["SpanLevel"]["Difficulty"].AsInteger);
    }

    [Fact]
    public void T43_RecollectNBack_GameScoresCollectedAndPassedItemsAndKeepsItsLevel()
    {
        string data = SomTaskTests.RunExample("RecollectNBackGamifiedTask");
        var trials = SomTaskTests.AllTrials(data, "CoreNBackTrial").OrderBy(t => t["Time"].AsNumber).ToArray();
        Assert.Equal(new[] { "Practice", "Practice", "Practice", "Assessment", "Assessment", "Assessment", "Assessment" }, trials.Select(t => t["Phase"].AsString));
        Assert.Equal(new[] { false, true, false, false, true, true, true }, trials.Select(t => t["IsTarget"].AsBoolean));
        Assert.Equal(new[] { 0, 1, 1, 0, 1, 0, 1 }, trials.Select(t => t["Response"].AsInteger));
        Assert.Equal(new[] { true, true, false, true, true, false, true }, trials.Select(t => t["IsCorrect"].AsBoolean));
        // Difficulty rises to 2 after a run of correct assessment trials.
        Assert.Equal(new[] { 1, 1, 1, 1, 1, 2, 2 }, trials.Select(t => t["Difficulty"].AsInteger));
        var summary = SomTaskTests.Events(data, "Battery").Last()["Data"];
        // The summary counts 1 error, 2 correct clicks and a highest difficulty of 2. The saved
        // level checked next is 3, higher than the highest played.
        Assert.Equal((1, 2, 2), (summary["ErrorCount"].AsInteger, summary["CorrectAndClickedCount"].AsInteger, summary["HighestDifficulty"].AsInteger));
        var saved = JsonValue.Parse(File.ReadAllText(Path.Combine(data, "Users", TaskScene.User + ".json")));
        Assert.Equal(3, saved["NBackLevel"]["Difficulty"].AsInteger);
    }

    [Fact]
    public void NBackStaircaseEndsAtTheStageTrialCount()
    {
        var staircase = new CoreNBack.CoreNBackSimpleStaircaseAlgorithm();
        BGC.Parameters.PropertyGroupExtensions.InitializeProperties(staircase);
        staircase.TerminationRule.SetTrialCountOverride(3);
        staircase.Initialize();
        // SubmitTrialResult returns true while the run continues, and false on the trial that
        // reaches the count of 3.
        Assert.True(staircase.SubmitTrialResult(true));
        Assert.True(staircase.SubmitTrialResult(true));
        Assert.Equal(3, staircase.Difficulty);                                // two hits: up one from 2
        Assert.False(staircase.SubmitTrialResult(false));                    // the third trial ends the run
    }
}
