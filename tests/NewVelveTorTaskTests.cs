/*
 * Runs a colour-word stage through practice, an optional remedial and a four-trial assessment,
 * answering by button or arrow key. Start gives both tests the same setup: practice indexes 0 and
 * 1, assessment indexes 2 to 5 and a 2 second timeout. The first test fails the practice so the
 * remedial runs and checks each phase's log and summary. The second test passes the practice and
 * checks that only two summaries are written.
 */
using System.IO;
using System.Linq;
using LightJson;
using Stimuli;
using UnityEngine;
using Xunit;

public class NewVelveTorTaskTests
{
    const string Buttons = "NewVelveTorTaskModePanel/ControllerViewElements/TaskElements/ResponseViewElements/";

    /// <summary>
    /// Button A and LeftArrow give response 1, and button B and RightArrow give 2.
    /// </summary>
    static TaskScene Start()
    {
        return new TaskScene(TaskScene.StageInfo<NewVelveTorTaskStageInfo>(s =>
        {
            s.EnableTutorial = false;
            s.PracticeTrials = "0, 1";
            s.Trials = "2, 3, 4, 5";
            s.ResponseTimeoutTime = 2;
            s.UsingKeyboardInputs = true;
            s.KeyboardInputs = "LeftArrow, RightArrow";
        }));
    }

    static void Continue()
    {
        EngineLoop.RunFor(1);
        TaskScene.Click("NewVelveTorTaskModePanel/ControllerViewElements/TrosViewElements/DefaultTapElement");
    }

    /// <summary>
    /// Matches the stimulus word's label in the screen dump, with a limit of 10.
    /// </summary>
    static void WaitForStim(string word) =>
        Assert.True(EngineLoop.RunUntil(() => Host.InputScript.Screen().Contains($"StimulusViewElements/stimulus \"{word}\""), 10));

    /// <summary>
    /// Waiting for the word first means the click lands on the trial that shows it.
    /// </summary>
    static void Answer(string word, string button) { WaitForStim(word); TaskScene.Click(Buttons + button + "/button"); }

    /// <summary>
    /// The step after the tap lets the key be read before the next wait starts.
    /// </summary>
    static void Key(string word, KeyCode key) { WaitForStim(word); Input.TapKey(key); EngineLoop.Step(); }

    internal static JsonObject[] Trials(string file) => JsonValue.Parse(File.ReadAllText(file))["Events"].AsJsonArray
        .Select(e => e.AsJsonObject).Where(e => e["Event"].AsString == "Trial").ToArray();

    /// <summary>
    /// The battery log must be a single file; each event's Data is one phase summary.
    /// </summary>
    static JsonObject[] Summaries(TaskScene scene) => JsonValue.Parse(File.ReadAllText(scene.LogFiles("Battery").Single()))["Events"]
        .AsJsonArray.Select(e => e.AsJsonObject["Data"].AsJsonObject).ToArray();

    [Fact]
    public void T18_NewVelveTor_FailedPracticeRunsRemedialAndEveryPhaseLogsItsAnswers()
    {
        var scene = Start();
        Continue();                                                 // practice page
        // One wrong answer fails the two-trial practice, which brings in the remedial page.
        Answer("RED", "buttonB");                                   // wrong: practice failed
        Answer("GREEN", "buttonB");                                 // right
        Continue();                                                 // remedial page
        Answer("RED", "buttonA");
        Answer("GREEN", "buttonB");
        Continue();                                                 // assessment page
        // LeftArrow logs 1, which is this trial's correct response.
        Key("BLUE", KeyCode.LeftArrow);                             // right, by key
        Answer("YELLOW", "buttonA");                                // wrong
        // No answer is given, so this trial is left to reach its 2 second timeout.
        WaitForStim("BLUE");                                        // no answer
        Key("RED", KeyCode.RightArrow);                             // right, by key
        Assert.True(scene.RunUntilFinished(10));
        Assert.False(scene.Finished[0].IsAborting);

        // One log per phase, in name order: practice, remedial, assessment.
        var phases = scene.LogFiles("NewVelveTor").OrderBy(f => f).Select(Trials).ToArray();
        // TrialN is the index plus one: indexes 0 and 1 give "1 2", and indexes 2 to 5 give "3 4 5
        // 6"; the remedial repeats the practice numbers.
        Assert.Equal(new[] { "1 2", "1 2", "3 4 5 6" }, phases.Select(p => string.Join(" ", p.Select(t => t["TrialN"].AsInteger))));
        // The unanswered assessment trial logs 0.
        Assert.Equal(new[] { "2 2", "1 2", "1 1 0 2" }, phases.Select(p => string.Join(" ", p.Select(t => t["Response"].AsInteger))));
        var assessment = phases[2];
        Assert.Equal(new[] { 1, 2, 1, 2 }, assessment.Select(t => t["CorrectResponse"].AsInteger));
        Assert.Equal(new[] { true, false, false, true }, assessment.Select(t => t["IsCorrect"].AsBoolean));
        Assert.Equal(new[] { false, false, true, false }, assessment.Select(t => t["TimedOut"].AsBoolean));
        // StimColor differs from the word in at least the first trial: the word BLUE is logged as
        // "red".
        Assert.Equal(new[] { "red", "green", "blue", "yellow" }, assessment.Select(t => t["StimColor"].AsString));
        Assert.Equal(-1, assessment[2]["ReactionTime"].AsNumber);
        // The lower bound is 1 here, and the 2 second timeout bounds the upper end.
        Assert.InRange(assessment[0]["ReactionTime"].AsNumber, 1, 2000);

        var summaries = Summaries(scene);
        // Each summary is turned into "total correct incorrect none", for example practice "2 1 1
        // 0" from one wrong and one right answer.
        Assert.Equal(new[] { "2 1 1 0", "2 2 0 0", "4 2 1 1" }, summaries.Select(s => string.Join(" ",
            new[] { "TotalTrials", "NumCorrect", "NumIncorrect", "NoResponse" }.Select(k => s[k].AsInteger))));
    }

    [Fact]
    public void T18_NewVelveTor_PassedPracticeSkipsTheRemedial()
    {
        var scene = Start();
        Continue();
        Answer("RED", "buttonA");
        Answer("GREEN", "buttonB");
        // Both practice answers were right, so the next page is the assessment and no remedial
        // runs.
        Continue();                                                 // straight to the assessment page
        // Only the first assessment trial is answered; the other three time out, which fits inside
        // the 20 second limit below.
        Answer("BLUE", "buttonA");
        Assert.True(scene.RunUntilFinished(20));

        // No remedial summary is written, and the assessment counts its 1 correct trial out of 4.
        Assert.Equal(new[] { 2, 4 }, Summaries(scene).Select(s => s["TotalTrials"].AsInteger));
        Assert.Equal(new[] { 2, 1 }, Summaries(scene).Select(s => s["NumCorrect"].AsInteger));
    }
}
