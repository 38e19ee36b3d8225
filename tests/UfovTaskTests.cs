/*
 * Drives a UFOV stage by watching the screen each frame for a newly shown, unmasked target and
 * recording its focus picture and spoke, then clicking the matching or chosen buttons. The static
 * shown list and targetWasUp are shared between Watch and the test. shown is cleared before Watch
 * is hooked to EngineLoop.OnUpdate, and Watch is unhooked once the battery finishes. The logs are
 * then checked for a failed practice, a remedial and a fixed-algorithm assessment.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Algorithm.ValueSource;
using LightJson;
using Stimuli;
using TaskCore;
using Ufov;
using UnityEngine;
using Xunit;

public class UfovTaskTests
{
    static readonly List<(int focus, int spoke)> shown = new List<(int, int)>();
    static bool targetWasUp;

    /// <summary>Notes each stimulus the screen shows: the central focus picture and the target on its spoke.</summary>
    static void Watch()
    {
        // A view counts as showing only while its target is active and its mask is not.
        var view = Object.FindObjectsOfType<UfovStimulusViewElements>().FirstOrDefault(v => v.target.gameObject.activeSelf && !v.mask.activeSelf);
        bool up = view != null;
        // Only the rising edge is recorded, so a target that stays up over many frames is added
        // once.
        if (up && !targetWasUp)
        {
            Vector3 at = view.target.transform.localPosition;
            // Angle clockwise from straight up, in eighths of a turn: a target at (1,0) gives (π/2
            // − 0)/(π/4) = 2, one at (0,1) gives 0, and one at (−1,0) gives (π/2 − π)/(π/4) = −2.
            int spoke = (int)System.Math.Round((System.Math.PI / 2 - System.Math.Atan2(at.y, at.x)) / (System.Math.PI / 4));
            // Focus is 0 when the central sprite's texture is named "car" and 1 otherwise. The
            // double modulo maps −2 to 6 and keeps every spoke in 0..7.
            shown.Add((view.centralStimulus.sprite?.texture.name == "car" ? 0 : 1, (spoke % 8 + 8) % 8));
        }
        targetWasUp = up;
    }

    static void WaitForStimulus(int count) => Assert.True(EngineLoop.RunUntil(() => shown.Count >= count, 30));

    static void Answer(int focus, int spoke)
    {
        // Each answer comes 1.5 s of simulated time after the stimulus was noticed.
        EngineLoop.RunFor(1.5f);
        TaskScene.Click("focusButtons" + focus);
        TaskScene.Click("spokeButtons" + spoke);
    }

    static List<JsonObject> Trials(string file) => JsonValue.Parse(File.ReadAllText(file))["Events"].AsJsonArray
        .Select(e => e.AsJsonObject).Where(e => e["Event"].AsString == "Trial").ToList();

    [Fact]
    public void T27_Ufov_PracticeFailsIntoRemedialThenTheAlgorithmRunsTheAssessment()
    {
        var scene = new TaskScene(TaskScene.StageInfo<UfovTaskStageInfo>(s =>
        {
            s.ResponseTimeoutTime = 3;
            // The assessment runs trials at difficulty 2 and 3. The script's 40 × difficulty turns
            // these into the 80 and 120 ms presentation durations checked below.
            s.Algorithm = new UfovFixedAlgorithm { Trials = "2, 3" };
            s.PresentationDuration = new AlgorithmValueSource { DifficultyTranslation = new Algorithm.ValueSource.ScriptedDifficultyTranslation
                { Script = "function Initialize() { }\nfunction GetValue(difficulty) { return 40.0 * difficulty; }" } };
        }));
        shown.Clear();
        EngineLoop.OnUpdate += Watch;

        WaitForStimulus(1); Answer(0, 0);   // practice: right
        WaitForStimulus(2); Answer(1, 5);   // wrong
        WaitForStimulus(3);                 // no answer: the practice fails, so the remedial runs
        WaitForStimulus(4); Answer(0, 4);
        WaitForStimulus(5); Answer(1, 2);
        WaitForStimulus(6); Answer(1, 1);
        WaitForStimulus(7);                 // assessment: answer what is shown
        // The seventh stimulus is answered as shown, and the eighth is left unanswered, giving the
        // true, false checked in the assessment log.
        Answer(shown[6].focus, shown[6].spoke);
        Assert.True(scene.RunUntilFinished(30));
        EngineLoop.OnUpdate -= Watch;
        Assert.False(scene.Finished[0].IsAborting);

        // Three UFOV_Trial files in name order: practice, remedial, assessment.
        var logs = scene.LogFiles("UFOV_Trial").OrderBy(f => f).Select(Trials).ToList();
        Assert.Equal(3, logs.Count);
        Assert.Equal(new[] { true, false, false }, logs[0].Select(t => t["IsCorrect"].AsBoolean));
        Assert.Equal(new[] { false, false, true }, logs[0].Select(t => t["IsNoResponse"].AsBoolean));
        Assert.All(logs[1], t => Assert.True(t["IsCorrect"].AsBoolean));
        Assert.Equal(new[] { true, false }, logs[2].Select(t => t["IsCorrect"].AsBoolean));
        Assert.All(logs[2], t => Assert.InRange(t["TargetSpoke"].AsInteger, 0, 7));
        Assert.Equal(new[] { 80, 120 }, logs[2].Select(t => t["PresentationDurationMs"].AsInteger));   // scripted

        var summaries = SomTaskTests.Events(scene.DataFolder, "Battery");
        // The summaries' correct counts, one per phase: 1 in practice, 3 in remedial, 1 in
        // assessment.
        Assert.Equal(new[] { 1, 3, 1 }, summaries.Select(e => e["Data"]["Correct"].AsInteger));
    }
}
