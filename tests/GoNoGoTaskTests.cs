/*
 * Runs the classic go/no-go task in the task panel. Stage builds the shared stage setup, so both
 * runs in the first test use the same staircase and state key. The second run therefore picks up
 * the difficulty saved by the first, passed in through the user JSON. WaitFor and Shown poll the
 * screen dump under the response panel. The second test runs a simple reaction-time practice whose
 * median feeds a script stage that decides whether another battery runs.
 */
using System.IO;
using System.Linq;
using GoNoGo;
using BGC.Parameters;
using LightJson;
using Stimuli;
using UnityEngine;
using Xunit;

public class GoNoGoTaskTests
{
    const string Response = "TaskModePanel/controllerViewElements/TaskViewElements/responseViewElements/";

    static bool Shown(string element) => Host.InputScript.Screen().Contains(Response + element);

    static void WaitFor(string element) => Assert.True(EngineLoop.RunUntil(() => Shown(element), 10));

    /// <summary>
    /// An empty trialData keeps the default trial data; a file name points the override at a file
    /// written into the data folder.
    /// </summary>
    static GoNoGoTaskStageInfo Stage(int trials, string trialData = "") => TaskScene.StageInfo<GoNoGoTaskStageInfo>(s =>
    {
        s.TrialDataOverride.URL = trialData;
        s.NumLanesDifficulties = "3";
        s.NumDirsDifficulties = "1, 2, 3";
        var staircase = new GoNoGoSimpleStaircaseDifficultyAlgorithm();
        staircase.InitializeProperties();
        // A single hit raises the moves difficulty, and the state is saved under GoNoGoNumDirs in
        // the user file.
        staircase.NumHitsToProgress = 1;
        s.NumDirsAlgorithm = staircase;
        s.SaveAlgorithmState = true;
        s.NumDirsAlgorithmStateKey = "GoNoGoNumDirs";
        s.TerminationRulesGeneral.MaxTrialCount = trials;
        s.FeedbackDuration = 0.5;
    });

    [Fact]
    public void T29_GoNoGo_ScoresGoAndNoGoTrialsLogsThemAndResumesTheSavedAlgorithmState()
    {
        var scene = new TaskScene(Stage(3));

        WaitFor("navCueText");
        Assert.Contains("navCueText \"Left\"", Host.InputScript.Screen());
        TaskScene.Click(Response + "leftButton/button");       // the cue's move: correct
        WaitFor("goButton");
        EngineLoop.RunFor(0.2f);
        TaskScene.Click(Response + "goButton/button");         // red circle, go: hit
        WaitFor("goButton");
        Assert.Contains("collectibleText \"Medium Blue Square\"", Host.InputScript.Screen());
        EngineLoop.RunFor(0.5f);
        // The space key serves as the go response here, just as the button did for the hit.
        Input.TapKey(KeyCode.Space);                           // blue square, no-go: false alarm, later than the hit
        WaitFor("goButton");                                   // red triangle, go: let it pass
        Assert.True(scene.RunUntilFinished(20) && !scene.Finished[0].IsAborting);

        var trials = SomTaskTests.Events(scene.DataFolder, "GoNoGoTrial").Where(e => e.ContainsKey("Trial")).ToArray();
        Assert.True(trials[0]["NavResponse"]["IsCorrect"].AsBoolean);
        var collectibles = trials.Where(e => e.ContainsKey("CollectibleResponse")).Select(e => e["CollectibleResponse"]).ToArray();
        Assert.Equal(new[] { true, false, false }, collectibles.Select(c => c["IsCorrect"].AsBoolean));
        // Only the third, untapped collectible timed out.
        Assert.Equal(new[] { false, false, true }, collectibles.Select(c => c["TimedOut"].AsBoolean));
        var summary = SomTaskTests.Events(scene.DataFolder, "Battery").Single()["Data"];
        // One each of hit, false alarm and miss, no correct rejection, and the one correct move.
        Assert.Equal((1, 1, 1, 0, 1), (summary["Hits"].AsInteger, summary["FalseAlarms"].AsInteger, summary["Misses"].AsInteger,
            summary["CorrectRejections"].AsInteger, summary["TotalCorrectNavs"].AsInteger));
        // One correct collectible out of three gives 1/3.
        Assert.Equal(1.0 / 3, summary["TotalAccuracy"].AsNumber, 6);
        Assert.Equal(collectibles[0]["ReactionTimeMS"].AsNumber, summary["HitAverageReactionTime"].AsNumber, 2);   // the hit's time alone
        JsonObject user = JsonValue.Parse(File.ReadAllText(Path.Combine(scene.DataFolder, "Users", TaskScene.User + ".json"))).AsJsonObject;
        // One correct move with NumHitsToProgress at 1 left the saved difficulty at 2.
        Assert.Equal(2, user["GoNoGoNumDirs"]["Difficulty"].AsInteger);

        // The same battery again, on generated trial data without scripted moves: the moves
        // staircase starts where the first run left it, so each cue asks for two moves.
        var again = new TaskScene(new Stimuli.BatteryInfo("Test", Stage(1, "generated.json"), TaskScene.EndStage()), null, user, dataFolder =>
        {
            // Five generated trials, each a red go collectible; the run needs no taps to finish.
            File.WriteAllText(Path.Combine(dataFolder, "generated.json"), "{\"CorrectProperties\": {\"InnerColor\": \"Red\"}, \"GenerateTrialData\": " +
                "{\"Blocks\": [{\"TrialCount\": 5, \"Timing\": {\"TrialDuration\": 3, \"AppearTime\": 0.5, \"VisibleDuration\": 1, \"ResponseDuration\": 1}, " +
                "\"Trials\": [{\"IsCorrect\": true, \"Weight\": 1, \"Properties\": {\"InnerColor\": \"Red\"}}]}]}}");
        });
        WaitFor("navCueText");
        // Two words in the cue mean two moves asked, matching the saved difficulty of 2.
        Assert.Equal(2, Host.InputScript.Find(Response + "navCueText").GetComponent<TMPro.TMP_Text>().text.Split(' ').Length);
        Assert.True(again.RunUntilFinished(20));
    }

    [Fact]
    public void T29_GoNoGoSimpleRT_PracticeMedianReactionTimeGoesToTheScript()
    {
        var task = TaskScene.StageInfo<GoNoGoTaskStageInfo>(s =>
        {
            s.DatasetId = "simplert";
            s.TaskParameters = new SimpleRTTaskParameters();
            s.TaskParameters.InitializeProperties();
            ((Algorithm.ItemSelector.InOrderItemSelector)s.ItemSelector).UniqueItemsCount = 1;
            s.TerminationRulesGeneral.MaxTrialCount = 2;
            s.EnablePractice = true;
            s.PracticeMedianResponseTimeOutputKey = "MedianRT";
        });
        // The script declares MedianRT as an external double and runs the Fast battery only when
        // it lies strictly between 200 and 400.
        var report = ShellTests.When("Fast", "extern(\"MedianRT\", \"double\");\nfunction ShouldRun() { return MedianRT > 200 && MedianRT < 400; }");
        var fast = new BatteryInfo("Fast", TaskScene.StageInfo<ConfigurationStageInfo>(s => s.StageLabel = "Fast"));
        var scene = new TaskScene(new BatteryInfo("Test", task, report, TaskScene.EndStage()), new[] { fast });

        WaitFor("goButton");
        EngineLoop.RunFor(0.2f);
        Input.TapKey(KeyCode.Space);                           // about 200 ms
        EngineLoop.RunFor(0.5f);
        WaitFor("goButton");
        EngineLoop.RunFor(0.4f);
        // The median of about 200 and about 400 is about 300, inside the script's window.
        TaskScene.Click(Response + "goButton/button");         // about 400 ms: median about 300
        Assert.True(scene.RunUntilFinished(20) && !scene.Finished[0].IsAborting);
        // Fast being begun shows that the practice median reached the script.
        Assert.Contains(scene.Begun, stage => stage.DisplayName == "Fast");
        Assert.Equal("BasicRT", SomTaskTests.Events(scene.DataFolder, "Battery")[0]["Name"].AsString);
    }
}
