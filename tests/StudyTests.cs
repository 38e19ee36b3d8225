/*
 * Runs the study side end to end against an in-process StudyServer: the constructor copies the
 * Study example's server folder to a temp folder, starts the server over it and rewrites the
 * batteries' fixed address to the server's own Url. Each test then starts the program on a fresh
 * data folder, drives it with Click and Type, waits with Shows, and reads back what was written:
 * participant files, migrated protocols and cached media. The data field is shared state, so
 * StartProgram, or the direct setup in the last test, must run before StartParticipant,
 * CachedMedia or any file check. xUnit builds a new instance for each test, so every test gets its
 * own server folder and server.
 */
using System;
using System.IO;
using System.Linq;
using LightJson;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// The study side, run from the first scene against the study server stand-in, started in-process
/// on a free port over a copy of the Study example's server folder; the data folder's
/// System/Configuration.json points the app at it.
/// </summary>
public sealed class StudyTests : IDisposable
{
    /// <summary>
    /// The Guid, in format "N" (32 hex digits), makes the folder unique per instance, so tests
    /// never share or overwrite each other's server files.
    /// </summary>
    readonly string serverFolder = Path.Combine(Path.GetTempPath(), "study-server-" + Guid.NewGuid().ToString("N"));
    /// <summary>
    /// Built only after the copy so it serves a complete folder; its Url is used both in the
    /// battery rewrite and in the app's Configuration.json.
    /// </summary>
    readonly StudyServer.StudyServer server;
    /// <summary>
    /// Null until StartProgram or the last test sets it; StartParticipant, CachedMedia and the file
    /// assertions all read it.
    /// </summary>
    string data;

    public StudyTests()
    {
        // Every file below this folder is copied, subfolders included, because the server and the
        // tests address them by relative paths such as batteries/DEMO and stimuli.
        string example = Path.Combine(Host.Program.RepoRoot(), "host", "examples", "Study", "Server");
        foreach (string file in Directory.GetFiles(example, "*", SearchOption.AllDirectories))
        {
            // GetRelativePath keeps each file's place in the tree, for example
            // batteries/DEMO/DemoSession2.json lands at the same relative path under serverFolder.
            string target = Path.Combine(serverFolder, Path.GetRelativePath(example, file));
            // File.Copy does not create folders, so each target's folder is made first;
            // CreateDirectory does nothing when it already exists.
            Directory.CreateDirectory(Path.GetDirectoryName(target));
            File.Copy(file, target);
        }
        // The server is started before the batteries are edited because its Url, with the free
        // port it took, is only known once it runs.
        server = new StudyServer.StudyServer(serverFolder);
        foreach (string battery in Directory.GetFiles(Path.Combine(serverFolder, "batteries"), "*.json", SearchOption.AllDirectories))
        {
            // A plain text replace of the example's fixed address; a battery that never names it
            // is written back unchanged.
            File.WriteAllText(battery, File.ReadAllText(battery).Replace("http://127.0.0.1:5180", server.Url));
        }
    }

    /// <summary>
    /// xUnit calls this after each test, so each server lives for exactly one test.
    /// </summary>
    public void Dispose() => server.Dispose();

    /// <summary>The simulated seconds a wait for downloads may take: the user menu waits for them in steps of real time.</summary>
    const float Downloads = 3600;

    /// <summary>
    /// A property, so every read takes a new text dump of the current screen rather than a cached
    /// one.
    /// </summary>
    static string Screen => Host.InputScript.Screen();

    /// <summary>
    /// Returns whether the text appeared within the given simulated seconds (5 by default);
    /// Contains is a substring test, so a bare title like "Download Required" matches anywhere on
    /// screen.
    /// </summary>
    static bool Shows(string text, float seconds = 5) => EngineLoop.RunUntil(() => Screen.Contains(text), seconds);

    static void Click(string path) => TaskScene.Click(path);

    /// <summary>
    /// Finds the object by its screen path first, then types the text into it.
    /// </summary>
    static void Type(string path, string text) => UnityEngine.EventSystems.UiInput.Type(Host.InputScript.Find(path), text);

    /// <summary>Starts the program on a fresh data folder pointing at the server, holding the given files.</summary>
    void StartProgram(params (string file, string content)[] files) =>
        data = ShellTests.StartProgram(files.Append(("System/Configuration.json", $"{{\"StudyServerURL\": \"{server.Url}\"}}")).ToArray());

    /// <summary>Creates a participant from a code in the settings window's user list.</summary>
    static void EnterCode(string code)
    {
        Click("createNewUserButton");
        // Waits for the code dialog before clicking in it, since Click itself does not wait.
        Assert.True(Shows("modalDialog/Enter Code"));
        Click("modalDialog/Enter Code");
        // The code field takes one code or several separated by commas, as the several-codes test
        // uses.
        Type("modalDialog/Input", code);
        Click("modalDialog/OK");
    }

    /// <summary>Answers the password prompt.</summary>
    static void Password(string password)
    {
        // Does not wait for the prompt; every caller first asserts with Shows that the Start
        // Session dialog is up.
        Type("modalDialog/Input", password);
        Click("modalDialog/OK");
    }

    /// <summary>The protocol's media as the download cache holds it.</summary>
    string CachedMedia() => File.ReadAllText(Directory.GetFiles(Path.Combine(data, "Cache", "DEMO"), "shapes-trials_*.json").Single(f => !f.EndsWith(".meta.json")));

    [Fact]
    public void S17_ResumableDownload_TheProtocolsMediaBrokenOffHalfWayIsResumedWithProgressReported()
    {
        StartProgram();
        EnterCode("DEMO1");
        // The long Downloads limit lets the download check finish, however many real-time steps
        // the user menu takes.
        Assert.True(Shows("modalDialog/Title \"Download Required\"", Downloads));
        Assert.Contains("download 2.62 KB of data", Screen);
        // Set before the Yes click so the first media GET is broken off after 1000 bytes; the
        // later assertions expect a request resuming from that byte.
        server.CutNextGetAfter = 1000;
        Click("modalDialog/Yes");
        // The progress text may show only briefly, so this flag latches its first sighting.
        bool progress = false;
        // Because && short-circuits, the Begin Session check only counts once progress was seen:
        // tick 1 shows Downloading and sets the flag, a later tick shows Begin Session? and ends
        // the wait; a download that never shows progress runs until the limit and fails.
        Assert.True(EngineLoop.RunUntil(() => (progress |= Screen.Contains("Downloading: shapes-trials.json")) && Screen.Contains("Begin Session?"), Downloads));
        // "bytes=1000-" is an open-ended HTTP range starting at offset 1000, where the first GET
        // was cut.
        Assert.Contains("GET /stimuli/shapes-trials.json bytes=1000-", server.Requests);
        // Comparing the whole file proves the resumed bytes were joined to the first 1000 in the
        // right order.
        Assert.Equal(File.ReadAllText(Path.Combine(serverFolder, "stimuli", "shapes-trials.json")), CachedMedia());
        Assert.True(progress);
    }

    [Fact]
    public void Rule_SeveralCodesAtOnceCreateOneParticipantEachWithTheStudysStimuli()
    {
        StartProgram();
        // Two codes in one entry; both users come from the same study and share one download.
        EnterCode("DEMO1, PAR1");
        Assert.True(Shows("Download Required", Downloads));
        Click("modalDialog/Yes");
        Assert.True(Shows("Created 2 of 2 users", Downloads));
        Assert.Equal(File.ReadAllText(Path.Combine(serverFolder, "stimuli", "shapes-trials.json")), CachedMedia());
    }

    [Fact]
    public void Rule_ADownloadThatFailsEveryRoundIsOfferedAgainThenReportedAndNothingRuns()
    {
        // This battery was already rewritten to the server's Url by the constructor, so that Url
        // is what gets replaced.
        string battery = Path.Combine(serverFolder, "batteries", "DEMO", "DemoSession2.json");
        // Port 1 on loopback has no listener here, so every request for this battery's media
        // fails.
        File.WriteAllText(battery, File.ReadAllText(battery).Replace(server.Url, "http://127.0.0.1:1"));
        StartProgram();
        EnterCode("DEMO1");
        Assert.True(Shows("modalDialog/Body \"The download was interrupted. Would you like to retry?\"", Downloads));
        Click("modalDialog/Yes");
        // Lets the first retry prompt close so the next Shows cannot match the dialog still on
        // screen.
        EngineLoop.RunFor(1);
        Assert.True(Shows("modalDialog/Body \"The download was interrupted. Would you like to retry?\"", Downloads));
        Click("modalDialog/No");
        Assert.True(Shows("modalDialog/Body \"Downloading \"shapes-trials.json\" failed. Check the connection and try again.\"", Downloads));
        // Two rounds of 4 no-progress attempts each give the 8 retry messages: the retried round
        // and the first one.
        Assert.Equal(8, Debug.Logged.Count(l => l.message.StartsWith("Failed to retrieve remote headers for http://127.0.0.1:1/stimuli/shapes-trials.json. Retrying")));
        // One give-up message per round, 2 in all.
        Assert.Equal(2, Debug.Logged.Count(l => l.message.Contains("after 4 consecutive no-progress attempts")));
        Assert.False(BatteryManager.IsRunningBattery);
    }

    [Fact]
    public void S6_TrackHub_ShowsTheTracksRunsThePickedOneAfterItsPasswordAndEndsWhenAllAreCompleted()
    {
        StartProgram();
        EnterCode("PAR1");   // tracks Reading (a password first) and Listening, a session each

        Assert.True(Shows("modalDialog/Title \"Begin Session?\"", Downloads));
        Click("modalDialog/OK");
        Assert.True(Shows("tracksPresentation/Listening/Status \"Available\""));
        // Reading's single session is not yet done, hence 0/1.
        Assert.Contains("tracksPresentation/Reading/Sessions \"0/1\"", Screen);
        Assert.Contains("TrackHubSceneController/headerText \"Select a Track — PAR1\"", Screen);

        Click("tracksPresentation/Reading");
        Assert.True(Shows("modalDialog/Title \"Start Session\""));
        Password("read");
        Assert.True(Shows("InstructionsPanelUI/titleText \"Read\""));
        Click("continueButton");
        Assert.True(Shows("InstructionsPanelUI/titleText \"Session Completed\""));
        Click("continueButton");
        Assert.True(Shows("tracksPresentation/Reading/Status \"Completed\""));
        Assert.Contains("tracksPresentation/Reading/Sessions \"1/1\"", Screen);
        // A completed track no longer offers its Edit control.
        Assert.DoesNotContain("Reading/Edit", Screen);

        Click("tracksPresentation/Listening/Edit");
        Click("editPanel/editSessionButton");
        Type("modalDialog/Input", "5");
        Click("modalDialog/OK");
        // Listening has one session and the dialog bounds the entry to 0 through 0, so 5 is
        // refused.
        Assert.True(Shows("modalDialog/Body \"Please enter a number between 0 and 0.\""));
        Click("modalDialog/Cancel");
        Click("tracksPresentation/Listening/Edit");
        Click("editPanel/editElementButton");
        Assert.True(Shows("modalDialog/Title \"Edit Session Element\""));
        // The element dropdown starts at the first of its two elements, Listen and End.
        Assert.Contains("[dropdown 0 of Listen | End]", Screen);
        Click("modalDialog/Cancel");
        Click("tracksPresentation/Listening/Edit");
        Click("editPanel/dryRunButton");
        Assert.True(Shows("InstructionsPanelUI/titleText \"Dry Run\""));
        // The dry run runs without session 1 and says so.
        Assert.Contains("\"Session 1 is skipped.\"", Screen);
        Click("continueButton");
        Assert.True(Shows("InstructionsPanelUI/titleText \"Session Completed\""));
        Click("continueButton");
        // This message only comes once both tracks are done, after Listening's dry run finished
        // it.
        Assert.True(Shows("modalDialog/Body \"You have completed all tracks in this study.\""));
        Assert.Contains("tracksPresentation/Listening/Status \"Completed\"", Screen);
        // The tracks' progress is saved in the participant's file.
        JsonObject progress = JsonValue.Parse(File.ReadAllText(Path.Combine(data, "Users", "PAR1.json")))["ProtocolProgress"].AsJsonObject;
        // Both tracks are recorded as finished, whichever way each was completed.
        Assert.All(new[] { "Reading", "Listening" }, track => Assert.True(progress[track]["Finished"].AsBoolean));
        Assert.Equal(1, progress["Reading"]["SequenceTimes"].AsJsonArray.Count);
    }

    /// <summary>The StudyOld example's data files: participant OLD1 with a protocol file in an old shape (no
    /// version, sessions listed per protocol, the first session's password in its Env) of every element kind.</summary>
    static readonly (string, string)[] OldStudy = Directory.GetFiles(Path.Combine(Host.Program.RepoRoot(), "host", "examples", "StudyOld"), "*.json", SearchOption.AllDirectories)
        .Select(f => (Path.GetRelativePath(Path.Combine(Host.Program.RepoRoot(), "host", "examples", "StudyOld"), f), File.ReadAllText(f))).ToArray();

    /// <summary>Starts the program again on the same data folder and starts the participant's next session.</summary>
    void StartParticipant(string user)
    {
        // Restarts the program on the same data folder, so all saved progress is kept, as on a
        // relaunch.
        TaskScene.FreshProgram(data);
        SceneManager.LoadScene(Host.SceneRegistry.FirstScene);
        // Half a second lets the first scene build the user panel; Click does not wait for the
        // button to appear.
        EngineLoop.RunFor(0.5f);
        Click($"userButtonPanel/{user}/selectButton");
        Click("startButton");
    }

    [Fact]
    public void S7_SessionElements_AnOldProtocolIsMigratedAndEveryKindOfElementRunsInItsSession()
    {
        // Only text exactly matching this Run body beside FallbackLockout changes from 0 to 60;
        // files without it pass through as they are.
        StartProgram(OldStudy.Select(f => (f.Item1, f.Item2.Replace("function Run() { return 0; }\", \"FallbackLockout", "function Run() { return 60; }\", \"FallbackLockout"))).ToArray());
        Click("userButtonPanel/OLD1/selectButton");
        Click("startButton");
        Assert.True(Shows("modalDialog/Title \"Start Session\""));
        // Loading the old protocol writes its converted form to lastconverted.json, which these
        // checks read.
        JsonObject migrated = JsonValue.Parse(File.ReadAllText(Path.Combine(data, "Protocols", "lastconverted.json"))).AsJsonObject;
        Assert.Equal(3, migrated["Version"].AsInteger);
        Assert.Equal("Lockout 1, Session 1, Session 2, Session 3",
            string.Join(", ", migrated["Protocols"]["Main"]["Sequence"].AsJsonArray.Select(e => $"{e["Type"].AsString} {e["Id"].AsInteger}")));
        // The first session's password, kept in its Env in the old shape, has moved onto the new
        // leading lockout element.
        Assert.Equal("old", migrated["LockoutElements"][0]["Password"].AsString);
        Password("old");
        Assert.True(Shows("InstructionsPanelUI/titleText \"Session Beginning\""));
        Assert.Contains("\"Welcome to the old study.\"", Screen);
        Click("continueButton");
        Assert.True(Shows("InstructionsPanelUI/titleText \"Old task\""));
        Click("continueButton");
        Assert.True(Shows("InstructionsPanelUI/titleText \"Session Completed\""));
        Assert.Contains("\"See you tomorrow.\"", Screen);

        StartParticipant("OLD1");
        Assert.True(Shows("InstructionsPanelUI/titleText \"Session Beginning\""));
        Assert.Contains("\"The second session.\"", Screen);
        Click("continueButton");
        Assert.True(Shows("InstructionsPanelUI/titleText \"Old task\""));
        Click("continueButton");
        Assert.True(Shows("InstructionsPanelUI/titleText \"Session Completed\""));
        Assert.Contains("\"Scripted end.\"", Screen);
        TaskScene.FreshProgram(data);                                     // the scripted end's 60-minute wait
        SceneManager.LoadScene(Host.SceneRegistry.FirstScene);
        EngineLoop.RunFor(0.5f);
        // After the restart, the 60-minute lockout from the scripted end shows on the user's
        // panel.
        Assert.Contains("userButtonPanel/OLD1/statusText \"Locked until", Screen);
        Click("userButtonPanel/OLD1/skipLockoutButton");

        // BatteryStageBegun is static, so the handler is added only around this start and removed
        // afterwards to stop collecting stages from other runs.
        var begun = new System.Collections.Generic.List<Stimuli.BatteryStageInfo>();
        BaseBatteryStageRunner.BatteryStageBegun += begun.Add;
        StartParticipant("OLD1");
        Assert.True(EngineLoop.RunUntil(() => begun.Count > 0, 5));
        BaseBatteryStageRunner.BatteryStageBegun -= begun.Add;
        // Single also proves that exactly one stage had begun when the wait ended.
        var message = Assert.IsType<Stimuli.BreakStageInfo>(begun.Single());
        Assert.Equal("A message.", message.BreakText);
        Assert.Equal(5, message.BreakDuration);
        // The message shows on the break screen; the third session is under way.
        Assert.True(Shows("BreakPanelUI/breakText \"A message.\""));
        // The participant file's session number, read as stored, shows the third session has
        // begun.
        Assert.Equal(2, JsonValue.Parse(File.ReadAllText(Path.Combine(data, "Users", "OLD1.json")))["ProtocolProgress"]["Main"]["SessionNumber"].AsInteger);
    }

    /// <summary>A CSF stage as version 1 saved it: no StageVersion, the Gabor mode an enum string beside
    /// the orientation (a fraction of 180 degrees) and the temporal frequency.</summary>
    const string CsfVersion1 = "{\"Type\": \"XRPsysCSF\", \"StageLabel\": \"Old CSF\", \"Gabor Properties\": " +
        "{\"Type\": \"Default\", \"GaborMode\": \"Flickering\", \"StimOrientation\": 0.5, \"TemporalFrequency\": 8}}";

    /// <summary>A CSF stage saved at the current version 2.</summary>
    const string CsfVersion2 = "{\"Type\": \"XRPsysCSF\", \"StageLabel\": \"New CSF\", \"StageVersion\": 2, \"Gabor Properties\": " +
        "{\"Type\": \"Default\", \"Gabor Mode\": {\"Type\": \"Drifting\", \"OrientationDegrees\": 45, \"TemporalFrequency\": 3}}}";

    [Fact]
    public void S8_StageMigration_AnOldCsfStageLoadsAtTheCurrentVersionAndTheEnumsReadAndWrite()
    {
        // Subscribed only after startup, just before the battery is started, so only this
        // battery's stages are collected.
        var begun = new System.Collections.Generic.List<Stimuli.BatteryStageInfo>();
        // The battery holds a single version 1 stage, so loading it runs the migration.
        StartProgram(("Batteries/CSF.json", $"{{\"Name\": \"CSF\", \"Stages\": [{CsfVersion1}]}}"));
        Type("userNameField", "operator");
        Click("logInButton");
        Assert.True(Shows("TitleScreenUI/batteryDropdown [dropdown 0 of CSF"));
        BaseBatteryStageRunner.BatteryStageBegun += begun.Add;
        Click("startBatteryButton");
        // The wait's result is not asserted; First below throws if no stage began.
        EngineLoop.RunUntil(() => begun.Count > 0, 5);
        BaseBatteryStageRunner.BatteryStageBegun -= begun.Add;
        // The migrated Gabor mode must come out as the flickering option inside default Gabor
        // properties of a CSF stage.
        var mode = Assert.IsType<Stimuli.FlickeringGaborModeOption>(((Stimuli.GaborPropertiesDefault)Assert.IsType<Stimuli.XRPsysCSFTaskStageInfo>(begun.First()).GaborProperties).GaborMode);
        // The old orientation 0.5 is a fraction of 180 degrees: 0.5 × 180 = 90.
        Assert.Equal(90, mode.TiltDegrees);
        Assert.Equal(8, mode.TemporalFrequency);

        // Every enum value must survive writing and parsing back, so a display string and its
        // parser cannot drift apart.
        foreach (Study.SessionElementType type in Enum.GetValues<Study.SessionElementType>())
        {
            Assert.Equal(type, Serialization.SerializationManager.ParseSessionElementType(Serialization.SerializationManager.ToSerializationString(type)));
        }
        foreach (ACT.WordList.WordOrderType type in Enum.GetValues<ACT.WordList.WordOrderType>())
        {
            Assert.Equal(type, Serialization.SerializationManager.ParseWordOrderType(Serialization.SerializationManager.ToSerializationString(type)));
        }
        foreach (ACT.WordList.RecognitionWordOrderType type in Enum.GetValues<ACT.WordList.RecognitionWordOrderType>())
        {
            Assert.Equal(type, Serialization.SerializationManager.ParseRecognitionWordOrderType(Serialization.SerializationManager.ToSerializationString(type)));
        }
        // The written form has a space, unlike the enum member name.
        Assert.Equal("Trial 1", Serialization.SerializationManager.ToSerializationString(ACT.WordList.WordOrderType.Trial1));
        // The member name is not accepted as input; the error lists every valid written form.
        var error = Assert.Throws<Serialization.ParsingException>(() => Serialization.SerializationManager.ParseWordOrderType("Trial1"));
        Assert.Equal("Failed to parse WordOrderType string: \"Trial1\"\nValid Values: \n\tTrial 1\n\tTrial 2\n\tTrial 3\n\tRandom\n\tCustom", error.Message);
    }

    [Fact]
    public void Rule_AStageAlreadyCurrentIsLeftAsItIs()
    {
        var battery = JsonValue.Parse($"{{\"Name\": \"CSF\", \"Stages\": [{CsfVersion2}]}}").AsJsonObject;
        // False means nothing was migrated, as the stage already has StageVersion 2.
        Assert.False(Serialization.Migration.StageMigrationRunner.RunStageMigrations(battery));
        // Comparing serialized text shows the stage was not altered in any way.
        Assert.Equal(JsonValue.Parse(CsfVersion2).ToString(), battery["Stages"][0].ToString());
    }

    [Fact]
    public void Rule_ALockoutThatHasNotExpiredShowsItsMessageAndRunsNothing()
    {
        // The session ended an hour ago and the lockout opens 1440 minutes after it, so about 23
        // hours remain.
        DateTime ended = DateTime.Now.AddHours(-1), opens = ended.AddMinutes(1440);
        // SequenceIndex 2 places the user after session 1, at the lockout that follows it.
        var progress = new JsonObject
        {
            ["SequenceIndex"] = 2, ["SessionNumber"] = 1, ["LockoutExpiration"] = opens,
            ["SequenceTimes"] = new JsonArray { new JsonObject { ["Type"] = "Session", ["Id"] = 1, ["Start"] = ended.AddMinutes(-10), ["End"] = ended } },
        };
        var user = new JsonObject
        {
            ["ProtocolSet"] = "LOCK1", ["ProtocolKey"] = "Main", ["AllDownloaded"] = true, ["HasUserBatteries"] = false, ["SessionCount"] = 2,
            ["ProtocolProgress"] = new JsonObject { ["Main"] = progress },
        };
        // The protocol is taken from the server's DEMO1 user file so the sequence matches the
        // Study example.
        StartProgram(("Users/LOCK1.json", user.ToString()),
            ("Protocols/LOCK1.json", JsonValue.Parse(File.ReadAllText(Path.Combine(serverFolder, "users", "DEMO1.json")))["protocol"].ToString()));
        // The g format is the short date and short time of the current culture, the form the panel
        // is expected to show.
        Assert.Contains($"userButtonPanel/LOCK1/statusText \"Locked until {opens:g}\"", Screen);
        Assert.Contains("userButtonPanel/LOCK1/sessionText \"Session 2 of 2\"", Screen);
        Assert.Contains("userButtonPanel/LOCK1/skipLockoutButton [button]", Screen);
        Assert.DoesNotContain("LOCK1/bypassLockoutButton", Screen);   // the lockout has no bypass password
        Click("userButtonPanel/LOCK1/selectButton");
        Click("startButton");
        Assert.True(Shows("modalDialog/Title \"Session Locked\""));
        Assert.Contains($"modalDialog/Body \"The next session opens at {opens:g}.\"", Screen);
        Click("modalDialog/OK");
        // Gives anything that might start a second to do so before checking that nothing runs.
        EngineLoop.RunFor(1);
        Assert.False(BatteryManager.IsRunningBattery);
        // The index is still 2: a refused start does not advance the user.
        Assert.Equal(2, JsonValue.Parse(File.ReadAllText(Path.Combine(data, "Users", "LOCK1.json")))["ProtocolProgress"]["Main"]["SequenceIndex"].AsInteger);
    }

    [Fact]
    public void Rule_AnElementIndexPastTheEndOfItsSessionMovesOnToTheNextSession()
    {
        // Only OLD1.json changes: its closing brace is dropped and a ProtocolProgress appended
        // whose ElementNumber 9 lies past the end of the session at index 1.
        StartProgram(OldStudy.Select(f => f.Item1 != Path.Combine("Users", "OLD1.json") ? f : (f.Item1, f.Item2.Trim().TrimEnd('}') +
            ", \"ProtocolProgress\": {\"Main\": {\"SequenceIndex\": 1, \"ElementNumber\": 9}}}")).ToArray());
        Click("userButtonPanel/OLD1/selectButton");
        Click("startButton");
        Assert.True(Shows("InstructionsPanelUI/titleText \"Session Beginning\""));
        Assert.Contains("\"The second session.\"", Screen);
        // The overrun is logged before the program moves on to the next session.
        Assert.Contains(Debug.Logged, l => l.message == "Session Element Limit Exceeded");
    }

    [Fact]
    public void S5_ParticipantLogin_AProtocolKeyThatTheProtocolFileLacksIsRefusedAndNothingRuns()
    {
        // Renaming the key only in the user file leaves ProtocolKey naming a protocol the protocol
        // file lacks.
        StartProgram(OldStudy.Select(f => (f.Item1, f.Item1 == Path.Combine("Users", "OLD1.json") ? f.Item2.Replace("\"Main\"", "\"Nope\"") : f.Item2)).ToArray());
        Click("userButtonPanel/OLD1/selectButton");
        Click("startButton");
        Assert.True(Shows("modalDialog/Body \"Unable to load protocol for user OLD1\""));
        EngineLoop.RunFor(1);
        Assert.False(BatteryManager.IsRunningBattery);
    }

    [Fact]
    public void S5_ParticipantLogin_TheStudyExampleRefusesAnUnknownCodeThenCreatesDownloadsAndRunsTheSessionAfterThePassword()
    {
        // Set directly rather than by StartProgram, since this test runs the Study example's own
        // data folder and input file.
        data = Path.Combine(Path.GetTempPath(), "study-example-" + Guid.NewGuid().ToString("N"));
        string example = Path.Combine(Host.Program.RepoRoot(), "host", "examples", "Study");
        Host.Program.CopyExample(example, data);
        TaskScene.FreshProgram(data);
        // Set before the scene loads and cleared in finally, so later tests in the process do not
        // see this server's address.
        Environment.SetEnvironmentVariable(BGC.IO.BGCServer.UrlVariable, server.Url);   // in place of the example's port 5180
        // Collects the script's screen dumps for the checks below.
        var output = new StringWriter();
        try
        {
            SceneManager.LoadScene(Host.SceneRegistry.FirstScene);
            Host.InputScript.Parse(File.ReadAllLines(Path.Combine(example, Host.Program.ExampleInputFile))).Run(output);
        }
        finally
        {
            Environment.SetEnvironmentVariable(BGC.IO.BGCServer.UrlVariable, null);
        }
        Assert.DoesNotContain("in vain", output.ToString());
        // Skip(1) drops the text before the first dump, so screens[0] is the first screen the
        // script prints.
        string[] screens = output.ToString().Split("--- screen at").Skip(1).ToArray();
        // Each index is a screen in the order the input file dumps them: the refused code, the
        // download, then the session steps.
        Assert.Contains("modalDialog/Body \"NOSUCH: no study has this code.\"", screens[1]);
        Assert.Contains("modalDialog/Title \"Download Required\"", screens[2]);
        Assert.Contains("modalDialog/Title \"Begin Session?\"", screens[3]);
        Assert.Contains("modalDialog/Title \"Wrong Password\"", screens[4]);
        // A wrong password must not start the session: no instructions are on that screen.
        Assert.DoesNotContain("InstructionsPanelUI", screens[4]);
        Assert.Contains("InstructionsPanelUI/titleText \"Welcome\"", screens[5]);
        Assert.Contains("SurveyPanelUI/questionText \"How rested do you feel?\"", screens[6]);
        Assert.Contains("InstructionsPanelUI/titleText \"Session Completed\"", screens[7]);

        // A refused code leaves no participant file behind.
        Assert.False(File.Exists(Path.Combine(data, "Users", "NOSUCH.json")));
        Assert.True(File.Exists(Path.Combine(data, "Protocols", "DEMO1.json")));
        // Every battery of the study is downloaded into the participant's own folder.
        Assert.Equal(new[] { "DemoQuestion.json", "DemoSession1.json", "DemoSession2.json" },
            Directory.GetFiles(Path.Combine(data, "Batteries", "Users", "DEMO1")).Select(Path.GetFileName).OrderBy(f => f));
        Assert.True(File.Exists(Path.Combine(data, "Assessments", "Standard", "DemoTone.json")));
        Assert.Equal(File.ReadAllText(Path.Combine(serverFolder, "stimuli", "shapes-trials.json")), CachedMedia());
        JsonObject progress = JsonValue.Parse(File.ReadAllText(Path.Combine(data, "Users", "DEMO1.json")))["ProtocolProgress"]["Main"].AsJsonObject;
        Assert.Equal(2, progress["SequenceIndex"].AsInteger);   // past session 1, at the day's lockout
        // The day's lockout is stored as a date that parses, as the count of 2 above expects.
        Assert.NotNull(progress["LockoutExpiration"].AsDateTime);
    }
}
