/*
 * Runs a stage with one practice trial and three assessment trials, answering by arrow keys and by
 * button and letting the last trial time out. Page continues each instruction screen, and
 * WaitForResponse detects the start of each trial from the state of button A. The test then checks
 * the two task logs and the two battery summaries. Response values here are 1 for left or button A
 * and 2 for right; a missing answer is logged as 0.
 */
using System.IO;
using System.Linq;
using LightJson;
using Stimuli;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class NewLanneVoTaskTests
{
    const string Panel = "NewLanneVoTaskModePanel/ControllerViewElements/";
    /// <summary>
    /// Both response buttons sit under this path, so buttonA and buttonB are reached by adding
    /// their names.
    /// </summary>
    const string Buttons = Panel + "TaskElements/ResponseViewElements/";

    /// <summary>Continues the instruction page once it is shown.</summary>
    static void Page()
    {
        // The tap element must be in the screen dump before the half-second pause and the click.
        Assert.True(EngineLoop.RunUntil(() => Host.InputScript.Screen().Contains(Panel + "TrosViewElements/DefaultTapElement"), 20));
        EngineLoop.RunFor(0.5f);
        TaskScene.Click(Panel + "TrosViewElements/DefaultTapElement");
    }

    /// <summary>Waits until the next trial's response buttons take answers (its stimuli are up).</summary>
    static void WaitForResponse()
    {
        // The button is looked up once and then polled across frames.
        Button button = Host.InputScript.Find(Buttons + "buttonA/button").GetComponent<Button>();
        // The button must first turn non-interactable; otherwise a button still active from the
        // previous trial would pass the next check at once.
        Assert.True(EngineLoop.RunUntil(() => !button.interactable, 20));
        // The button turning interactable again marks the point at which the new trial accepts an
        // answer.
        Assert.True(EngineLoop.RunUntil(() => button.interactable, 20));
    }

    /// <summary>
    /// A null kind keeps every event, which the summary read below uses.
    /// </summary>
    static JsonObject[] Events(string file, string kind) => JsonValue.Parse(File.ReadAllText(file))["Events"].AsJsonArray
        .Select(e => e.AsJsonObject).Where(e => kind == null || e["Event"].AsString == kind).ToArray();

    [Fact]
    public void T16_NewLanneVo_RunsPracticeThenAssessmentAndLogsTheTrialsAndSummaries()
    {
        var scene = new TaskScene(TaskScene.StageInfo<NewLanneVoTaskStageInfo>(s =>
        {
            s.EnableTutorial = s.EnableRemedial = false;
            // Index 3 is the only practice trial; its logged TrialN is 4, one more than the index.
            s.PracticeTrials = "3";
            // The indexes 0, 1 and 2 are logged as TrialN 1, 2 and 3.
            s.Trials = "0, 1, 2";
            s.UsingKeyboardInputs = true;
            // LeftArrow gives response 1 and RightArrow gives 2, the same values as buttons A and
            // B.
            s.KeyboardInputs = "LeftArrow, RightArrow";
        }));

        Page();                                                // the "skip" page
        WaitForResponse();
        Input.TapKey(KeyCode.RightArrow);                      // practice: 2, correct
        Page();                                                // the "task" page
        WaitForResponse();
        // The left stimulus image of the first assessment trial is checked by its texture name
        // before it is answered.
        Assert.Equal("arrow-left", Host.InputScript.Find(Panel + "TaskElements/StimulusViewElements/stimLeft").GetComponent<Image>().sprite.texture.name);
        TaskScene.Click(Buttons + "buttonA/button");           // 1, correct
        WaitForResponse();
        Input.TapKey(KeyCode.RightArrow);                      // 2, wrong
        // This waits for the third trial to take answers, which is then left to time out without a
        // response.
        WaitForResponse();                                     // no answer
        Assert.True(scene.RunUntilFinished(20) && !scene.Finished[0].IsAborting);

        string[] logs = scene.LogFiles("NewLanneVo").OrderBy(f => f).ToArray();
        Assert.Equal(2, logs.Length);
        var practice = Events(logs[0], "Trial").Single();
        // A single practice trial is logged: index 3 becomes TrialN 4, and RightArrow gives
        // response 2, which is correct.
        Assert.True(practice["TrialN"].AsInteger == 4 && practice["Response"].AsInteger == 2 && practice["IsCorrect"].AsBoolean);

        var trials = Events(logs[1], "Trial");
        Assert.Equal(new[] { 1, 2, 3 }, trials.Select(t => t["TrialN"].AsInteger));
        Assert.Equal(new[] { "congruent", "incongruent", "incongruent" }, trials.Select(t => t["TrialType"].AsString));
        // The first trial logs "none" because no trial comes before it; the other two log "switch"
        // and "stay" as the test expects.
        Assert.Equal(new[] { "none", "switch", "stay" }, trials.Select(t => t["TrialSwitch"].AsString));
        Assert.Equal(new[] { "", "arrow-left", "" }, trials.Select(t => t["StimRight"].AsString));
        Assert.Equal(new[] { 1, 1, 2 }, trials.Select(t => t["CorrectResponse"].AsInteger));
        // The timed-out third trial logs 0, a value that neither button produces.
        Assert.Equal(new[] { 1, 2, 0 }, trials.Select(t => t["Response"].AsInteger));
        Assert.Equal(new[] { true, false, false }, trials.Select(t => t["IsCorrect"].AsBoolean));
        Assert.Equal(new[] { false, false, true }, trials.Select(t => t["TimedOut"].AsBoolean));
        Assert.Equal(-1, trials[2]["ReactionTime"].AsNumber);
        // The upper bound is 2000 here, not the 3000 used in the other task tests.
        Assert.InRange(trials[0]["ReactionTime"].AsNumber, 0, 2000);

        // The summaries come in the order practice then assessment: 1 correct practice trial, then
        // 3 assessment trials with 1 correct, 1 incorrect and 1 unanswered.
        var summaries = Events(scene.LogFiles("Battery").Single(), null).Select(e => e["Data"].AsJsonObject).ToArray();
        Assert.Equal(new[] { 1, 3 }, summaries.Select(s => s["TotalTrials"].AsInteger));
        Assert.Equal(new[] { 1, 1 }, summaries.Select(s => s["NumCorrect"].AsInteger));
        Assert.Equal(new[] { 0, 1 }, summaries.Select(s => s["NumIncorrect"].AsInteger));
        Assert.Equal(new[] { 0, 1 }, summaries.Select(s => s["NoResponse"].AsInteger));
    }
}
