/*
 * Runs a multiple-object-tracking stage with six dots and a fixed algorithm, answering each probe
 * by reading dot captions off the screen. It then checks the per-phase battery summaries and the
 * last trial log. Trial notes which dots carry the target caption and waits for the probe caption.
 * It then presses yes or no so the answer comes out right or wrong as asked.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using LightJson;
using Stimuli;
using UnityEngine;
using Xunit;

public class MotTaskTests
{
    /// <summary>
    /// Returns the names of the dots whose Text caption equals the given word. Each name is taken
    /// from the regex group matching dots followed by digits.
    /// </summary>
    static string[] Marked(string caption) => Regex.Matches(Host.InputScript.Screen(), $@"(dots\d+)/Text ""{caption}""").Select(m => m.Groups[1].Value).ToArray();

    /// <summary>Remembers the cued targets, then answers the probe right, wrong or not at all.</summary>
    static void Trial(bool? right)
    {
        Assert.True(EngineLoop.RunUntil(() => Marked("target").Length > 0, 30));
        string[] targets = Marked("target");
        Assert.True(EngineLoop.RunUntil(() => Marked("probe").Length > 0, 10));
        if (right != null)
        {
            bool isTarget = targets.Contains(Marked("probe")[0]);
            // Presses yes when the probe's target status matches the wanted rightness. For
            // example, a probed target with right false presses no.
            TaskScene.Click("SkinProvider/controllerViewElements/" + (isTarget == right ? "yes" : "no"));
        }
    }

    [Fact]
    public void T50_Mot_TheProbedDotIsAnsweredAsTargetOrNot()
    {
        var scene = new TaskScene(TaskScene.StageInfo<MotTaskStageInfo>(s =>
        {
            s.NumberOfDots = 6;
            s.ResponseTimeoutTime = 1;
            s.TargetsPerBlock = s.NonTargetsPerBlock = 1;
            s.Algorithm = new MotFixedAlgorithm { Trials = "2, 3" };
        }));

        Trial(true);        // practice at 2 targets
        Trial(false);       // one wrong answer fails it, so the remedial block runs (unanswered)
        Trial(null);
        Trial(null);
        Trial(true);        // assessment: 2 targets, then 3
        Trial(true);
        Trial(false);
        Assert.True(scene.RunUntilFinished(30));
        Assert.False(scene.Finished[0].IsAborting);

        var summaries = SomTaskTests.Events(scene.DataFolder, "Battery").Select(e => e["Data"]).ToList();
        Assert.Equal(new[] { "Practice", "Remedial", "Assessment" }, summaries.Select(s => s["Phase"].AsString));
        Assert.Equal(new[] { 1, 0, 2 }, summaries.Select(s => s["Correct"].AsInteger));
        Assert.Equal(new[] { 1, 0, 1 }, summaries.Select(s => s["Incorrect"].AsInteger));
        // The Mot_Trial files are ordered by name, and the last one is taken as the assessment
        // log.
        var assessment = JsonValue.Parse(File.ReadAllText(scene.LogFiles("Mot_Trial").OrderBy(f => f).Last()))["Events"].AsJsonArray
            .Where(e => e["Event"].AsString == "Trial").ToList();
        Assert.Equal(new[] { 2, 2, 3, 3 }, assessment.Select(t => t["NumTargets"].AsInteger));
    }
}
