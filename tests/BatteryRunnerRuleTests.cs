/*
 * Checks the battery runner in three situations. Validation must refuse a bad battery before any
 * of its stages shows. A sub-battery reached twice runs each time. Quitting a task chosen on the
 * title screen ends the whole battery. Small helpers build instructions and sub-battery stage
 * infos from a header or a battery name. Shows polls the input script's screen dump until some
 * text appears.
 */
using System.Linq;
using Stimuli;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules the battery runner rests on: what validation refuses, and where an abort returns to.
/// </summary>
public class BatteryRunnerRuleTests
{
    /// <summary>
    /// Re-read on each access, so it always reflects the current screen.
    /// </summary>
    static string Screen => Host.InputScript.Screen();

    /// <summary>
    /// Returns RunUntil's result, so a caller's Assert.True fails when the text has not shown
    /// within the given seconds (5 by default).
    /// </summary>
    static bool Shows(string text, float seconds = 5) => EngineLoop.RunUntil(() => Screen.Contains(text), seconds);

    static InstructionsStageInfo Instructions(string header) =>
        TaskScene.StageInfo<InstructionsStageInfo>(s => s.HeaderText = header);

    static SubBatteryStageInfo Sub(string battery) => TaskScene.StageInfo<SubBatteryStageInfo>(s => s.BatteryName = battery);

    /// <summary>Autolaunches the battery and expects validation to refuse it with the titled dialog.</summary>
    static string Refused(BatteryInfo battery, params BatteryInfo[] others)
    {
        new TaskScene(battery, others);
        Assert.True(Shows("modalDialog/Title"));
        Assert.False(BatteryManager.IsRunningBattery);
        Assert.DoesNotContain("InstructionsPanelUI", Screen);
        return Screen;
    }

    [Fact]
    public void ValidationRefusesAnEmptyBatteryASubBatteryCycleAndAScriptThatDoesNotParse()
    {
        // A battery with no stages is refused as invalid.
        Assert.Contains("\"Invalid Battery\"", Refused(new BatteryInfo("Empty")));

        // A lists B and B lists A, so following the sub-batteries would loop. Refused also checks
        // that A's instructions stage never showed.
        Assert.Contains("\"Battery Loop Error\"", Refused(new BatteryInfo("A", Instructions("A"), Sub("B")),
            new BatteryInfo("B", Sub("A"))));

        var broken = TaskScene.StageInfo<ScriptStageInfo>(s => s.Script = "function Run() {\n  x = ;\n}");
        // The broken script comes after an instructions stage. Refused asserts no instructions
        // panel appeared, so the parse must fail before the battery starts, not when it reaches
        // the script.
        string screen = Refused(new BatteryInfo("Broken", Instructions("Before"), broken));
        Assert.Contains("\"Parsing Error\"", screen);
        Assert.Contains("line 2 column", screen);
    }

    [Fact]
    public void ASubBatteryReachedTwiceWithoutACycleRunsBothTimes()
    {
        // Shared is listed twice in a row but never leads back to Main, so this is not a cycle and
        // must not be refused.
        var scene = new TaskScene(new BatteryInfo("Main", Sub("Shared"), Sub("Shared")), new[] { new BatteryInfo("Shared", Instructions("Shared")) });
        Assert.True(Shows("InstructionsPanelUI/titleText \"Shared\""));
        TaskScene.Click("continueButton");
        EngineLoop.RunFor(0.5f);
        Assert.True(Shows("InstructionsPanelUI/titleText \"Shared\""));
        TaskScene.Click("continueButton");
        Assert.True(scene.RunUntilFinished(2));
        // Begun records each stage start, so two entries named Shared show that both runs
        // happened.
        Assert.Equal(2, scene.Begun.Count(s => s.DisplayName == "Shared"));
    }

    [Fact]
    public void QuittingATaskStartedFromTheTitleScreenAbortsTheBatteryAndReturnsToTheTitleScreen()
    {
        var task = TaskScene.StageInfo<NewMuriHubTaskStageInfo>(s => s.ResponseTimeoutTime = 3);
        var scene = new TaskScene(new BatteryInfo("Autolaunched", Instructions("Autolaunched")), new[] { new BatteryInfo("Task", task, Instructions("After")) });
        Assert.True(Shows("InstructionsPanelUI/titleText \"Autolaunched\""));
        TaskScene.Click("continueButton");
        // After the autolaunched battery finishes, the test logs in as TaskScene.User and picks
        // the "Task" battery from the dropdown.
        Assert.True(scene.RunUntilFinished(2));
        UnityEngine.EventSystems.UiInput.Type(Host.InputScript.Find("userNameField"), TaskScene.User);
        TaskScene.Click("logInButton");
        Assert.True(Shows("batteryDropdown"));
        Host.InputScript.Execute("choose", "batteryDropdown Task", System.Console.Out);
        TaskScene.Click("startBatteryButton");
        // The "Non-match" label on itemA marks that the task's trial screen is up.
        Assert.True(Shows("itemA/buttonLabel \"Non-match\""));

        TaskScene.Click("quitPanelViewElements/quitButton");
        TaskScene.Click("quitPanelViewElements/confirmButton");
        Assert.True(Shows("TitleScreenUI/startBatteryButton"));
        Assert.False(BatteryManager.IsRunningBattery);
        Assert.DoesNotContain("NewMuriHubTaskModePanel", Screen);
        // The abort skips the battery's remaining "After" instructions stage.
        Assert.DoesNotContain(scene.Begun, s => s.DisplayName == "After");
        // The task stops with its stage, which is reported once.
        EngineLoop.RunFor(30);
        // Exactly one stage-finished line and one ShowStims line after the extra 30 s means no
        // further stimulus was shown after the quit.
        Assert.Single(Debug.Logged, l => l.message == "Stage finished: Stimuli.NewMuriHubTaskStageInfo");
        Assert.Equal(1, Debug.Logged.Count(l => l.message.StartsWith("ShowStims")));
    }
}
