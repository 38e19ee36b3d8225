/*
 * Runs a Corsi assessment under the lives algorithm and then a tutorial stage. An OnUpdate hook
 * records, frame by frame, which block lights on its own, so the taps can replay or scramble the
 * shown sequence. The test then checks the logged lengths and span, custom length parsing, and the
 * trial evaluator on its own. lit and wasLit are static state shared with the hook, so lit is
 * cleared before the run and the hook removed after it.
 */
using System.Collections.Generic;
using System.Linq;
using EFMatCorsi;
using Stimuli;
using UnityEngine;
using Xunit;

public class EFMatCorsiTaskTests
{
    static readonly List<int> lit = new List<int>();
    /// <summary>
    /// One flag per block from the previous frame, so a block that stays lit for several frames is
    /// logged only once.
    /// </summary>
    static bool[] wasLit = new bool[9];

    /// <summary>Notes each block the screen lights alone (a cue), in order.</summary>
    static void Watch()
    {
        var view = Object.FindObjectOfType<EFMatCorsiTaskViewElements>();
        for (int i = 0; view != null && i < view.lights.Count; i++)
        {
            // A block counts only while it is the single active light, so frames with several
            // lights on add nothing.
            bool on = view.lights[i].activeSelf && view.lights.Count(l => l.activeSelf) == 1;
            if (on && !wasLit[i])
            {
                lit.Add(i);
            }
            wasLit[i] = on;
        }
    }

    /// <summary>
    /// The cues seen from an index on; after the length-2 trial, Shown(2) holds the length-3
    /// sequence.
    /// </summary>
    static List<int> Shown(int skip) => lit.Skip(skip).ToList();

    static void TapWhenAsked(int shown, System.Func<IEnumerable<int>> blocks)
    {
        // Waits for at least this many cues in total and for the blocks to take taps; the block
        // list is built after the wait, so it sees the whole sequence.
        Assert.True(EngineLoop.RunUntil(() => Shown(0).Count >= shown && Host.InputScript.Screen().Contains("blocks0 [button]"), 20));
        foreach (int block in blocks().ToList())
        {
            TaskScene.Click("blocks" + block);
        }
    }

    [Fact]
    public void T26_EFMatCorsi_TheLivesAlgorithmMovesTheLengthUntilTheLifeIsLost()
    {
        var scene = new TaskScene(new BatteryInfo("Test", TaskScene.StageInfo<EFMatCorsiTaskStageInfo>(s =>
        {
            s.TaskOnlyType = EFMatCorsiTaskConfig.TaskOnlyType.Assessment;
            // With one life and one wrong trial costing it, the run ends at the first mistake; a
            // single right answer raises the length.
            s.Algorithm = new CorsiLivesAlgorithm { NumLives = 1, MinimumDifficulty = 2, MaximumDifficulty = 4, MinimumCorrectToAdvance = 1, NumConsecutiveIncorrectToLoseLife = 1, MinCorrectAtMaxDifficultyToStop = 1 };
        }), TaskScene.StageInfo<EFMatCorsiTaskStageInfo>(s => { s.EnableNewTutorial = s.EnableTutorial = true; s.EnablePractice = false; }), TaskScene.EndStage()), null);
        lit.Clear();
        EngineLoop.OnUpdate += Watch;

        // The length-2 trial is right, so the next one shows 3 blocks, making 5 cues in all.
        TapWhenAsked(2, () => Shown(0));                          // right: the next sequence is one longer
        TapWhenAsked(5, () => Enumerable.Reverse(Shown(2)));      // out of order: the only life is lost
        // Then the tutorials play src/Assets/EFMatCorsiTaskScene/script.txt: the mock trial (its
        // info view shown) lights blocks 1 and 4, then the scripted tutorial shows and taps them.
        Assert.True(EngineLoop.RunUntil(() => Host.InputScript.Screen().Contains("infoViewElements/doneButton"), 20));
        Assert.True(EngineLoop.RunUntil(() => GameObject.Find("lights4") != null, 10));
        Assert.True(scene.RunUntilFinished(20));
        EngineLoop.OnUpdate -= Watch;
        // Cues after the first five come from the tutorials; Distinct removes repeats, since both
        // tutorials light the same blocks.
        Assert.Equal(new[] { 1, 4 }, Shown(5).Distinct());
        Assert.False(scene.Finished[0].IsAborting);

        var trials = SomTaskTests.Trials(scene.DataFolder, "EFMatCorsi_Trial").ToList();
        Assert.Equal(new[] { 2, 3 }, trials.Select(t => t["Length"].AsInteger));
        Assert.Equal(new[] { true, false }, trials.Select(t => t["IsCorrect"].AsBoolean));
        var summary = SomTaskTests.Events(scene.DataFolder, "Battery").Single()["Data"];
        // The span is 2, the longest length answered right.
        Assert.Equal(2, summary["Span"].AsInteger);

        // A custom length list with an entry too long for an int is refused, not thrown.
        var custom = new CorsiBlocksCustomTrialLength { CustomLengthTrials = "3, 99999999999" };
        Assert.False(custom.IsValidInput());
        Assert.Empty(custom.GetCustomLengthTrialList());
    }

    [Fact]
    public void EFMatCorsi_ASequenceTappedOutOfOrderIsWrongAndCountsOnlyTheTapsInPlace()
    {
        var sequence = new List<int> { 4, 0, 7, 2 };
        var inOrder = EFMatCorsiTrialEvaluator.Evaluate(sequence, new List<int> { 4, 0, 7, 2 }, false);
        // Swapping 0 and 7 leaves only the first and last taps in place.
        var swapped = EFMatCorsiTrialEvaluator.Evaluate(sequence, new List<int> { 4, 7, 0, 2 }, false);
        // No taps with the timeout flag yields a wrong result with an empty tap list.
        var none = EFMatCorsiTrialEvaluator.Evaluate(sequence, null, true);

        Assert.True(inOrder.isCorrect);
        Assert.Equal(4, inOrder.numCorrectPositions);
        Assert.False(swapped.isCorrect);
        Assert.Equal(2, swapped.numCorrectPositions);
        Assert.False(none.isCorrect);
        Assert.Empty(none.taps);
    }
}
