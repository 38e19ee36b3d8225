/*
 * Exercises the core knowledge quiz in three ways. Two tests run two rounds of three questions
 * with a 5 s timeout; one plays through and one quits from the round screen. The theory checks the
 * rule that picks the next round's level. Start builds the scene. Tap clicks a path under the quiz
 * panel and then runs the engine so the next screen can settle. The theory loads the repository's
 * question JSON into a data handler, wraps it in a dataset and calls LevelAfterRound directly.
 */
using System.IO;
using System.Linq;
using CoreKnowledgeBuilder;
using LightJson;
using Stimuli;
using UnityEngine;
using Xunit;

public class CoreKnowledgeBuilderTaskTests
{
    const string Quiz = "CoreKnowledgeBuilderTaskModePanel/controllerViewElements/taskViewElements/";

    static TaskScene Start() => new TaskScene(TaskScene.StageInfo<CoreKnowledgeBuilderTaskStageInfo>(s =>
    {
        s.EnablePractice = false;
        s.Rounds = 2;
        s.QuestionsPerRound = 3;
        s.ResponseTimeoutTime = 5;
    }));

    /// <summary>
    /// then defaults to 0.5 s. Callers pass 1 where the next screen needs longer.
    /// </summary>
    static void Tap(string path, float then = 0.5f)
    {
        TaskScene.Click(Quiz + path);
        EngineLoop.RunFor(then);
    }

    [Fact]
    public void T21_CoreKnowledgeBuilder_MovesTheLevelByRoundAndLogsEveryAnswer()
    {
        var scene = Start();
        EngineLoop.RunFor(1);
        // Dismisses the screen shown before the first question.
        Tap("preTrialFeedbackViewElements/btnDone");
        // Level 1's right answer is A: three right, 100%, so round 2 is at level 2 (right answer B).
        Tap("quizViewElements/buttonA");
        Tap("quizViewElements/buttonA");
        Tap("quizViewElements/buttonA");
        Assert.Contains("100% Correct</color> \nYou will go up a difficulty level.", Host.InputScript.Screen());
        // Two btnDone taps pass the screens between the rounds before round 2's questions.
        Tap("preTrialFeedbackViewElements/btnDone", 1);
        Tap("preTrialFeedbackViewElements/btnDone");
        Tap("quizViewElements/buttonB");
        Tap("quizViewElements/buttonA");   // wrong; the last question times out
        Assert.True(scene.RunUntilFinished(10));
        Assert.False(scene.Finished[0].IsAborting);

        var trials = SomTaskTests.Trials(scene.DataFolder, "CoreKnowledgeBuilder").ToList();
        // Round 2's questions are at difficulty 2 because round 1 was all right.
        Assert.Equal(new[] { 1, 1, 1, 2, 2, 2 }, trials.Select(t => t["RoundNumber"].AsInteger));
        Assert.Equal(new[] { 1, 1, 1, 2, 2, 2 }, trials.Select(t => t["QuestionDifficulty"].AsInteger));
        // Selected is the answer index (A is 0, B is 1), or -1 for the timed-out question.
        Assert.Equal(new[] { 0, 0, 0, 1, 0, -1 }, trials.Select(t => t["Selected"].AsInteger));
        Assert.Equal(new[] { true, true, true, true, false, false }, trials.Select(t => t["IsCorrect"].AsBoolean));
        // The timed-out trial's SelectedText is logged as "Timed Out" rather than left empty.
        Assert.Equal("Timed Out", trials[5]["SelectedText"].AsString);
        var summary = SomTaskTests.Summary(scene.DataFolder, "CoreKnowledgeBuilder");
        // Six trials: four right, one wrong and one timed out.
        Assert.Equal(new[] { 6, 4, 1, 1 }, new[] { "TotalTrials", "NumCorrect", "NumIncorrect", "NoResponse" }.Select(k => summary[k].AsInteger));
    }

    [Fact]
    public void CoreKnowledgeBuilder_QuitConfirmedOnTheRoundScreenAbortsTheBattery()
    {
        var scene = Start();
        EngineLoop.RunFor(1);
        Tap("preTrialFeedbackViewElements/btnDone");
        Tap("quizViewElements/buttonA");
        Tap("quizViewElements/buttonB");
        Tap("quizViewElements/buttonB");
        // Only the first answer (A) is right, so one of three gives 33%.
        Assert.Contains("33% Correct", Host.InputScript.Screen());
        Tap("preTrialFeedbackViewElements/quitButton");
        // The confirm button's name is read off the screen. It takes the first modal dialog line
        // ending in "[button]", then that line's third path segment cut at the first space.
        TaskScene.Click("MenuManager/modalDialog/" + Host.InputScript.Screen().Split('\n')
            .First(l => l.StartsWith("MenuManager/modalDialog/") && l.EndsWith("[button]")).Split('/')[2].Split(' ')[0]);
        Assert.True(scene.RunUntilFinished(5));
        // Confirming the quit ends the stage as aborting.
        Assert.True(scene.Finished[0].IsAborting);
    }

    /// <summary>
    /// Cases around the thresholds. At level 2, 0.8 moves up to 3, 0.79 stays at 2 and 0.49 drops
    /// to 1. Level 3 at 1.0 stays at 3, and level 1 at 0.0 stays at 1.
    /// </summary>
    [Theory]
    [InlineData(2, 0.8, 3)]
    [InlineData(2, 0.79, 2)]
    [InlineData(2, 0.49, 1)]
    [InlineData(3, 1.0, 3)]
    [InlineData(1, 0.0, 1)]
    public void CoreKnowledgeBuilder_LevelRuleAtItsThresholds(int level, double fractionCorrect, int next)
    {
        var data = new CoreKnowledgeBuilderDataHandler();
        data.HandleData(JsonValue.Parse(File.ReadAllText(Path.Combine(Host.Program.RepoRoot(), "src", "Assets", "CoreKnowledgeBuilderTaskScene", "questionsJson.json"))).AsJsonArray);
        var dataset = new CoreKnowledgeBuilderDataset(data, 3, 5, 1, 0.8, 0.5);
        Assert.Equal(next, dataset.LevelAfterRound(level, fractionCorrect));
    }
}
