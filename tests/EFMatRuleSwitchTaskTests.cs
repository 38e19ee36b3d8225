/*
 * Checks the rule-switch task's practice-then-remedial flow and its accumulator. Watch is hooked
 * into the engine's update loop and counts card appearances in the static shown counter.
 * AnswerRight waits on that counter before answering each card by the cue's rule. The hook must
 * come off after the run, because the counter and the last card text are statics shared by every
 * test in the class. The accumulator test feeds hand-built results and checks that switch and
 * non-switch tallies stay apart.
 */
using System.IO;
using System.Linq;
using Downloadable;
using EFMatCongruency;
using EFMatRuleSwitch;
using LightJson;
using Stimuli;
using UnityEngine;
using Xunit;

public class EFMatRuleSwitchTaskTests
{
    static int shown;
    static string card = "";

    /// <summary>
    /// Gives an empty string when no stimulus view exists yet, which Watch treats the same as a
    /// blank card.
    /// </summary>
    static string Label(string path) => Object.FindObjectOfType<EFMatRuleSwitchStimulusViewElements>() is { } view
        ? (path == "cue" ? view.cueLabel : view.stimViewElements.label).text : "";

    /// <summary>Counts the cards the screen shows: the card's label goes from blank to a letter and number.</summary>
    static void Watch()
    {
        string text = Label("card");
        // Only a blank-to-text change counts, so a card that stays up over many frames is counted
        // once.
        if (text != "" && card == "")
        {
            shown++;
        }
        card = text;
    }

    static int Shown() => shown;

    static void AnswerRight(int count)
    {
        Assert.True(EngineLoop.RunUntil(() => Shown() >= count, 20));
        string stim = Label("card");
        // The cue picks the rule: under Letter, a vowel as first character means A (E3 gives A);
        // otherwise an even digit as second character means A (K4 gives A, K7 gives B).
        bool a = Label("cue") == "Letter" ? "AEIOU".Contains(stim[0]) : (stim[1] - '0') % 2 == 0;
        EngineLoop.RunFor(0.2f);
        TaskScene.Click(a ? "responseA/button" : "responseB/button");
    }

    [Fact]
    public void T25_EFMatRuleSwitch_FailedPracticeRunsTheRemedialAfterReadyAndLogsIt()
    {
        var scene = new TaskScene(TaskScene.StageInfo<EFMatRuleSwitchTaskStageInfo>(s =>
        {
            s.TaskOnlyType = EFMatRuleSwitchTaskConfig.TaskOnlyType.PracticeAndRemedial;
            s.ResponseTime = s.StimDisplayTime = 2;
            s.TaskDataArchive = new DownloadableArchive { URL = Path.Combine(Host.Program.RepoRoot(), "src", "Assets", "EFMatRuleSwitchTaskScene", "TaskData") };
        }));
        // Reset here because shown is static and keeps its value from any earlier run.
        shown = 0;
        EngineLoop.OnUpdate += Watch;

        Assert.True(EngineLoop.RunUntil(() => Shown() >= 4, 30));     // the practice, unanswered, fails
        EngineLoop.RunFor(4);
        TaskScene.Click("readyButton");
        // Cards 5 to 8 belong to the remedial round started by the ready button, and each is
        // answered right.
        for (int i = 5; i <= 8; i++)
        {
            AnswerRight(i);
        }
        Assert.True(scene.RunUntilFinished(10));
        EngineLoop.OnUpdate -= Watch;
        Assert.False(scene.Finished[0].IsAborting);

        var logs = scene.LogFiles("EFMatRuleSwitch").OrderBy(f => f).Select(f => JsonValue.Parse(File.ReadAllText(f))["Events"].AsJsonArray
            .Select(e => e.AsJsonObject).Where(e => e["Event"].AsString == "Trial").ToList()).ToList();
        Assert.All(logs[0], t => Assert.True(t["IsNoResponse"].AsBoolean));
        Assert.All(logs[1], t => Assert.True(t["IsCorrect"].AsBoolean));
        Assert.Equal(new[] { false, true, false, true }, logs[1].Select(t => t["IsSwitchTrial"].AsBoolean));
        var summaries = SomTaskTests.Events(scene.DataFolder, "Battery");
        // The unanswered practice scored no hits and the remedial scored all four.
        Assert.Equal(new[] { 0, 4 }, summaries.Select(e => e["Data"]["TotalHits"].AsInteger));
    }

    [Fact]
    public void EFMatRuleSwitch_AccumulatorCountsSwitchAndNonSwitchTrialsApart()
    {
        var accumulator = new EFMatRuleSwitchLetterNumberAccumulator();
        // Response time less presentation time gives 800 ms on switch trials and 400 ms on the
        // others; the trial type follows the switch flag.
        void Add(bool isSwitch, bool correct, bool timedOut = false) => accumulator.AddResults(new EFMatRuleSwitchTaskTrialResult
        {
            trialType = isSwitch ? EFMatCongruencyDatasetItem.LetterNumTrialType.Number : EFMatCongruencyDatasetItem.LetterNumTrialType.Letter,
            isSwitchTrial = isSwitch,
            isCorrect = correct,
            timedOut = timedOut,
            presentationTime = 1000,
            responseTime = isSwitch ? 1800 : 1400
        }, null);

        Add(false, true);
        Add(true, true);
        Add(true, false);
        Add(false, false, true);
        Add(true, true);

        var output = (EFMatRuleSwitchLetterNumberAccumulatorOutput)accumulator.Output();
        // Switch trials go hit, miss, hit, giving 2, 1, 0 and an accuracy of 2/3; the timed-out
        // non-switch trial counts as a no-response rather than a miss, although its correct flag
        // is false.
        Assert.Equal((2, 1, 0), (output.totalSwitchHits, output.totalSwitchMisses, output.totalSwitchNoResponses));
        Assert.Equal((1, 0, 1), (output.totalNonSwitchHits, output.totalNonSwitchMisses, output.totalNonSwitchNoResponses));
        Assert.Equal(2.0 / 3, output.totalSwitchHitAccuracy, 6);
        Assert.Equal(800, output.totalSwitchHitAverageReactionTime);
        Assert.Equal(400, output.totalNonSwitchHitAverageReactionTime);
        Assert.Equal(5, output.totalTrials);
    }
}
