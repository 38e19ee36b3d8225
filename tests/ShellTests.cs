/*
 * Starts the program from its first scene on a temporary data folder, or runs batteries through
 * TaskScene, then drives it as a user would by typing into fields and clicking elements found by
 * path. Each step waits in simulated time until the screen text shows an expected element.
 * StartProgram writes the given files and loads the first scene. BatteryFile, Instructions and
 * When build the batteries and stages the tests share, and BatteryLog gathers the logged battery
 * events. Each test then checks the screen, the log entries, the files in the data folder or the
 * list of begun stages.
 */
using System;
using System.IO;
using System.Linq;
using LightJson;
using Stimuli;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// The program's start and its battery screens, run from the first scene as a user would.
/// </summary>
public class ShellTests
{
    /// <summary>
    /// The screen is a text dump of element paths with their state, such as "[button]", "[input
    /// \"1\"]" or quoted label text, so checks match substrings of it.
    /// </summary>
    static string Screen => Host.InputScript.Screen();

    /// <summary>
    /// Runs the engine loop until the screen contains the text or the time runs out, and returns
    /// whether the text appeared; most waits use the default of 5 seconds.
    /// </summary>
    static bool Shows(string text, float seconds = 5) => EngineLoop.RunUntil(() => Screen.Contains(text), seconds);

    static void Click(string path) => TaskScene.Click(path);

    /// <summary>
    /// Finds the field by its path and types into it; tests also type an empty string to see how a
    /// field handles having no value.
    /// </summary>
    static void Type(string path, string text) => UnityEngine.EventSystems.UiInput.Type(Host.InputScript.Find(path), text);

    /// <summary>Starts the program on a data folder holding the given files, with no autolaunch.</summary>
    internal static string StartProgram(params (string file, string content)[] files)
    {
        // A new GUID-named folder per call, so every start sees only the files passed in; S2 and
        // S4 call this several times within one test.
        string data = Path.Combine(Path.GetTempPath(), "shell-" + Guid.NewGuid().ToString("N"));
        foreach (var (file, content) in files)
        {
            // File names may hold subfolders, such as Batteries/ or Users/, which must exist
            // before the write.
            Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(data, file)));
            File.WriteAllText(Path.Combine(data, file), content);
        }
        // The files are already in the folder when the program is started on it, so the first
        // scene can find batteries, users and configuration.
        TaskScene.FreshProgram(data);
        SceneManager.LoadScene(Host.SceneRegistry.FirstScene);
        // Half a second lets the first scene come up; S1 reads the screen right after this
        // returns, with no further wait.
        EngineLoop.RunFor(0.5f);
        return data;
    }

    /// <summary>
    /// Returns the JSON text of a battery with these stages, ready to be written as
    /// Batteries/&lt;name&gt;.json.
    /// </summary>
    static string BatteryFile(string name, params BatteryStageInfo[] stages) => TaskScene.Serialize(new BatteryInfo(name, stages)).ToString();

    /// <summary>
    /// The header also becomes the on-screen title the tests wait for, and the body is the header
    /// plus " text"; the optional action runs last, so it can set further fields such as the skip
    /// options in S9.
    /// </summary>
    static InstructionsStageInfo Instructions(string header, Action<InstructionsStageInfo> set = null) =>
        TaskScene.StageInfo<InstructionsStageInfo>(s => { s.HeaderText = header; s.InstructionsText = header + " text"; set?.Invoke(s); });

    /// <summary>
    /// A conditional stage that runs the named battery when the script's ShouldRun returns true;
    /// with loop set, the battery runs again while ShouldRun stays true (S19).
    /// </summary>
    internal static ConditionalSubBatteryStageInfo When(string battery, string script, bool loop = false) =>
        TaskScene.StageInfo<ConditionalSubBatteryStageInfo>(s => { s.BatteryName = battery; s.Script = script; s.LoopBattery = loop; });

    /// <summary>
    /// Reads every Battery log file in name order and flattens their Events arrays into one array,
    /// so a test can pick an entry by its Name whichever file it was written to.
    /// </summary>
    static JsonObject[] BatteryLog(TaskScene scene) => scene.LogFiles("Battery").OrderBy(f => f)
        .SelectMany(f => JsonValue.Parse(File.ReadAllText(f))["Events"].AsJsonArray).Select(e => e.AsJsonObject).ToArray();

    [Fact]
    public void S1_Start_ShowsTheSettingsWindowFirstThenTheTitleScreenForTheUserWhoLogsIn()
    {
        // Even with a battery present, the settings window with its log-in button comes first;
        // logging in replaces it with the title screen.
        StartProgram(("Batteries/Demo.json", BatteryFile("Demo", Instructions("Hello"))));
        Assert.Contains("SettingsInnerPanel/logInButton [button]", Screen);

        Type("userNameField", "alice");
        Click("logInButton");
        Assert.True(Shows("TitleScreenUI/userName \"User:\nalice\""));
        Assert.Contains("TitleScreenUI/batteryDropdown [dropdown 0 of Demo]", Screen);
        Assert.DoesNotContain("SettingsInnerPanel", Screen);
    }

    [Fact]
    public void S2_Autolaunch_LogsTheUserInAndRunsTheBatteryAndABadFileLeavesTheFirstWindow()
    {
        // With no sub-batteries given, the run logs TaskScene.User in and starts Demo without any
        // click; the user's file is created under Users.
        var scene = new TaskScene(new BatteryInfo("Demo", Instructions("Hello")), null);
        Assert.True(Shows("InstructionsPanelUI/titleText \"Hello\""));
        Assert.True(File.Exists(Path.Combine(scene.DataFolder, "Users", TaskScene.User + ".json")));
        Click("continueButton");
        Assert.True(scene.RunUntilFinished(2));

        // Each bad autolaunch file, one without a battery name and one naming a battery that does
        // not exist, logs its message, starts no battery and leaves the settings window up.
        foreach (var (autolaunch, error) in new[]
        {
            ("{\"userName\": \"bob\"}", "Autolaunch configuration missing 'batteryName' key."),
            ("{\"batteryName\": \"Nowhere\"}", "Battery 'Nowhere' specified in autolaunch configuration does not exist."),
        })
        {
            StartProgram(("Batteries/Demo.json", BatteryFile("Demo", Instructions("Hello"))), ("Batteries/autolaunch.json", autolaunch));
            EngineLoop.RunFor(1);
            Assert.Contains(Debug.Logged, l => l.message == error);
            Assert.False(BatteryManager.IsRunningBattery);
            Assert.Contains("SettingsInnerPanel/logInButton", Screen);
        }
    }

    [Fact]
    public void S3_RunBattery_RunsStagesInOrderWithConfigurationScriptProgressAndSubBatteryThenReturns()
    {
        // Progress is traced through the stages: the configuration names the key "Progress", the
        // script declares it as a global starting at 0, the increment adds 2, and the condition
        // runs Done only when Progress == 2; reaching "Progress is two" shows 0 + 2 = 2.
        var progress = TaskScene.StageInfo<ConfigurationStageInfo>(s => ((ProgressConfigurationOptions)s.BatteryStageConfiguration).CurProgressKey = "Progress");
        var script = TaskScene.StageInfo<ScriptStageInfo>(s => s.Script = "global(\"Progress\", \"double\", 0);\nfunction Run() { }");
        var increment = TaskScene.StageInfo<IncrementProgressStageInfo>(s => s.IncrementBy = 2);
        var sub = TaskScene.StageInfo<SubBatteryStageInfo>(s => s.BatteryName = "Child");
        var check = When("Done", "extern(\"Progress\", \"double\");\nfunction ShouldRun() { return Progress == 2; }");
        var scene = new TaskScene(new BatteryInfo("Main", progress, TaskScene.StageInfo<ConfigureSkinStageInfo>(), script, increment, sub, check, Instructions("Last")),
            new[] { new BatteryInfo("Child", Instructions("Child")), new BatteryInfo("Done", Instructions("Progress is two")) });

        Assert.True(Shows("InstructionsPanelUI/titleText \"Child\""));
        Click("continueButton");
        Assert.True(Shows("InstructionsPanelUI/titleText \"Progress is two\""));
        Click("continueButton");
        Assert.True(Shows("InstructionsPanelUI/titleText \"Last\""));
        Click("continueButton");
        Assert.True(scene.RunUntilFinished(5));
        // Begun holds the stages of the sub-batteries too, in run order: Child follows Sub Battery
        // and "Progress is two" follows Conditional Sub-Battery.
        Assert.Equal(new[] { "Configuration Options", "Configure Skin", "Script", "Increment Progress", "Sub Battery", "Child", "Conditional Sub-Battery", "Progress is two", "Last" },
            scene.Begun.Select(s => s.DisplayName));
        Assert.True(Shows("SettingsInnerPanel/logInButton"));
        Assert.Equal(1, SettingsMenu.BatteryNumber);
    }

    [Fact]
    public void S4_TitleScreen_ListsTheVisibleBatteriesStartsThePickedOneAndOpensTheAdminWindows()
    {
        // carol has no user file while Users/admin.json grants admin access, so her list leaves
        // out the hidden battery and shows no settings button.
        StartProgram(("Batteries/First.json", BatteryFile("First", Instructions("First stage"))),
            ("Batteries/Second.json", BatteryFile("Second", Instructions("Second stage"))),
            ("Batteries/Hidden.json", BatteryFile("Hidden", Instructions("Hidden stage"))),
            ("System/Configuration.json", "{\"HiddenBatteries\": [\"Hidden\"]}"),
            ("Users/admin.json", "{\"AdminAccess\": true}"));
        Type("userNameField", "carol");
        Click("logInButton");
        Assert.True(Shows("[dropdown 0 of First | Second]"));
        Assert.DoesNotContain("settingsButton", Screen);

        // The choose command picks a dropdown entry by its label.
        Host.InputScript.Execute("choose", "batteryDropdown Second", Console.Out);
        Click("startBatteryButton");
        Assert.True(Shows("InstructionsPanelUI/titleText \"Second stage\""));
        Click("continueButton");
        Assert.True(Shows("TitleScreenUI/startBatteryButton"));

        Click("quitButton");
        Assert.True(Shows("modalDialog/Title \"Quit?\""));
        Click("modalDialog/No");
        Assert.DoesNotContain("modalDialog/Title", Screen);

        // A second start on a new folder, kept in data so the saved battery files can be counted;
        // this admin also has TotalAccess and sees Hidden and <<New Battery>>.
        string data = StartProgram(("Batteries/First.json", BatteryFile("First", Instructions("First stage"))),
            ("Batteries/Hidden.json", BatteryFile("Hidden", Instructions("Hidden stage"))),
            ("System/Configuration.json", "{\"HiddenBatteries\": [\"Hidden\"]}"),
            ("Users/admin.json", "{\"AdminAccess\": true, \"TotalAccess\": true}"));
        Type("userNameField", "admin");
        Click("logInButton");
        Assert.True(Shows("[dropdown 0 of First | Hidden | <<New Battery>>]"));

        // Modify on <<New Battery>>: two stages added, a field set, one removed, the other
        // test-run; a blank name saves nothing, a named battery is saved and runs from the title.
        Host.InputScript.Execute("choose", "batteryDropdown <<New Battery>>", Console.Out);
        Click("modifyBatteryButton");
        Assert.True(Shows("BatteryCustomizationUI/addStageButton"));
        // Added stages appear as "number. type: name", and the last one added is selected (index 1
        // of 2).
        foreach (string type in new[] { "New Muri Hub Task", "Break" })
        {
            Host.InputScript.Execute("choose", "stageTypeDropdown " + type, Console.Out);
            Click("addStageButton");
        }
        Assert.True(Shows("[dropdown 1 of 1. New Muri Hub Task: New Muri Hub Task | 2. Break: Break]"));
        // "1" is taken; the empty text and -5 are rejected, so the field still reads "1".
        Type("stageArea/BreakDuration/Input", "1");
        Type("stageArea/BreakDuration/Input", "");   // no number: dropped
        Type("stageArea/BreakDuration/Input", "-5"); // below its minimum of 0: dropped
        Assert.Contains("stageArea/BreakDuration/Input [input \"1\"]", Screen);
        // Index 0 selects New Muri Hub Task, which is removed below, leaving Break alone at index
        // 0.
        UnityEngine.EventSystems.UiInput.Choose(Host.InputScript.Find("stageDropdown"), 0);
        Type("stageArea/ITIDuration/Input", "0.5");
        Type("stageArea/ITIDuration/Input", "0,5");  // a comma is no decimal point: dropped
        Assert.Contains("stageArea/ITIDuration/Input [input \"0.5\"]", Screen);
        Click("removeStageButton");
        Assert.True(Shows("[dropdown 0 of 1. Break: Break]"));
        Click("testStageButton");
        Assert.True(Shows("BreakPanelUI/continueButton [button]", 2));
        Click("BreakPanelUI/continueButton");
        Assert.True(Shows("BatteryCustomizationUI/saveButton"));
        // The first save has a blank name and writes nothing; after the name is typed, the second
        // save writes Made.json beside the two files from the start.
        Click("BatteryCustomizationUI/saveButton");
        Type("batteryArea/Name/Input", "Made");
        Click("BatteryCustomizationUI/saveButton");
        Assert.True(Shows("modalDialog/Title \"Battery Saved\""));
        Assert.Equal(new[] { "First.json", "Hidden.json", "Made.json" }, Directory.GetFiles(Path.Combine(data, "Batteries")).Select(Path.GetFileName).Order());
        Click("modalDialog/OK");
        Click("BatteryCustomizationUI/backButton");
        Assert.True(Shows("[dropdown 0 of First | Hidden | Made | <<New Battery>>]"));
        Host.InputScript.Execute("choose", "batteryDropdown Made", Console.Out);
        Click("startBatteryButton");
        Assert.True(Shows("BreakPanelUI/continueButton [button]", 3));
        Click("BreakPanelUI/continueButton");
        Assert.True(Shows("TitleScreenUI/settingsButton"));
        Click("settingsButton");
        Assert.True(Shows("SettingsInnerPanel/userNameField [input \"admin\"]"));
    }

    [Fact]
    public void S9_Instructions_ContinueSkipAndAutomationAdvanceAndLockdownShowsTheEnd()
    {
        // The skip button stores its press under the key "Skipped", which the following condition
        // reads, so the Automatic battery runs only because Skip was pressed.
        var skippable = Instructions("Skippable", s => { s.SkipCheckType.ShowSkipButton = true; s.SkipCheckType.SkipPressedKey = "Skipped"; });
        var scene = new TaskScene(new BatteryInfo("Main", Instructions("First"), skippable,
            When("Automatic", "extern(\"Skipped\", \"bool\");\nfunction ShouldRun() { return Skipped; }")),
            new[] { new BatteryInfo("Automatic", Instructions("Automatic")) });
        Assert.True(Shows("InstructionsPanelUI/titleText \"First\""));
        Assert.DoesNotContain("skipTaskButton", Screen);
        Click("continueButton");
        Assert.True(Shows("InstructionsPanelUI/titleText \"Skippable\""));
        Assert.Contains("InstructionsPanelUI/skipTaskButton [button]", Screen);
        // Automation is turned on before the skip, so the Automatic page is continued with no
        // click within the 2 seconds allowed below.
        BGC.Users.PlayerData.SetJsonValue("EnableAutomation", true);
        Click("skipTaskButton");
        Assert.True(Shows("InstructionsPanelUI/titleText \"Automatic\""));
        Assert.True(scene.RunUntilFinished(2), "automation presses Continue after a second");

        // The lockdown page replaces the battery: its Continue reads Quit, it has no skip button,
        // and pressing it requests the program to quit.
        UnityEngine.Object.FindObjectOfType<MenuManager>().InitiateLockdown("Session Completed", true);
        Assert.True(Shows("InstructionsPanelUI/titleText \"Session Completed\""));
        Assert.Contains("InstructionsPanelUI/continueButton/Text \"Quit\"", Screen);
        Assert.DoesNotContain("skipTaskButton", Screen);
        Click("continueButton");
        Assert.True(EngineLoop.RunUntil(() => EngineLoop.QuitRequested, 5));
    }

    [Fact]
    public void S9_Break_EndsByItselfByContinueOrBySkipAndAnErrorBreakLetsTheBatteryGoOn()
    {
        // Each break shows its length as its text; auto lets it end by itself and skip adds a skip
        // button.
        BreakStageInfo Break(int seconds, bool auto, bool skip) => TaskScene.StageInfo<BreakStageInfo>(s =>
            { s.BreakText = seconds + " s"; s.BreakDuration = seconds; s.AutomaticallyEndBreak = auto; s.AllowSkipBreak = skip; });
        // The run goes through a 2 s break that ends by itself, a 3 s break that ends by Continue
        // once its time is up, a 60 s break ended by Skip, and then a sub-battery naming a missing
        // battery, which appears as an error break that Skip also passes.
        var scene = new TaskScene(new BatteryInfo("Main", Break(2, true, false), Break(3, false, false), Break(60, true, true),
            TaskScene.StageInfo<SubBatteryStageInfo>(s => s.BatteryName = "Nowhere"), TaskScene.EndStage()), null);
        // Wait times follow the breaks: the 2 s break must end within 3 s, and the 3 s break shows
        // Continue within 4 s and not before.
        Assert.True(Shows("BreakPanelUI/timerText \"0:02\""));
        Assert.True(Shows("BreakPanelUI/breakText \"3 s\"", 3));
        Assert.DoesNotContain("BreakPanelUI/continueButton", Screen);
        Assert.True(Shows("BreakPanelUI/continueButton [button]", 4));
        Click("BreakPanelUI/continueButton");
        Assert.True(Shows("BreakPanelUI/breakText \"60 s\""));
        Click("BreakPanelUI/skipButton");
        Assert.True(Shows("BreakPanelUI/breakText \"Missing SubBattery: Sub Battery: Nowhere\""));
        Click("BreakPanelUI/skipButton");
        Assert.True(scene.RunUntilFinished(2));
        Assert.False(scene.Finished.Single().IsAborting);
    }

    [Fact]
    public void S10_Input_TypedValuesReachTheRuntimeContextAndTheBatteryLog()
    {
        // The test reaches Age through the Horizontal2 row and Values through the Horizontal3 row.
        var input = TaskScene.StageInfo<InputStageInfo>(s =>
        {
            s.HeaderText = "About you";
            s.Elements.Add(new InputStageElement("Age", "Age", typeof(int)));
            s.Elements.Add(new InputStageElement("Values", "Values", typeof(System.Collections.Generic.List<double>)));
        });
        // 34 > 30, so the Adult battery runs after the input stage.
        var scene = new TaskScene(new BatteryInfo("Main", input,
            When("Adult", "extern(\"Age\", \"int\");\nfunction ShouldRun() { return Age > 30; }")),
            new[] { new BatteryInfo("Adult", Instructions("Over thirty")) });
        Assert.True(Shows("InputPanelUI/titleText \"About you\""));
        Type("Horizontal2/Input", "34");
        Type("Horizontal3/Input", "1.5,2");
        Type("Horizontal3/Input", "");   // an emptied list does not parse: the last list is kept
        Assert.DoesNotContain(Debug.Logged, l => l.type == LogType.Exception);
        Click("continueButton");
        Assert.True(Shows("InstructionsPanelUI/titleText \"Over thirty\""));
        // The log keeps the values as their typed text, "34" and "1.5,2", not as numbers.
        var entry = BatteryLog(scene).Single(e => e["Name"].AsString == "Input");
        Assert.Equal("34", entry["Data"]["Input"]["Age"].AsString);
        Assert.Equal("1.5,2", entry["Data"]["Input"]["Values"].AsString);
    }

    [Fact]
    public void S11_Survey_TheResponseGoesToTheScriptOutputsAndTheBatteryLog()
    {
        var survey = TaskScene.StageInfo<SurveyStageInfo>(s => { s.HeaderText = "Your view"; s.QuestionText = "How hard?"; s.ResponseKey = "Difficulty"; });
        var scene = new TaskScene(new BatteryInfo("Main", survey,
            When("Hard", "extern(\"Difficulty\", \"int\");\nfunction ShouldRun() { return Difficulty >= 7; }")),
            new[] { new BatteryInfo("Hard", Instructions("It was hard")) });
        Assert.True(Shows("SurveyPanelUI/questionText \"How hard?\""));
        // After 8, 3, 8 only one toggle is on; 8 >= 7 makes the condition true, and the logged
        // response is 8.
        Click("toggles8");
        Click("toggles3");
        Click("toggles8");   // the toggles are in one group: 8 is on again, alone
        Assert.Single(System.Text.RegularExpressions.Regex.Matches(Screen, "toggle on"));
        Click("continueButton");
        Assert.True(Shows("InstructionsPanelUI/titleText \"It was hard\""));
        Assert.Equal(8, BatteryLog(scene).Single(e => e["Name"].AsString == "Survey")["Data"]["Response"].AsInteger);
    }

    [Fact]
    public void S12_AudioCheck_RecordsAClipOfTheSetLengthAndPlaysItBack()
    {
        // RecordTime 3 gives a clip of 3 s: the button shows Recording, then Playback after about
        // 3 s, and a second press plays the clip.
        var scene = new TaskScene(new BatteryInfo("Main", TaskScene.StageInfo<TestAudioStageInfo>(s => s.RecordTime = 3)), null);
        Assert.True(Shows("recordButton"));
        Click("recordButton");
        Assert.True(Shows("\"Recording\""));
        Assert.True(Shows("\"Playback\"", 4));
        Click("recordButton");
        var source = UnityEngine.Object.FindObjectOfType<AudioSource>();
        Assert.True(source.isPlaying);
        Assert.Equal(3, source.clip.length, 2);
        Click("continueButton");
        Assert.True(scene.RunUntilFinished(3));
    }

    [Fact]
    public void S19_BatteryScripts_KeepTheirVariablesAndALoopingConditionRerunsItsBattery()
    {
        // Both scripts declare the global Runs starting at 0; each pass of Loop adds 1 (0 to 1, 1
        // to 2, 2 to 3), and at 3 ShouldRun turns false, so Script begins three times before
        // "After the loop".
        var count = TaskScene.StageInfo<ScriptStageInfo>(s => s.Script = "global(\"Runs\", \"int\", 0);\nfunction Run() { Runs = Runs + 1; }");
        var scene = new TaskScene(new BatteryInfo("Main",
            When("Loop", "global(\"Runs\", \"int\", 0);\nfunction ShouldRun() { return Runs < 3; }", loop: true), Instructions("After the loop")),
            new[] { new BatteryInfo("Loop", count) });
        Assert.True(Shows("InstructionsPanelUI/titleText \"After the loop\""));
        Assert.Equal(3, scene.Begun.Count(s => s.DisplayName == "Script"));
    }
}
