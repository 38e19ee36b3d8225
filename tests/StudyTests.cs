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
    readonly string serverFolder = Path.Combine(Path.GetTempPath(), "study-server-" + Guid.NewGuid().ToString("N"));
    readonly StudyServer.StudyServer server;
    string data;

    public StudyTests()
    {
        string example = Path.Combine(Host.Program.RepoRoot(), "host", "examples", "Study", "Server");
        foreach (string file in Directory.GetFiles(example, "*", SearchOption.AllDirectories))
        {
            string target = Path.Combine(serverFolder, Path.GetRelativePath(example, file));
            Directory.CreateDirectory(Path.GetDirectoryName(target));
            File.Copy(file, target);
        }
        server = new StudyServer.StudyServer(serverFolder);
        foreach (string battery in Directory.GetFiles(Path.Combine(serverFolder, "batteries"), "*.json", SearchOption.AllDirectories))
        {
            File.WriteAllText(battery, File.ReadAllText(battery).Replace("http://127.0.0.1:5180", server.Url));
        }
    }

    public void Dispose() => server.Dispose();

    /// <summary>The simulated seconds a wait for downloads may take: the user menu waits for them in steps of real time.</summary>
    const float Downloads = 3600;

    static string Screen => Host.InputScript.Screen();

    static bool Shows(string text, float seconds = 5) => EngineLoop.RunUntil(() => Screen.Contains(text), seconds);

    static void Click(string path) => TaskScene.Click(path);

    static void Type(string path, string text) => UnityEngine.EventSystems.UiInput.Type(Host.InputScript.Find(path), text);

    /// <summary>Starts the program on a fresh data folder pointing at the server, holding the given files.</summary>
    void StartProgram(params (string file, string content)[] files)
    {
        data = Path.Combine(Path.GetTempPath(), "study-" + Guid.NewGuid().ToString("N"));
        foreach (var (file, content) in files.Append(("System/Configuration.json", $"{{\"StudyServerURL\": \"{server.Url}\"}}")))
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(data, file)));
            File.WriteAllText(Path.Combine(data, file), content);
        }
        TaskScene.FreshProgram(data);
        SceneManager.LoadScene(Host.SceneRegistry.FirstScene);
        EngineLoop.RunFor(0.5f);
    }

    /// <summary>Creates a participant from a code in the settings window's user list.</summary>
    static void EnterCode(string code)
    {
        Click("createNewUserButton");
        Assert.True(Shows("modalDialog/Enter Code"));
        Click("modalDialog/Enter Code");
        Type("modalDialog/Input", code);
        Click("modalDialog/OK");
    }

    /// <summary>Answers the password prompt.</summary>
    static void Password(string password)
    {
        Type("modalDialog/Input", password);
        Click("modalDialog/OK");
    }

    [Fact]
    public void S5_ParticipantLogin_CreatesTheUserDownloadsTheStudyAsksThePasswordAndRunsTheSession()
    {
        StartProgram();
        EnterCode("NOSUCH");
        Assert.True(Shows("modalDialog/Body \"NOSUCH: no study has this code.\"", Downloads));
        Assert.False(File.Exists(Path.Combine(data, "Users", "NOSUCH.json")));
        Click("modalDialog/OK");

        EnterCode("DEMO1");
        Assert.True(Shows("modalDialog/Title \"Download Required\"", Downloads));
        Click("modalDialog/Yes");
        Assert.True(Shows("modalDialog/Title \"Begin Session?\"", Downloads));
        Assert.True(File.Exists(Path.Combine(data, "Protocols", "DEMO1.json")));
        Assert.Equal(new[] { "DemoQuestion.json", "DemoSession1.json", "DemoSession2.json" },
            Directory.GetFiles(Path.Combine(data, "Batteries", "Users", "DEMO1")).Select(Path.GetFileName).OrderBy(f => f));
        Assert.True(File.Exists(Path.Combine(data, "Assessments", "Standard", "DemoTone.json")));
        Assert.Equal(File.ReadAllText(Path.Combine(serverFolder, "stimuli", "shapes-trials.json")), CachedMedia());
        Click("modalDialog/OK");
        Assert.True(Shows("modalDialog/Title \"Start Session\""));
        Password("wrong");
        Assert.True(Shows("modalDialog/Title \"Wrong Password\""));
        Assert.Contains("modalDialog/Body \"Please enter the password to begin the session.\"", Screen);
        EngineLoop.RunFor(1);
        Assert.False(BatteryManager.IsRunningBattery);

        Password("demo");
        Assert.True(Shows("InstructionsPanelUI/titleText \"Welcome\""));
        Click("continueButton");
        Assert.True(Shows("SurveyPanelUI/questionText \"How rested do you feel?\""));
        Click("toggles7");
        Click("continueButton");
        Assert.True(Shows("InstructionsPanelUI/titleText \"Session Completed\""));
        JsonObject progress = JsonValue.Parse(File.ReadAllText(Path.Combine(data, "Users", "DEMO1.json")))["ProtocolProgress"]["Main"].AsJsonObject;
        Assert.Equal(2, progress["SequenceIndex"].AsInteger);   // past session 1, at the day's lockout
        Assert.NotNull(progress["LockoutExpiration"].AsDateTime);
    }

    /// <summary>The protocol's media as the download cache holds it.</summary>
    string CachedMedia() => File.ReadAllText(Directory.GetFiles(Path.Combine(data, "Cache", "DEMO"), "shapes-trials_*.json").Single(f => !f.EndsWith(".meta.json")));

    [Fact]
    public void S17_ResumableDownload_TheProtocolsMediaBrokenOffHalfWayIsResumedWithProgressReported()
    {
        StartProgram();
        EnterCode("DEMO1");
        Assert.True(Shows("modalDialog/Title \"Download Required\"", Downloads));
        Assert.Contains("download 2.62 KB of data", Screen);
        server.CutNextGetAfter = 1000;
        Click("modalDialog/Yes");
        bool progress = false;
        Assert.True(EngineLoop.RunUntil(() => (progress |= Screen.Contains("Downloading: shapes-trials.json")) && Screen.Contains("Begin Session?"), Downloads));
        Assert.Contains("GET /stimuli/shapes-trials.json bytes=1000-", server.Requests);
        Assert.Equal(File.ReadAllText(Path.Combine(serverFolder, "stimuli", "shapes-trials.json")), CachedMedia());
        Assert.True(progress);
    }

    [Fact]
    public void Rule_ADownloadThatFailsEveryRoundIsOfferedAgainThenReportedAndNothingRuns()
    {
        string battery = Path.Combine(serverFolder, "batteries", "DEMO", "DemoSession2.json");
        File.WriteAllText(battery, File.ReadAllText(battery).Replace(server.Url, "http://127.0.0.1:1"));
        StartProgram();
        EnterCode("DEMO1");
        Assert.True(Shows("modalDialog/Body \"The download was interrupted. Would you like to retry?\"", Downloads));
        Click("modalDialog/Yes");
        EngineLoop.RunFor(1);
        Assert.True(Shows("modalDialog/Body \"The download was interrupted. Would you like to retry?\"", Downloads));
        Click("modalDialog/No");
        Assert.True(Shows("modalDialog/Body \"Downloading \"shapes-trials.json\" failed. Check the connection and try again.\"", Downloads));
        Assert.Equal(8, Debug.Logged.Count(l => l.message.StartsWith("Failed to retrieve remote headers for http://127.0.0.1:1/stimuli/shapes-trials.json. Retrying")));
        Assert.Equal(2, Debug.Logged.Count(l => l.message.Contains("after 4 consecutive no-progress attempts")));
        Assert.False(BatteryManager.IsRunningBattery);
    }
}
