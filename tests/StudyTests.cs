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
        EnterCode("DEMO1");
        Assert.True(Shows("modalDialog/Title \"Download Required\"", 120));
        Click("modalDialog/Yes");
        Assert.True(Shows("modalDialog/Title \"Begin Session?\"", 120));
        Assert.True(File.Exists(Path.Combine(data, "Protocols", "DEMO1.json")));
        Assert.True(File.Exists(Path.Combine(data, "Batteries", "Users", "DEMO1", "DemoSession1.json")));
        Assert.True(File.Exists(Path.Combine(data, "Batteries", "Users", "DEMO1", "DemoQuestion.json")));
        Assert.True(File.Exists(Path.Combine(data, "Assessments", "Standard", "DemoTone.json")));
        Assert.Equal(File.ReadAllText(Path.Combine(serverFolder, "stimuli", "shapes-trials.json")),
            File.ReadAllText(Directory.GetFiles(Path.Combine(data, "Cache", "DEMO"), "shapes-trials_*.json").Single(f => !f.EndsWith(".meta.json"))));
        Click("modalDialog/OK");
        Assert.True(Shows("modalDialog/Title \"Start Session\""));
        Password("demo");
        Assert.True(Shows("InstructionsPanelUI/titleText \"Welcome\""));
    }
}
