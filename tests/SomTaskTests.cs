using System;
using System.IO;
using System.Linq;
using LightJson;
using SOM.Core;
using SOM.SMET;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// The SOM music tasks, each run from its example folder as the host runs it: the example's
/// autolaunched battery and its input file.
/// </summary>
public class SomTaskTests
{
    /// <summary>
    /// Copies the example into a fresh data folder (or reuses the given one), starts the program
    /// and plays the input file; returns the data folder.
    /// </summary>
    public static string RunExample(string name, string input = "input.txt", string data = null)
    {
        string example = Path.Combine(Host.Program.RepoRoot(), "host", "examples", name);
        if (data == null)
        {
            data = Path.Combine(Path.GetTempPath(), "som-" + Guid.NewGuid().ToString("N"));
            Host.Program.CopyExample(example, data);
        }
        TaskScene.FreshProgram(data);
        SceneManager.LoadScene(Host.SceneRegistry.FirstScene);
        Host.InputScript.Parse(File.ReadAllLines(Path.Combine(example, input))).Run(TextWriter.Null);
        return data;
    }

    public static JsonObject[] Events(string data, string log) =>
        JsonValue.Parse(File.ReadAllText(Directory.GetFiles(Path.Combine(data, "Logs"), log + "_*.json", SearchOption.AllDirectories).Single()))
            .AsJsonObject["Events"].AsJsonArray.Select(e => e.AsJsonObject).ToArray();

    public static JsonObject[] Trials(string data, string log) => Events(data, log).Where(e => e["Event"].AsString == "Trial").ToArray();

    /// <summary>
    /// The events of every log file of the name (a task may write one a phase), file after file in
    /// name order.
    /// </summary>
    public static JsonObject[] AllEvents(string data, string log) =>
        Directory.GetFiles(Path.Combine(data, "Logs"), log + "_*.json", SearchOption.AllDirectories).OrderBy(f => f)
            .SelectMany(f => JsonValue.Parse(File.ReadAllText(f))["Events"].AsJsonArray).Select(e => e.AsJsonObject).ToArray();

    public static JsonObject[] AllTrials(string data, string log) => AllEvents(data, log).Where(e => e["Event"].AsString == "Trial").ToArray();

    public static JsonObject Summary(string data, string name) => Events(data, "Battery").Single(e => e["Name"].AsString == name)["Data"].AsJsonObject;

    [Fact]
    public void T32_MART_TapsEndASingleTapTrialAndAreScoredAgainstTheTargets()
    {
        string data = RunExample("MARTTask");
        JsonObject[] trials = Trials(data, "MARTTrial");
        Assert.Equal(new[] { "mart1", "mart2", "mart3" }, trials.Select(t => t["Trial"]["id"].AsString));
        Assert.Equal(new[] { true, false, true }, trials.Select(t => t["IsCorrect"].AsBoolean));
        Assert.Equal(new[] { "bass", "drums", "" }, trials.Select(t => string.Join(",", t["Taps"].AsJsonArray.Select(x => x["Instrument"].AsString))));
        // The single tap ends trial 1 at once; trial 2 runs its 5 s of music.
        Assert.InRange(trials[0]["EndTime"].AsNumber - trials[0]["StartTime"].AsNumber, 1000, 2000);
        Assert.InRange(trials[1]["EndTime"].AsNumber - trials[1]["StartTime"].AsNumber, 4900, 5100);
        Assert.Equal(2, Summary(data, "MARTSummary")["NumCorrectTrials"].AsInteger);
    }

    [Fact]
    public void T33_SMET_LogsTheEarlyRightTheLateWrongAndTheTimedOutAnswer()
    {
        string data = RunExample("SMETTask");
        JsonObject[] trials = Trials(data, "SMETTrial");
        Assert.Equal(new[] { true, false, false }, trials.Select(t => t["IsCorrect"].AsBoolean));
        Assert.Equal(new[] { false, false, true }, trials.Select(t => t["TimedOut"].AsBoolean));
        Assert.Equal(new[] { true, true, false }, trials.Select(t => t["SelectedSame"].AsBoolean));
        // Trial 1 is answered 0.9 s into the 3 s second clip set: 2.1 s before the music's end.
        Assert.InRange(trials[0]["RawReactionTime"].AsNumber, 850, 950);
        Assert.InRange(trials[0]["AdjustedReactionTime"].AsNumber, -2150, -2050);
        Assert.InRange(trials[1]["AdjustedReactionTime"].AsNumber, 400, 500);
        Assert.Equal(-1, trials[2]["RawReactionTime"].AsNumber);
        JsonObject summary = Summary(data, "SMETSummary");
        Assert.Equal(new[] { 3, 1, 1, 1 }, new[] { "NumTrials", "NumCorrectTrials", "NumIncorrectTrials", "NumTimedOut" }.Select(k => summary[k].AsInteger));
    }

    [Fact]
    public void T34_Listening_LogsTheButtonPressesOfEachTrial()
    {
        string data = RunExample("SOMListeningTask");
        JsonObject[] trials = Trials(data, "SOMListeningTrial");
        Assert.Equal(new[] { true, false, false }, trials.Select(t => t["IsCorrect"].AsBoolean));
        Assert.Equal(new[] { "0,1", "0", "" }, trials.Select(t => string.Join(",", t["ButtonPresses"].AsJsonArray.Select(x => x["Button"].AsInteger))));
        Assert.Equal(1, Summary(data, "SOMListeningSummary")["NumCorrectTrials"].AsInteger);
    }

    [Fact]
    public void SmetAdjustedReactionTimeOfAnEarlyAnswerCountsFromTheMusicsEnd()
    {
        var evaluator = new SMETTaskTrialEvaluator();
        var early = new SomSmetResponseOutput { StartTimeEpoch = 1000, ResponseTimeEpoch = 1500, stimulusEndTimeEpoch = 4000, selectedSame = true, correctAnswerIsSame = true };

        SMETTaskTrialEvaluator.Evaluation allowed = evaluator.Evaluate(false, early, true);
        Assert.True(allowed.isCorrect);
        Assert.Equal(500, allowed.rawReactionTime);
        Assert.Equal(-2500, allowed.adjustedReactionTime);
        Assert.Equal(500, evaluator.Evaluate(false, early, false).adjustedReactionTime);
        Assert.Equal(-1, evaluator.Evaluate(true, null, true).adjustedReactionTime);
    }
}
