/*
 * Checks the PASAT task in two ways: a full simulated run through practice, remedial and
 * assessment, and the number configurator on its own. Hear keeps the test in step with the task's
 * audio, so the scene test calls it once per clip, in the order the clips play, and answers only
 * where digits are given. Afterwards the battery summaries and the last trial log are read back
 * and checked.
 */
using System.IO;
using System.Linq;
using EFMatPasat;
using LightJson;
using Stimuli;
using UnityEngine;
using Xunit;

public class EFMatPasatTaskTests
{
    const string Pad = "SkinProvider/controllerViewElements/responseViewElements/";

    /// <summary>Waits until number n is heard (src/Assets/EFMatPasatTaskScene/numbers.txt), then answers on the pad.</summary>
    static void Hear(int n, params int[] digits)
    {
        var source = Host.InputScript.Find("SkinProvider/controllerViewElements/audioSource").GetComponent<AudioSource>();
        // Waiting for silence first lets a clip that is already playing when Hear is called
        // finish, so the next wait catches a fresh start of the clip for n.
        Assert.True(EngineLoop.RunUntil(() => !source.isPlaying, 10));
        Assert.True(EngineLoop.RunUntil(() => source.isPlaying && source.clip.name == "pasat-" + n, 30));
        foreach (int digit in digits)
        {
            TaskScene.Click(Pad + "numberButtons" + digit + "/button");
        }
        // With no digits the go button is never pressed, so that trial ends unanswered and counts
        // as a no-response.
        if (digits.Length > 0)
        {
            TaskScene.Click(Pad + "goButton/button");
        }
    }

    [Fact]
    public void T50_EFMatPasat_TheSumOfTheLastTwoNumbersHeardIsScored()
    {
        var scene = new TaskScene(TaskScene.StageInfo<EFMatPasatTaskStageInfo>(s =>
        {
            s.NumPracticeTrials = 2;
            s.NumAssessmentTrials = 2;
            s.ResponseTime = 4;
        }));
        Assert.True(EngineLoop.RunUntil(() => Host.InputScript.Screen().Contains(Pad), 10));

        Hear(5, 8);        // practice 3, 5: right
        Hear(2, 9);        // 5, 2: wrong, so the remedial runs (unanswered)
        Hear(6);           // the assessment begins
        Hear(2, 1, 2);     // 6, 2: 12 is wrong; 2, 9: no answer
        Assert.True(scene.RunUntilFinished(20));
        Assert.False(scene.Finished[0].IsAborting);

        var summaries = SomTaskTests.Events(scene.DataFolder, "Battery").Select(e => e["Data"]).ToList();
        Assert.Equal(new[] { "Practice", "Remedial", "Assessment" }, summaries.Select(s => s["Phase"].AsString));
        Assert.Equal(new[] { 1, 0, 0 }, summaries.Select(s => s["Correct"].AsInteger));
        Assert.Equal(new[] { 0, 2, 1 }, summaries.Select(s => s["NoResponse"].AsInteger));
        var assessment = JsonValue.Parse(File.ReadAllText(scene.LogFiles("EFMatPasat_Trial").OrderBy(f => f).Last()))["Events"].AsJsonArray
            .Where(e => e["Event"].AsString == "Trial").ToList();
        // The assessment sums trace as 6 + 2 = 8 and 2 + 9 = 11; the unanswered trial logs -1 as
        // its answer.
        Assert.Equal(new[] { 8, 11 }, assessment.Select(t => t["CorrectAnswer"].AsInteger));
        Assert.Equal(new[] { 12, -1 }, assessment.Select(t => t["Answer"].AsInteger));
    }

    [Fact]
    public void EFMatPasat_EachAnswerIsTheSumOfTheLastTwoNumbersHeard()
    {
        var numbers = new EFMatPasatItemConfigurator { numbers = new() { 4, 9, 1, 6 }, trials = 5 };
        // Each UpdateConfiguration moves to the next pair before Answer is read, so five calls
        // give the five trials' sums.
        var answers = Enumerable.Range(0, 5).Select(_ => { numbers.UpdateConfiguration(); return numbers.Answer; }).ToList();

        Assert.Equal(4, numbers.First);
        // With numbers 4, 9, 1, 6 the sums are 4+9=13, 9+1=10 and 1+6=7, then the list wraps
        // round: 6+4=10 and 4+9=13.
        Assert.Equal(new[] { 13, 10, 7, 10, 13 }, answers);
        numbers.UpdateConfiguration();
        // A sixth update past the five configured trials leaves no trial.
        Assert.False(numbers.HasTrial);
    }
}
