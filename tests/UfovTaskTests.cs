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
    static void WaitForStimulus(int count) =>
        Assert.True(EngineLoop.RunUntil(() => Debug.Logged.Count(l => l.message.StartsWith("[UfovStimulusView]")) >= count, 30));

    static void Answer(int focus, int spoke)
    {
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
            s.Algorithm = new UfovFixedAlgorithm { Trials = "2, 3" };
            s.PresentationDuration = new AlgorithmValueSource { DifficultyTranslation = new Algorithm.ValueSource.ScriptedDifficultyTranslation
                { Script = "function Initialize() { }\nfunction GetValue(difficulty) { return 40.0 * difficulty; }" } };
        }));

        WaitForStimulus(1); Answer(0, 0);   // practice: right
        WaitForStimulus(2); Answer(1, 5);   // wrong
        WaitForStimulus(3);                 // no answer: the practice fails, so the remedial runs
        WaitForStimulus(4); Answer(0, 4);
        WaitForStimulus(5); Answer(1, 2);
        WaitForStimulus(6); Answer(1, 1);
        WaitForStimulus(7);                 // assessment: answer what is shown
        string shown = Debug.Logged.Last(l => l.message.StartsWith("[UfovStimulusView]")).message;
        Answer(shown.Contains("focus long") ? 0 : 1, int.Parse(shown.Split("spoke ")[1].Split(',')[0]));
        Assert.True(scene.RunUntilFinished(30));
        Assert.False(scene.Finished[0].IsAborting);

        var logs = scene.LogFiles("UFOV_Trial").OrderBy(f => f).Select(Trials).ToList();
        Assert.Equal(3, logs.Count);
        Assert.Equal(new[] { true, false, false }, logs[0].Select(t => t["IsCorrect"].AsBoolean));
        Assert.Equal(new[] { false, false, true }, logs[0].Select(t => t["IsNoResponse"].AsBoolean));
        Assert.All(logs[1], t => Assert.True(t["IsCorrect"].AsBoolean));
        Assert.Equal(new[] { true, false }, logs[2].Select(t => t["IsCorrect"].AsBoolean));
        Assert.All(logs[2], t => Assert.InRange(t["TargetSpoke"].AsInteger, 0, 7));
        Assert.Equal(new[] { 80, 120 }, logs[2].Select(t => t["PresentationDurationMs"].AsInteger));   // scripted

        var summaries = JsonValue.Parse(File.ReadAllText(scene.LogFiles("Battery").Single()))["Events"].AsJsonArray;
        Assert.Equal(new[] { 1, 3, 1 }, summaries.Select(e => e["Data"]["Correct"].AsInteger));
    }

    [Fact]
    public void Ufov_PracticeAndRemedialHaveTheirFixedDurationsFociAndSpokes()
    {
        var source = new UfovDataSource();
        source.Configure(new UfovDataSourceConfig
        {
            enablePractice = true,
            enableRemedial = true,
            difficultyAlgorithm = new UfovFixedAlgorithm { Trials = "2" },
            difficultyAlgorithmAdditionalTermination = new DifficultyAlgorithmNoAdditionalTermination(),
            presentationDuration = new FixedValueSource { Value = 100 },
            numSpokes = 8,
            foci = new[] { "long", "short" }
        });

        string Items(string key)
        {
            UfovDataset dataset = source.DatasetWithKey(key);
            var items = Enumerable.Range(0, 4).Select(_ => dataset.NextTrial()).ToList();
            Assert.Null(items[3]);
            return string.Join(" ", items.Take(3).Select(i => $"{i.presentationDurationMs}/{i.focus}/{i.targetSpokeNumber}"));
        }

        Assert.Equal("1000/long/0 500/long/2 250/short/6", Items("practice"));
        Assert.Equal("1100/long/4 600/short/2 350/short/1", Items("remedial"));
    }
}
