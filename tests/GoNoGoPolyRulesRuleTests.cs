/*
 * Unit checks for scoring and rule logic without a scene. Score builds an evaluator for one
 * collectible and a response that appears at 1000 ms and is either tapped at 1400 ms or left
 * untapped; the results feed an accumulator. The PolyRules test generates 200 random trials and
 * checks each one with Follows. The termination test calls the rules with hand-set start times and
 * trial counts.
 */
using System.Collections.Generic;
using System.Linq;
using BGC.Utility;
using GoNoGo;
using LightJson;
using PolyRules;
using PolyRulesGoNoGo.Shared;
using Xunit;

/// <summary>
/// The rules the GoNoGo and PolyRules jobs rest on: the go/no-go scoring, the random PolyRules
/// trials keeping their rules, and the termination rules.
/// </summary>
public class GoNoGoPolyRulesRuleTests
{
    /// <summary>
    /// A tapped response gives 1400 - 1000 = 400 ms; an untapped one keeps -1 as its response time.
    /// </summary>
    static GoNoGoTaskTrialEvaluatorOutput Score(bool go, bool tapped) =>
        new GoNoGoTaskTrialEvaluator(new GoNoGoTaskDatasetItem { CollectibleStimulus = new GoNoGoCollectibleStimulus { IsCorrect = go } })
            .Evaluate(new GoNoGoCollectibleResponse { AppearTimeEpoch = 1000, ResponseTimeEpoch = tapped ? 1400 : -1 }, null);

    [Fact]
    public void GoNoGoEvaluatorScoresHitMissFalseAlarmAndCorrectRejection()
    {
        var accumulator = new GoNoGoTaskAccumulator();
        // Each tuple is go, tapped and the expected correctness: hit, miss, false alarm, correct
        // rejection.
        foreach ((bool go, bool tapped, bool correct) in new[] { (true, true, true), (true, false, false), (false, true, false), (false, false, true) })
        {
            GoNoGoTaskTrialEvaluatorOutput output = Score(go, tapped);
            Assert.Equal((correct, go, tapped ? 400 : -1), (output.CollectibleCorrect, output.ShouldCollect, output.ResponseTimeMS));
            accumulator.AddResults(new GoNoGoTaskTrialResult { EvaluatorOutput = output, timedOut = !tapped }, null);
        }
        // Accuracy: the hit and the correct rejection of the four.
        var totals = (GoNoGoTaskAccumulatorOutput)accumulator.Output();
        // Two correct of four gives 0.5 accuracy, and the single hit's 400 ms is the median.
        Assert.Equal((1, 1, 1, 1, 0.5, 400.0), (totals.TotalHits, totals.TotalMisses, totals.TotalFalseAlarms, totals.TotalCorrectRejections,
            totals.TotalAccuracy, totals.MedianHitResponseTimesMS));
    }

    [Fact]
    public void PolyRulesRandomTrialsKeepTheirRulesAndRuleRuns()
    {
        PolyRulesTrialDataConfigSet set = PolyRulesTrialDataConfigSet.FromJson(JsonValue.Parse(@"{
            ""RuleSets"": { ""shape"": { ""Shape"": ""same"" }, ""colorNotSize"": { ""Color"": ""same"", ""Size"": ""different"" } },
            ""AddRandomization"": { ""RuleSets"": [""shape"", ""colorNotSize""], ""Shapes"": [""Triangle"", ""Square"", ""Circle""],
                ""Colors"": [""Red"", ""Blue"", ""Green""], ""Sizes"": [""Small"", ""Medium"", ""Large""] } }").AsJsonObject);
        var props = new RandomTrialGenerationProperties { MinNumRepeatsOfSameRule = 2, MaxNumRepeatsOfSameRule = 4, RandomizeNonTargetAttributesOnRuleChange = true };
        var generator = new PolyRulesRandomTrialGenerator(set, props, ShapeBuildInstructions.GenericShape);

        var trials = Enumerable.Range(0, 200).Select(_ => generator.GenerateTrial(false)).ToList();
        foreach (PolyRulesTaskDatasetItem trial in trials)
        {
            ShapeBuildInstructions correct = trial.correctIndex == 0 ? trial.answer1 : trial.answer2;
            ShapeBuildInstructions wrong = trial.correctIndex == 0 ? trial.answer2 : trial.answer1;
            // The correct answer must keep every rule in the trial's set, and the wrong answer
            // must break at least one of them.
            Assert.All(trial.ruleSet.ToRulesList(), rule => Assert.True(Follows(rule, trial.stimulus, correct)));
            Assert.Contains(trial.ruleSet.ToRulesList(), rule => !Follows(rule, trial.stimulus, wrong));
        }
        // Lengths of runs of consecutive trials sharing a rule set, starting with a run of one.
        var runs = new List<int> { 1 };
        for (int i = 1; i < trials.Count; i++)
        {
            if (trials[i].ruleSet == trials[i - 1].ruleSet) runs[runs.Count - 1]++; else runs.Add(1);
        }
        // The last run is left out because the 200 trials may cut it short; with Min 2 and Max 4,
        // each full run is expected to be 2 or 3 long.
        Assert.All(runs.Take(runs.Count - 1), run => Assert.InRange(run, 2, 3));
    }

    static bool Follows(PolyRulesSortRule rule, ShapeBuildInstructions stimulus, ShapeBuildInstructions answer)
    {
        // Texture is compared for any property not listed.
        bool same = rule.property switch
        {
            PolyRulesMatchProperty.Shape => stimulus.Shape == answer.Shape,
            PolyRulesMatchProperty.Color => stimulus.InnerColor == answer.InnerColor,
            PolyRulesMatchProperty.Size => stimulus.SizeMultiplier == answer.SizeMultiplier,
            _ => stimulus.Texture == answer.Texture
        };
        // inverse turns a rule into "different": for Size different, unequal sizes give same
        // false, and false != true passes.
        return same != rule.inverse;
    }

    [Fact]
    public void TerminationRulesEndOnTheTrialCountOrTheTimer()
    {
        ITerminationRules rules = new CustomTerminationRules { UseTrialCount = true, MaxTrialCount = 3, UseTimer = true, TimerDuration = 60 };
        // Under 60 s with fewer than 3 trials the run goes on; 3 trials or more than 60 s ends it.
        Assert.False(rules.ShouldTerminate(new TerminationRulesInfo { StartTime = Epoch.Time - 59000, TrialCount = 2 }));
        Assert.True(rules.ShouldTerminate(new TerminationRulesInfo { StartTime = Epoch.Time - 59000, TrialCount = 3 }));
        Assert.True(rules.ShouldTerminate(new TerminationRulesInfo { StartTime = Epoch.Time - 61000, TrialCount = 0 }));
        // With StartTime left at its default, the timer does not end the run.
        Assert.False(rules.ShouldTerminate(new TerminationRulesInfo { TrialCount = 0 }));
    }
}
