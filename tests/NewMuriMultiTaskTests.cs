/*
 * Checks the multi-condition task in two ways: by running a stage from a rewritten trial file, and
 * by building its task list directly. The first test writes the repository's trials.json into the
 * data folder under the stage's download name, changing trial_n 1 to 101, so a logged 101 shows
 * that the downloaded file was used. It then fails the practice on purpose, runs the remedial with
 * one timeout, and checks the trial and summary events read from all logs of each prefix. The
 * second test loads the scene, sets up a fresh config for each case, and compares the class names
 * of the tasks the provider builds.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Downloadable;
using LightJson;
using NewMuri.Core;
using NewMuriMulti;
using Stimuli;
using UnityEngine;
using Xunit;

public class NewMuriMultiTaskTests
{
    const string Panel = "NewMuriMultiTaskModePanel/ControllerViewElements/";

    /// <summary>
    /// The second after the click lets the next page or trial come up before the test goes on.
    /// </summary>
    static void Continue()
    {
        TaskScene.Click(Panel + "TrosViewElements/DefaultTapElement");
        EngineLoop.RunFor(1);
    }

    /// <summary>Waits until the trial with this cue takes answers.</summary>
    static void WaitForAnswers(string cue) => Assert.True(EngineLoop.RunUntil(() =>
    {
        // The screen is read once, so both conditions are checked against the same frame.
        string screen = Host.InputScript.Screen();
        // The cue must be shown and the buttonA line must end right after "[button]", so a line
        // with anything else after that marker does not count.
        return screen.Contains($"center/label \"{cue}\"") && screen.Contains("buttonA/button [button]" + Environment.NewLine);
    }, 20));

    /// <summary>
    /// Events from every log with the prefix are joined in file name order, so practice and
    /// remedial come out as one sequence.
    /// </summary>
    internal static IEnumerable<JsonObject> Events(TaskScene scene, string prefix) => scene.LogFiles(prefix).OrderBy(f => f)
        .SelectMany(f => JsonValue.Parse(File.ReadAllText(f))["Events"].AsJsonArray).Select(e => e.AsJsonObject);

    [Fact]
    public void T14_NewMuriMulti_RunsThePhasesOfTheFlagsAndLogsTheirTrialsAndSummaries()
    {
        // The trial file at the stage's download path, its first trial renumbered 101.
        var scene = new TaskScene(TaskScene.StageInfo<NewMuriMultiTaskStageInfo>(s =>
        {
            // This URL names the file that the setup delegate writes into the data folder.
            s.TrialJsonFile = new DownloadableJsonFile { URL = "multi.json" };
            s.ResponseTimeoutTime = 3;
            s.TaskOnly = true;   // with practice trials and no Trials: practice, then remedial if failed
            // With every enable flag off, the phases that run come from TaskOnly and the trial
            // lists alone.
            s.EnableTutorial = s.EnablePractice = s.EnablePractice2 = s.EnableRemedial = s.EnableRemedial2 = false;
            // Index 0 is the entry rewritten to trial_n 101, and index 2 is logged as trial 3, so
            // TrialNumber comes from the file and not from the index.
            s.PracticeTrials = "0, 2";
        }), data => File.WriteAllText(Path.Combine(data, "multi.json"), File.ReadAllText(Path.Combine(Host.Program.RepoRoot(),
            "src/Assets/NewMuriMultiTaskScene/trials.json")).Replace("\"trial_n\": 1,", "\"trial_n\": 101,")));
        EngineLoop.RunFor(1);
        Continue(); Continue(); Continue();                    // shape tutorial's two pages, practice page
        WaitForAnswers("COLOR");
        TaskScene.Click(Panel + "TaskElements/ResponseViewElements/buttonA/button");   // Same, right
        WaitForAnswers("EDGE");
        TaskScene.Click(Panel + "TaskElements/ResponseViewElements/buttonA/button");   // Same, wrong: practice failed
        // The second lets the failed practice end before the remedial page is tapped.
        EngineLoop.RunFor(1);
        Continue();                                            // remedial page
        // The COLOR trial gets no answer; waiting for EDGE runs past its 3 second timeout.
        WaitForAnswers("COLOR");                               // no answer
        WaitForAnswers("EDGE");
        TaskScene.Click(Panel + "TaskElements/ResponseViewElements/buttonB/button");   // Different, right
        Assert.True(scene.RunUntilFinished(30));
        Assert.False(scene.Finished[0].IsAborting);

        var trials = Events(scene, "NewMuriMulti").Where(e => e["Event"].AsString == "Trial").ToList();
        Assert.Equal(new[] { "Practice", "Practice", "Remedial", "Remedial" }, trials.Select(t => t["Phase"].AsString));
        // The remedial runs the same two file entries as the practice, so 101 and 3 appear twice.
        Assert.Equal(new[] { 101, 3, 101, 3 }, trials.Select(t => t["TrialNumber"].AsInteger));
        Assert.Equal(new[] { "color", "edge", "color", "edge" }, trials.Select(t => t["Condition"].AsString));
        // Stimuli is logged as position=name pairs joined by ", ", with an empty name where a slot
        // shows nothing.
        Assert.Equal("center=, left=circle_red_up_solid, right=square_red_up_dotted", trials[0]["Stimuli"].AsString);
        Assert.Equal(new[] { 0, 1, 0, 1 }, trials.Select(t => t["CorrectResponse"].AsInteger));
        // Button A is 0 ("Same"), button B is 1 ("Different"), and a timeout logs -1.
        Assert.Equal(new[] { 0, 0, -1, 1 }, trials.Select(t => t["Response"].AsInteger));
        Assert.Equal(new[] { true, false, false, true }, trials.Select(t => t["IsCorrect"].AsBoolean));
        Assert.Equal(new[] { false, false, true, false }, trials.Select(t => t["TimedOut"].AsBoolean));
        Assert.Equal(-1, trials[2]["ReactionTime"].AsNumber);
        Assert.InRange(trials[0]["ReactionTime"].AsNumber, 0, 3000);

        // Each phase writes one battery summary that carries its Phase name.
        var summaries = Events(scene, "Battery").Select(e => e["Data"].AsJsonObject).ToList();
        Assert.Equal(new[] { "Practice", "Remedial" }, summaries.Select(s => s["Phase"].AsString));
        Assert.Equal(new[] { 2, 2 }, summaries.Select(s => s["TotalTrials"].AsInteger));
        Assert.Equal(new[] { 1, 1 }, summaries.Select(s => s["NumCorrect"].AsInteger));
        Assert.Equal(new[] { 1, 0 }, summaries.Select(s => s["NumIncorrect"].AsInteger));
        // Practice had 1 right and 1 wrong; the remedial had 1 timeout and 1 right.
        Assert.Equal(new[] { 0, 1 }, summaries.Select(s => s["NoResponse"].AsInteger));
    }

    [Fact]
    public void TasksProviderBuildsTheTutorialsThenTaskOnlyOrPracticeOrTheAssessment()
    {
        // A new folder named with a GUID under the temp path keeps this run's data apart from
        // other runs.
        Host.Program.Setup(Host.Program.RepoRoot(), Path.Combine(Path.GetTempPath(), "muri-multi-" + Guid.NewGuid().ToString("N")));
        UnityEngine.SceneManagement.SceneManager.LoadScene("NewMuriMultiTaskScene");
        // One step lets the loaded scene's objects exist before FindObjectOfType looks for the
        // view elements.
        EngineLoop.Step();
        var elements = UnityEngine.Object.FindObjectOfType<MuriMultiTaskControllerViewElements>();
        string[] Build(Action<MuriMultiTaskConfig> set)
        {
            // Every trial string starts empty and the flags keep their defaults, so each case
            // below sets only the fields it needs.
            var config = new MuriMultiTaskConfig { datasetId = "default", trialJsonFile = new DownloadableJsonFile(), fixedTrials = "",
                fixedPracticeTrials = "", fixedPracticeTrials2 = "", TimingConfig = new MuriMultiTimingConfig() };
            set(config);
            var provider = new MuriMultiTasksProvider { TaskConfig = config, ViewElements = elements };
            // Only the type names of the built tasks are compared, not their settings.
            provider.BuildTasks();
            return provider.Tasks.Select(t => t.GetType().Name).ToArray();
        }

        Assert.Equal(new[] { "MuriMultiTaskOnlyTask" }, Build(c => c.taskOnly = true));
        // With taskOnly set, filled practice and trial lists still give just the one task-only
        // task.
        Assert.Equal(new[] { "MuriMultiTaskOnlyTask" }, Build(c => { c.taskOnly = true; c.fixedPracticeTrials = "0"; c.fixedTrials = "1"; }));
        // With remedial and assessment turned on and a second practice list given, the list
        // becomes a tutorial, a practice and a remedial task.
        Assert.Equal(new[] { "MuriTutorialTask", "MuriMultiPracticeTask", "MuriMultiRemedialTask" },
            Build(c => { c.taskOnly = c.enableRemedial = c.enableAssessment = true; c.fixedPracticeTrials2 = "0"; }));
        // Tutorial, second remedial and assessment together give two tutorials followed by the
        // full task.
        Assert.Equal(new[] { "MuriTutorialTask", "MuriTutorialTask", "MuriMultiTask" },
            Build(c => c.enableTutorial = c.enableRemedial2 = c.enableAssessment = true));
        // Practice alone, with no trial lists, yields only a tutorial.
        Assert.Equal(new[] { "MuriTutorialTask" }, Build(c => c.enablePractice = true));
    }
}
