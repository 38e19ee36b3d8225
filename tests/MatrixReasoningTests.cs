/*
 * Plays a matrix reasoning stage from the example folder's data with a fixed item list and a 10 s
 * time limit. It checks the feedback colours, the logged events and the summary. The second test
 * loads a faulty asset list straight into MatrixReasoningAssets and checks the errors it logs and
 * the trials it keeps.
 */
using System.IO;
using System.Linq;
using Cognitive.MatrixReasoning;
using Downloadable;
using Stimuli;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MatrixReasoningTests
{
    static readonly string Data = Path.Combine(Host.Program.RepoRoot(), "host", "examples", "MatrixReasoningTask", "MatrixData");

    [Fact]
    public void T48_MatrixReasoning_ScoresThePracticeAndTestItemsUntilTheTimerClosesTheTest()
    {
        var scene = new TaskScene(TaskScene.StageInfo<MatrixReasoningStageInfo>(s =>
        {
            s.TaskData.URL = Data;
            s.CustomTrialData = "0,1,0,1,0";
            s.TimeLimit = 10;
        }));
        EngineLoop.RunFor(1);
        // Answer maps a choice index onto a grid four slots wide; for example, choice 5 is row 5/4
        // = 1, slot 1_1. A negative choice skips the slot click and only presses next. Each call
        // then runs half a second of engine time.
        void Answer(int choice)
        {
            if (choice >= 0) TaskScene.Click($"choicePanel/MatrixRow{choice / 4}/Slot{choice / 4}_{choice % 4}");
            TaskScene.Click("nextButton");
            EngineLoop.RunFor(0.5f);
        }
        Answer(5);   // practice, wrong: its answer shows green, the choice red
        Image background(int choice) => Host.InputScript.Find($"choicePanel/MatrixRow{choice / 4}/Slot{choice / 4}_{choice % 4}").GetComponent<MatrixImage>().background;
        Assert.Equal((true, Color.green, true, Color.red), (background(2).enabled, background(2).color, background(5).enabled, background(5).color));
        // This press logs no Trial event. The four Trial events come from the four Answer calls.
        TaskScene.Click("nextButton");
        Answer(7);   // right
        Answer(3);   // wrong
        Answer(-1);  // no answer
        Assert.True(scene.RunUntilFinished(15));

        Assert.False(scene.Finished[0].IsAborting);
        var events = SomTaskTests.Events(scene.DataFolder, "MatrixReasoningLog");
        Assert.Equal(new[] { "Start", "Trial", "Trial", "Trial", "Trial", "TimeUp" }, events.Select(e => e["Event"].AsString));
        Assert.Equal(new[] { 5, 7, 3, -1 }, events.Skip(1).Take(4).Select(e => e["Choice"].AsInteger));
        Assert.Equal(new[] { true, false, false, false }, events.Skip(1).Take(4).Select(e => e["Practice"].AsBoolean));
        var summary = SomTaskTests.Events(scene.DataFolder, "Battery").Single()["Data"];
        // Correct, Wrong, NoAnswer and NotReached add up to Items: 1 + 1 + 1 + 1 = 4. The practice
        // item is therefore not among them.
        Assert.Equal(new[] { 4, 1, 1, 1, 1 }, new[] { "Items", "Correct", "Wrong", "NoAnswer", "NotReached" }.Select(k => summary[k].AsInteger));
    }

    [Fact]
    public void AnAssetListedTwiceOrALineWithoutAnAnswerIsLoggedAndSkipped()
    {
        EngineLoop.Reset();
        var assets = new GameObject("Assets").AddComponent<MatrixReasoningAssets>();
        assets.PrepareTestData(new DownloadableArchive { URL = Data }, "assetlist_mistakes.csv", "", (MatrixReasoningEngine.ProblemSet)1);

        Assert.Contains(Debug.Logged, l => l.type == LogType.Error && l.message == "Asset listed twice: form1_item1");
        Assert.Contains(Debug.Logged, l => l.type == LogType.Error && l.message == "Invalid Line: form1_item2");
        // The duplicate and the line without an answer are both skipped. That leaves two trials,
        // with answer indices 2 and 7.
        Assert.Equal((2, 2, 7), (assets.GetTrialCount(), assets.GetAnswerIndex(0), assets.GetAnswerIndex(1)));
    }
}
