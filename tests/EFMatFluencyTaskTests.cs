/*
 * Runs the math fluency task with tutorial, practice and random fixed datasets off, types answers
 * on the on-screen keypad and checks the logged trials; one test lets the assessment timer run
 * out. Start applies the shared settings before the test's own, so a test can override them.
 */
using System.Linq;
using EFMatFluency;
using LightJson;
using Stimuli;
using UnityEngine;
using Xunit;

public class EFMatFluencyTaskTests
{
    const string Keypad = "controllerViewElements/taskViewElements/responseViewElements/";

    static TaskScene Start(System.Action<EFMatFluencyTaskStageInfo> set) =>
        new TaskScene(TaskScene.StageInfo<EFMatFluencyTaskStageInfo>(s =>
        {
            s.EnablePractice = s.EnableTutorial = false;
            s.RandomFixedDataset = false;
            set(s);
        }));

    static void Type(params string[] keys)
    {
        foreach (string key in keys)
        {
            TaskScene.Click(Keypad + key + "/button");
        }
    }

    static System.Collections.Generic.List<JsonObject> Trials(TaskScene scene) =>
        SomTaskTests.Trials(scene.DataFolder, "MathFluency_Trial").ToList();

    [Fact]
    public void T24_EFMatFluency_HandPickerThenKeypadAnswersAreScoredAndLogged()
    {
        var scene = Start(s =>
        {
            s.PresentKeypadTypePicker = true;
            s.KeypadType = EFMatFluencyTaskConfig.KeypadType.Right;
            s.NumAssessmentTrials = 2;
        });
        EngineLoop.RunFor(1);
        var picker = Object.FindObjectOfType<EFMatFluencyHandPicker>();
        Assert.True(picker.gameObject.activeSelf);
        TaskScene.Click("_handPicker/leftHandButton");
        // Picking the left hand overrides the configured Right keypad on the size adjuster.
        Assert.Equal(EFMatFluencyTaskConfig.KeypadType.Left, Object.FindObjectOfType<TrialNumberPadSizeAdjuster>().keypadType);

        EngineLoop.RunFor(1.5f);
        Type("numberButtons7", "goButton");                                  // 4 + 3: right
        EngineLoop.RunFor(2);
        Type("goButton", "numberButtons1", "deleteButton");  // Go on nothing does nothing; 1 is deleted
        Type("numberButtons9", "goButton");                                  // 2 + 6: wrong
        Assert.True(scene.RunUntilFinished(10));
        Assert.False(scene.Finished[0].IsAborting);

        var trials = Trials(scene);
        // Num1 and Num2 are joined as JSON values around the operation, giving strings like "4+3".
        Assert.Equal(new[] { "4+3", "2+6" }, trials.Select(t => $"{t["Num1"]}{t["Operation"].AsString}{t["Num2"]}"));
        Assert.Equal(new[] { 7, 9 }, trials.Select(t => t["SelectedAnswer"].AsInteger));
        Assert.Equal(new[] { true, false }, trials.Select(t => t["IsCorrect"].AsBoolean));
        var summary = SomTaskTests.Events(scene.DataFolder, "Battery").Single();
        Assert.Equal("MathFluency", summary["Name"].AsString);
        // Only the first of the two trials was answered right.
        Assert.Equal(1, summary["Data"]["Correct"].AsInteger);
    }

    [Fact]
    public void EFMatFluency_TheTimerRunningOutMidTrialEndsTheRunAfterThatTrial()
    {
        var scene = Start(s =>
        {
            s.AssessmentTimer = 4;
            s.ResponseTime = 10;
        });
        // AssessmentTimer (4) runs out during the 6-second wait, while ResponseTime (10) keeps the
        // first equation waiting for its answer.
        EngineLoop.RunFor(6);   // the timer runs out while the first equation waits for its answer
        Type("numberButtons7", "goButton");
        Assert.True(scene.RunUntilFinished(5));

        // Single confirms no trial followed the one in progress when the timer ran out.
        var trial = Trials(scene).Single();
        Assert.True(trial["IsCorrect"].AsBoolean);
    }
}
