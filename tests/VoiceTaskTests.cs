/*
 * Builds a shared-assessment battery whose Assessments/Voice.json holds the given task
 * configuration, with optional user data and block file, and runs it through TaskScene. The tests
 * click through the voice panel, then read the VoiceTrial log, the saved user file and
 * Debug.Logged. The data-set test calls VoiceTaskJsonDataSet's static lookups directly after
 * constructing a data set. Constructing another data set replaces what the lookups return, as the
 * BUC step shows.
 */
using System.IO;
using System.Linq;
using LightJson;
using Stimuli;
using Stimuli.BKBSentences;
using UnityEngine;
using Xunit;

/// <summary>
/// T38: the voice task (BKB sentences) runs as a shared assessment from a battery, through
/// BaseBatteryStageRunner.RunAssessment, the voice scene's panel and VoiceTaskBootstrapper; its
/// trials take the answers, its algorithm state is restored from and saved to the user's data.
/// Then the data set's lookups and their error path, and the answer-count and spatialization
/// settings the stage rests on.
/// </summary>
public class VoiceTaskTests
{
    /// <summary>
    /// The assessment and block files are written inside prepare, which runs before FreshProgram
    /// and the first scene load. This lets the shared-assessment stage find the assessment by the
    /// name "Voice". block.json sits at the data folder root, where BKB(true) points its block URL.
    /// </summary>
    internal static TaskScene RunAssessment(ITaskConfiguration configuration, JsonObject userData = null, string block = null)
    {
        var assessment = TaskScene.StageInfo<AssessmentInfo>(a => { a.Name = "Voice"; a.TaskConfiguration = configuration; });
        var stage = TaskScene.StageInfo<SharedAssessmentStageInfo>(s => s.AssessmentName = "Voice");
        return new TaskScene(new BatteryInfo("Test", stage, TaskScene.EndStage()), null, userData, data =>
        {
            Directory.CreateDirectory(Path.Combine(data, "Assessments"));
            File.WriteAllText(Path.Combine(data, "Assessments", "Voice.json"), assessment.Serialize().ToString());
            if (block != null)
            {
                File.WriteAllText(Path.Combine(data, "block.json"), block);
            }
        });
    }

    /// <summary>
    /// Shuffling is off so trial order is fixed, which the expected bkb1, bkb1, bkb2 depends on. At
    /// most three answers show on screen. The 3000 ms timeout lets the third sentence time out
    /// inside the 20 s wait. AlgorithmKey names the user-data entry that is restored and saved.
    /// </summary>
    static BKBTaskStageInfo BKB(bool blockOverride = false) => TaskScene.StageInfo<BKBTaskStageInfo>(s =>
    {
        s.TrialBlockDataJson.URL = blockOverride ? "block.json" : "";
        s.TrialDatasetJson.URL = "";
        s.ShuffleTrials = false;
        s.AlgorithmKey = "VoiceLevel";
        ((FixedMaxSet)s.MaxSets).Value = 2;
        ((FixedMaxAnswer)s.MaxAnswers).Value = 3;
        ((FixedTimeOutTimeMS)s.TimeOutTime).Value = 3000;
    });

    static JsonObject[] Trials(TaskScene scene) =>
        SomTaskTests.Trials(scene.DataFolder, "VoiceTrial");

    [Fact]
    public void T38_Voice_BKBAssessmentScoresTheAnswersAndKeepsTheAlgorithmState()
    {
        // The user data starts the algorithm at level 0.3 after one trial.
        var scene = RunAssessment(BKB(), new JsonObject { ["VoiceLevel"] = new JsonObject { ["Level"] = 0.3, ["Trials"] = 1 } });
        EngineLoop.RunFor(1);
        TaskScene.Click("continueButton");                       // the level-regulation notice
        EngineLoop.RunFor(2.2f);
        Assert.Contains("responseButtons2/Text \"face\"", Host.InputScript.Screen());
        Assert.DoesNotContain("\"dog\"", Host.InputScript.Screen()); // at most three answers
        TaskScene.Click("responseButtons0");                     // "clown": right
        Assert.True(EngineLoop.RunUntil(() => Host.InputScript.Screen().Contains("\"car\""), 10));
        TaskScene.Click("responseButtons0");                     // "car" for "fast": wrong
        Assert.True(scene.RunUntilFinished(20));                 // the third sentence times out
        Assert.False(scene.Finished[0].IsAborting);

        var trials = Trials(scene);
        // Two trials from bkb1 and one from bkb2, matching the two-set limit.
        Assert.Equal(new[] { "bkb1", "bkb1", "bkb2" }, trials.Select(t => t["TrialSet"].AsString));
        // A timed-out trial logs a response of −1.
        Assert.Equal(new[] { 0, 0, -1 }, trials.Select(t => t["Response"].AsInteger));
        Assert.Equal(new[] { true, false, false }, trials.Select(t => t["IsCorrect"].AsBoolean));
        Assert.Equal(new[] { false, false, true }, trials.Select(t => t["TimedOut"].AsBoolean));
        // Each logged level is the one after that trial's answer. From the restored 0.3, the right
        // answer gives 0.4, the wrong one 0.3, and the timeout 0.2, the level that is then saved.
        Assert.Equal(new[] { 0.4, 0.3, 0.2 }, trials.Select(t => System.Math.Round(t["AlgorithmLevel"].AsNumber, 3)));

        // The algorithm state is saved under its key in Users/participant.json in the data folder.
        var saved = JsonValue.Parse(File.ReadAllText(Path.Combine(scene.DataFolder, "Users", TaskScene.User + ".json")))["VoiceLevel"];
        Assert.Equal(4, saved["Trials"].AsInteger);              // restored 1, then three trials
        Assert.Equal(0.2, System.Math.Round(saved["Level"].AsNumber, 3));
    }

    [Fact]
    public void GamifiedVoiceBuildsTheRunnerTasksAndAsksForTheGameScene()
    {
        Debug.Logged.Clear();
        // The gamified stage gets empty dataset and block URLs and is run through the same
        // shared-assessment path.
        var scene = RunAssessment(TaskScene.StageInfo<BKBTaskGamifiedStageInfo>(s => s.TrialBlockDataJson.URL = s.TrialDatasetJson.URL = ""));
        EngineLoop.RunFor(1);
        TaskScene.Click("continueButton");
        EngineLoop.RunFor(1);
        // The runner game scene (VoiceRunnerGameManager's) is not in this fragment.
        Assert.Contains(Debug.Logged, l => l.type == LogType.Error && l.message == "Failed to load scene GamifiedRunnerTaskSceneVoice");
        // After the game scene fails to load, the stage does not finish.
        Assert.Empty(scene.Finished);
    }

    [Fact]
    public void AMissingTrialSetIsLoggedShownAndQuitsTheTask()
    {
        // The block lists an unknown set "nope" first, so the lookup fails before any trial runs.
        var scene = RunAssessment(BKB(true), null, "{\"trialSets\": [\"nope\", \"bkb2\"]}");
        EngineLoop.RunFor(1);
        TaskScene.Click("continueButton");
        EngineLoop.RunFor(1);
        Assert.Contains(Debug.Logged, l => l.type == LogType.Error && l.message == "response id nope not found");
        // Exactly one Errors log file is written for the failed lookup.
        Assert.Single(scene.LogFiles("Errors"));
        Assert.Contains("\"Json error\"", Host.InputScript.Screen());
        TaskScene.Click("modalDialog/OK");                       // dismissing the error quits the task
        Assert.True(scene.RunUntilFinished(5));
        Assert.True(scene.Finished[0].IsAborting);
        EngineLoop.RunFor(20);                                   // the task was aborted with its stage
        var events = SomTaskTests.Events(scene.DataFolder, "VoiceTrial");
        // The aborted task logs Start, Abort and End with no Trial events.
        Assert.Equal(new[] { "Start", "Abort", "End" }, events.Select(e => e["Event"].AsString));
    }

    [Fact]
    public void DataSetLookupsSkipOrReportUnknownIds()
    {
        // A fresh data folder resets the program's statics; the lookups below need only the data
        // set the constructor loads.
        TaskScene.FreshProgram(Path.Combine(Path.GetTempPath(), "voice-" + System.Guid.NewGuid().ToString("N")));
        Debug.Logged.Clear();
        // The instance is thrown away; constructing it is what loads the BKB data behind
        // VoiceTaskJsonDataSet's static lookups.
        new BKBTaskJsonDataSet(default, false);
        // Unknown ids are dropped and the others keep their order.
        Assert.Equal(new[] { "bkb_01", "bkb_03" }, VoiceTaskJsonDataSet.GetAudioSets(new[] { "bkb_01", "nope", "bkb_03" }).Select(a => a.id));
        Assert.Equal(600, VoiceTaskJsonDataSet.GetWordSet("bkb_01", "funny").start_time);
        Assert.Null(VoiceTaskJsonDataSet.GetWordSet("bkb_tut", "left"));   // no word list: no error
        Assert.DoesNotContain(Debug.Logged, l => l.type == LogType.Error);
        Assert.Null(VoiceTaskJsonDataSet.GetWordSet("bkb_01", "dog"));
        // GetAudioPaths keeps each position, putting null where an id is unknown.
        Assert.Equal(new[] { "BKBSentences/Audio/bkb_02.wav", null }, VoiceTaskJsonDataSet.GetAudioPaths(new[] { "bkb_02", "nope" }));
        // Messages beginning "No modal" are left out, so only the two lookup errors are compared,
        // in order.
        Assert.Equal(new[] { "bkb_01 with word dog not found", "audio id nope not found" },
            Debug.Logged.Where(l => l.type == LogType.Error && !l.message.StartsWith("No modal")).Select(l => l.message));

        new BUCTaskJsonDataSet(default, false);
        // After the BUC data set is constructed, buc1 has three trials and the BKB trial sets are
        // no longer found.
        Assert.Equal(3, VoiceTaskJsonDataSet.GetTrialSet("buc1").Length);
        Assert.Null(VoiceTaskJsonDataSet.GetTrialSet("bkb1"));               // the BUC set replaced the BKB one
    }
}
