/*
 * Runs the CoreSpan stage with custom practice, remedial and assessment sequences, typing answers
 * on the on-screen keyboard. It then checks three trial logs and three battery summaries. Shown
 * tells whether an element is on screen by catching the ArgumentException that Find throws when it
 * is absent. Answer and NoAnswer each wait for the Done key to appear and then to go away, which
 * keeps back-to-back calls in step with the trials. Trials reads one log file and keeps the events
 * whose Event is "Trial".
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using LightJson;
using Stimuli;
using UnityEngine;
using Xunit;

public class CoreSpanTaskTests
{
    static bool Shown(string path)
    {
        try { Host.InputScript.Find(path); return true; }
        catch (ArgumentException) { return false; }
    }

    /// <summary>Waits for the keyboard, types the keys and presses Done.</summary>
    static void Answer(string keys)
    {
        Assert.True(EngineLoop.RunUntil(() => Shown("keyDone"), 30));
        foreach (char key in keys)
        {
            TaskScene.Click("key" + key);
        }
        TaskScene.Click("keyDone");
        // Pressing Done must remove the keyboard within 1 s.
        Assert.True(EngineLoop.RunUntil(() => !Shown("keyDone"), 1));
    }

    /// <summary>
    /// No key is pressed; the keyboard must leave within 10 s on its own, which is the trial timing
    /// out.
    /// </summary>
    static void NoAnswer()
    {
        Assert.True(EngineLoop.RunUntil(() => Shown("keyDone"), 30));
        Assert.True(EngineLoop.RunUntil(() => !Shown("keyDone"), 10));
    }

    static List<JsonObject> Trials(string file) => JsonValue.Parse(File.ReadAllText(file))["Events"].AsJsonArray
        .Select(e => e.AsJsonObject).Where(e => e["Event"].AsString == "Trial").ToList();

    [Fact]
    public void T20_CoreSpan_PracticeFailsIntoRemedialThenTheAlgorithmMovesTheLength()
    {
        var scene = new TaskScene(TaskScene.StageInfo<CoreSpanTaskStageInfo>(s =>
        {
            s.CustomPracticeTrials = "A2, 3B, C4D, 5E6";
            s.CustomRemedialTrials = "D7, 8E";
            s.ResponseTimeoutTime = 5;
            s.SequenceType = new CustomCoreSpanSequences { CustomSequencesString = "K7\nB3A\n9F2C" };
        }));

        // Answers are checked as digits first, then letters: "2A" for target A2 is right, "B3" for
        // 3B is wrong, and C4D is left to time out.
        Answer("2A"); Answer("B3"); NoAnswer(); Answer("56E");   // two errors: the practice fails
        // The remedial splash appears only after the failed practice; readyButton starts the
        // remedial trials.
        Assert.True(EngineLoop.RunUntil(() => Shown("remedialSplashViewElements/container"), 10));
        TaskScene.Click("readyButton");
        Answer("7D"); Answer("8E");
        Answer("7K"); Answer("K7"); Answer(""); Answer("3AB"); NoAnswer(); Answer("29FC");
        Assert.True(scene.RunUntilFinished(30));
        Assert.False(scene.Finished[0].IsAborting);

        // The files are sorted by name, and the assertions take that order as practice, remedial
        // and then assessment.
        var logs = scene.LogFiles("LetterNumberSequencingTrial").OrderBy(f => f).Select(Trials).ToList();
        Assert.Equal(3, logs.Count);
        Assert.Equal(new[] { true, false, false, true }, logs[0].Select(t => t["IsCorrect"].AsBoolean));
        Assert.Equal(new[] { false, false, true, false }, logs[0].Select(t => t["TimedOut"].AsBoolean));
        Assert.All(logs[1], t => Assert.True(t["IsCorrect"].AsBoolean));
        Assert.Equal(new[] { "K7", "K7", "B3A", "B3A", "9F2C", "9F2C" }, logs[2].Select(t => t["TargetSequence"].AsString));
        // An empty InputSequence comes both from pressing Done with no keys and from a timeout.
        // Only the timeout is marked TimedOut.
        Assert.Equal(new[] { "7K", "K7", "", "3AB", "", "29FC" }, logs[2].Select(t => t["InputSequence"].AsString));
        Assert.Equal(new[] { true, false, false, true, false, false }, logs[2].Select(t => t["IsCorrect"].AsBoolean));
        Assert.Equal(new[] { false, false, false, false, true, false }, logs[2].Select(t => t["TimedOut"].AsBoolean));

        var summaries = SomTaskTests.Events(scene.DataFolder, "Battery")
            .Where(e => e["Name"].AsString == "LetterNumberSequencing").Select(e => e["Data"]).ToList();
        Assert.Equal(3, summaries.Count);
        JsonValue assessment = summaries[2];
        // The longest correct answer is "3AB" for B3A, which has length 3.
        Assert.Equal(3, assessment["LongestCorrectSequence"].AsInteger);
        // Length 2 has one correct answer (7K) and length 3 has one (3AB). Length 4 has none: one
        // answer was wrong and the other timed out.
        Assert.Equal(new[] { 1, 1, 0 }, new[] { 2, 3, 4 }.Select(n => assessment[$"SequenceLength={n}"]["NumCorrect"].AsInteger));
        Assert.Equal(1, assessment["SequenceLength=4"]["NoResponse"].AsInteger);
        Assert.True(assessment["TotalHitMedianReactionTime"].AsNumber > 0);
    }
}
