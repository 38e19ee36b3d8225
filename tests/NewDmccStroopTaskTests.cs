/*
 * Runs a Stroop stage with one practice trial and four assessment trials, giving answers both by
 * keyboard and by button and leaving one trial unanswered. It then checks the two task logs
 * (practice first, then assessment) and the two summaries in the single battery log. Keys and
 * buttons map to the same response index, so R, G, B and Y line up with buttons A to D and with
 * indexes 0 to 3.
 */
using System.IO;
using System.Linq;
using LightJson;
using Stimuli;
using UnityEngine;
using Xunit;

public class NewDmccStroopTaskTests
{
    const string Panel = "NewDmccStroopTaskModePanel/ControllerViewElements/";

    static void WaitForWord(string word) =>
        Assert.True(EngineLoop.RunUntil(() => Host.InputScript.Screen().Contains($"StimulusViewElements/label \"{word}\""), 20));

    /// <summary>
    /// The extra engine step gives the tapped key a frame to be read before the test goes on.
    /// </summary>
    static void Key(KeyCode key)
    {
        Input.TapKey(key);
        EngineLoop.Step();
    }

    /// <summary>
    /// Waits a second for the page before tapping it, then taps the tap element to continue.
    /// </summary>
    static void ContinuePage()
    {
        EngineLoop.RunFor(1);
        TaskScene.Click(Panel + "TrosViewElements/DefaultTapElement");
    }

    /// <summary>
    /// Keeps only the events whose Event is "Trial", in file order, dropping all other kinds.
    /// </summary>
    static JsonObject[] Trials(string logFile) =>
        JsonValue.Parse(File.ReadAllText(logFile))["Events"].AsJsonArray.Select(e => e.AsJsonObject)
            .Where(e => e["Event"].AsString == "Trial").ToArray();

    [Fact]
    public void T6_NewDmccStroop_LogsPracticeAndAssessmentTrialsAndTheirSummaries()
    {
        var scene = new TaskScene(TaskScene.StageInfo<NewDmccStroopTaskStageInfo>(s =>
        {
            s.EnableTutorial = false;
            // The string lists trial indexes, and this single index yields the one practice trial
            // asserted below.
            s.PracticeTrials = "3";
            s.UsingKeyboardInputs = true;
            // The position in this list is the response index: R is 0, G is 1, B is 2 and Y is 3,
            // so key B logs 2, which is "blue".
            s.KeyboardInputs = "R, G, B, Y";
        }));

        ContinuePage();                                                         // "practice" page
        WaitForWord("RED");
        Key(KeyCode.B);                                                         // blue ink: correct
        ContinuePage();                                                         // "task" page
        WaitForWord("RED");
        TaskScene.Click(Panel + "TaskElements/ResponseViewElements/buttonA/button");  // red: correct
        WaitForWord("BLUE");
        // Button C is index 2, blue, which matches the word and not the green ink, so this trial
        // is scored wrong.
        TaskScene.Click(Panel + "TaskElements/ResponseViewElements/buttonC/button");  // reads the word: wrong
        // No answer is given, so this trial is left to time out while the test waits for the next
        // word.
        WaitForWord("YELLOW");                                                  // no answer
        WaitForWord("RED");
        Key(KeyCode.B);                                                         // blue ink: correct
        Assert.True(scene.RunUntilFinished(30));
        Assert.False(scene.Finished[0].IsAborting);

        // Sorting by name puts the practice log before the assessment log, which the indexes 0 and
        // 1 below depend on.
        string[] logs = scene.LogFiles("NewDmccStroop").OrderBy(f => f).ToArray();
        Assert.Equal(2, logs.Length);
        var practice = Trials(logs[0]);
        Assert.Equal("incongruent", practice.Single()["TrialType"].AsString);
        Assert.Equal("blue", practice.Single()["ResponseColor"].AsString);

        var trials = Trials(logs[1]);
        Assert.Equal(new[] { "congruent", "incongruent", "congruent", "incongruent" }, trials.Select(t => t["TrialType"].AsString));
        Assert.Equal(new[] { "red", "green", "yellow", "blue" }, trials.Select(t => t["CorrectColor"].AsString));
        // Button A gives 0, button C and key B give 2, and the timed-out trial gives -1.
        Assert.Equal(new[] { 0, 2, -1, 2 }, trials.Select(t => t["Response"].AsInteger));
        // A timed-out trial logs an empty ResponseColor.
        Assert.Equal(new[] { "red", "blue", "", "blue" }, trials.Select(t => t["ResponseColor"].AsString));
        Assert.Equal(new[] { true, false, false, true }, trials.Select(t => t["IsCorrect"].AsBoolean));
        Assert.Equal(new[] { false, false, true, false }, trials.Select(t => t["TimedOut"].AsBoolean));
        Assert.Equal(-1, trials[2]["ReactionTime"].AsNumber);
        Assert.InRange(trials[0]["ReactionTime"].AsNumber, 0, 3000);

        // One battery log holds one summary per phase, in the order practice then assessment.
        var summaries = JsonValue.Parse(File.ReadAllText(scene.LogFiles("Battery").Single()))["Events"].AsJsonArray
            .Select(e => e.AsJsonObject["Data"].AsJsonObject).ToArray();
        // The practice summary counts 1 correct trial; the assessment's 4 trials split 2 correct,
        // 1 incorrect and 1 unanswered.
        Assert.Equal(new[] { 1, 4 }, summaries.Select(s => s["TotalTrials"].AsInteger));
        Assert.Equal(new[] { 1, 2 }, summaries.Select(s => s["NumCorrect"].AsInteger));
        Assert.Equal(new[] { 0, 1 }, summaries.Select(s => s["NumIncorrect"].AsInteger));
        Assert.Equal(new[] { 0, 1 }, summaries.Select(s => s["NoResponse"].AsInteger));
    }
}
