/*
 * These tests run XRPsys stages through TaskScene, which builds a battery from stage infos, runs
 * the engine loop and exposes the log files each stage writes. Answers are timed by KeyAt against
 * the scene's clock, and each test then reads the JSON logs back through Trials and Summaries.
 * Summaries also checks that each task log's End record matches the battery log's entry for that
 * task, so both logs must agree. The last tests read applied settings through the service
 * provider's per-stage context, and call the acuity algorithms directly through Algorithm<T>,
 * without a scene.
 */
using System;
using System.IO;
using System.Linq;
using Algorithm.AdaptiveDifficultyAlgorithm;
using BGC.Parameters;
using LightJson;
using Stimuli;
using UnityEngine;
using Xunit;

/// <summary>
/// T41: the XRPsys vision stages run from a battery through their bootstrappers; the acuity, CSF,
/// global motion and fixation stability tasks run their trials on the arrow keys (or the gaze),
/// trail making and perimetry on their buttons, and each writes its trial log and summary. Then the
/// rules the stages rest on: the acuity algorithms, the perimetry grid and the Trail Making settings
/// override.
/// </summary>
public class XRPsysTaskTests
{
    /// <summary>
    /// Reads a value that the stage of type TStage published under key in its own context, so the
    /// override test can check applied settings without reaching into the stage info.
    /// </summary>
    static T Resource<T, TStage>(string key) =>
        GlobalServiceProvider.GetResourceFromContext<T>(GlobalServiceProvider.GetContextId<TStage>(), key);

    /// <summary>
    /// Parses the whole file on every call and returns the entries of its top-level Events array as
    /// objects.
    /// </summary>
    static JsonObject[] Events(string file) =>
        JsonValue.Parse(File.ReadAllText(file))["Events"].AsJsonArray.Select(e => e.AsJsonObject).ToArray();

    /// <summary>The Trial records of each of the task's logs, in the order they were written.</summary>
    static JsonObject[][] Trials(TaskScene scene, string log) =>
        scene.LogFiles(log).OrderBy(f => f).Select(f => Events(f).Where(e => e["Event"].AsString == "Trial").ToArray()).ToArray();

    /// <summary>The summary of each of the task's logs (its End), checked against the battery log's.</summary>
    static JsonObject[] Summaries(TaskScene scene, string log)
    {
        // Files are sorted by name, so log order follows name order; each log's last event is
        // taken as its summary.
        var summaries = scene.LogFiles(log).OrderBy(f => f).Select(f => Events(f).Last()).ToArray();
        // The && short-circuits, so Event and Time are removed only from an End record, and Remove
        // must return true for both. A log whose last event is not End, or lacks either key, fails
        // here.
        Assert.All(summaries, end => Assert.True(end["Event"].AsString == "End" && end.Remove("Event") && end.Remove("Time")));
        // The battery log must be a single file. Its entries named after this task are matched to
        // the stripped summaries by JSON text and in order, so their count and order must both
        // agree.
        Assert.Equal(Events(scene.LogFiles("Battery").Single()).Where(e => e["Name"].AsString == log).Select(e => e["Data"].ToString()),
            summaries.Select(x => x.ToString()));
        return summaries;
    }

    /// <summary>
    /// seconds is an absolute time, not a delay: the loop runs for the gap from the current time,
    /// then the key is tapped. Successive calls need rising times for the schedule in each test to
    /// hold.
    /// </summary>
    static void KeyAt(float seconds, KeyCode key)
    {
        EngineLoop.RunFor(seconds - Time.time);
        Input.TapKey(key);
    }

    [Fact]
    public void T41_XRPsysAcuity_TrialsAtTheSourcesSizeAndContrastTakeArrowAnswersUntilTheAlgorithmEnds()
    {
        // The fixed list gives exactly three trials at difficulties 3, 4 and 5, and the fixed size
        // source holds every stimulus at 1.5.
        var scene = new TaskScene(TaskScene.StageInfo<XRPsysAcuityTaskStageInfo>(s =>
        {
            s.UseCorrectIncorrect = true;
            s.Algorithm = new AcuityFixedTrialsAlgorithm { Trials = "3, 4, 5" };
            s.SizeValueSource = new Algorithm.ValueSource.FixedValueSource { Value = 1.5 };
        }));
        float start = Time.time;
        KeyAt(start + 2.0f, KeyCode.LeftArrow);       // after fixation, cue, blank and stimulus
        KeyAt(start + 5.5f, KeyCode.RightArrow);      // after feedback and the 750 ms interval
        Assert.True(scene.RunUntilFinished(30));      // the third is not answered
        Assert.False(scene.Finished[0].IsAborting);

        var trials = Trials(scene, "XRPsysAcuity").Single();
        // The unanswered third trial logs a null Response.
        Assert.Equal(new[] { "Left", "Right", null }, trials.Select(t => t["Response"].AsString));
        // The side is not fixed, so correctness is checked against it. The null response of the
        // timed-out trial never equals a side, so that trial counts as incorrect and gets
        // Incorrect feedback.
        Assert.All(trials, t => Assert.Equal(t["Side"].AsString == t["Response"].AsString, t["IsCorrect"].AsBoolean));
        Assert.All(trials, t => Assert.Equal(t["IsCorrect"].AsBoolean ? "Correct" : "Incorrect", t["Feedback"].AsString));
        Assert.Equal(new[] { false, false, true }, trials.Select(t => t["TimedOut"].AsBoolean));
        Assert.Equal(new[] { 3, 4, 5 }, trials.Select(t => t["Difficulty"].AsInteger));
        Assert.All(trials, t => Assert.Equal(1.5, t["Stimulus"]["Size"].AsNumber));

        var summary = Summaries(scene, "XRPsysAcuity").Single();
        // One timeout, and the final difficulty is the list's last entry, 5.
        Assert.Equal((3, 1, 5), (summary["NumTrials"].AsInteger, summary["NumTimedOut"].AsInteger, summary["FinalDifficulty"].AsInteger));
        // The number correct depends on the random sides, so it is derived from the trial records
        // rather than fixed.
        Assert.Equal(trials.Count(t => t["IsCorrect"].AsBoolean), summary["NumCorrect"].AsInteger);
    }

    [Fact]
    public void T41_XRPsysCSF_PatchesTiltToTheShuffledSidesAtTheAlgorithmsContrastAndTheNextStageStartsAtTheThreshold()
    {
        // Builds a CSF stage in which lefts of the three patches tilt left and the rest tilt
        // right, with contrast taken from the algorithm's level.
        static XRPsysCSFTaskStageInfo Stage(IAdaptiveDifficultyAlgorithm algorithm, int lefts, bool startAtThreshold) => TaskScene.StageInfo<XRPsysCSFTaskStageInfo>(s =>
        {
            s.InterTrialIntervalMaximumMS = 1000;
            var mode = (StaticGaborModeOption)((GaborPropertiesDefault)s.GaborProperties).GaborMode;
            (mode.NumLefts, mode.NumRights) = (lefts, 3 - lefts);
            s.Algorithm = algorithm;
            s.ContrastValueSource = new Algorithm.ValueSource.AlgorithmValueSource();
            s.ContrastValueSource.InitializeProperties();
            s.StartAtPreviousThreshold = startAtThreshold;
        });
        var lives = new CSFLivesDifficultyAlgorithm();
        lives.InitializeProperties();
        (lives.NumLives, lives.NumConsecutiveIncorrectToLoseLife) = (1, 1);
        // Runs the fixed-list CSF stage, then a stage that runs the Sub battery, then the end
        // stage. The second argument makes Sub available to run alone later.
        var scene = new TaskScene(new BatteryInfo("Test",
            Stage(new CSFFixedTrialsAlgorithm { Trials = "2, 4, 6" }, 3, false),
            TaskScene.StageInfo<SubBatteryStageInfo>(s => s.BatteryName = "Sub"),
            TaskScene.EndStage()), new[] { new BatteryInfo("Sub", Stage(lives, 0, true)) });
        float start = Time.time;
        KeyAt(start + 2.0f, KeyCode.LeftArrow);       // all three tilt left: right
        KeyAt(start + 5.0f, KeyCode.RightArrow);      // wrong; the third is not answered
        Assert.True(scene.RunUntilFinished(60));      // nor is the second stage's one trial
        Assert.False(scene.Finished[0].IsAborting);

        var trials = Trials(scene, "XRPsysCSF");
        Assert.Equal(new[] { true, false, false }, trials[0].Select(t => t["IsCorrect"].AsBoolean));
        Assert.Equal(new[] { false, false, true }, trials[0].Select(t => t["TimedOut"].AsBoolean));
        Assert.Equal(new[] { 2.0, 4, 6 }, trials[0].Select(t => t["Stimulus"]["Contrast"].AsNumber));   // the default script: the level
        // With all patches tilting left in the first stage, every patch logs a tilt of -5 degrees
        // in Static mode.
        Assert.All(trials[0], t => Assert.Equal((-5.0, "Static"), (t["Stimulus"]["TiltDegrees"].AsNumber, t["Stimulus"]["Mode"].AsString)));
        // The sub stage has no left patches, so its side is Right. Its first level is 6, the first
        // stage's final difficulty, because StartAtPreviousThreshold is set.
        Assert.Equal(("Right", 6), (trials[1].Single()["Side"].AsString, trials[1].Single()["Difficulty"].AsInteger));

        var summaries = Summaries(scene, "XRPsysCSF");
        // The sub stage ends at 5, one below the 6 it was handed, after its single unanswered
        // trial.
        Assert.Equal(new[] { 6, 5 }, summaries.Select(x => x["FinalDifficulty"].AsInteger));
        Assert.Equal(new[] { 1, 0 }, summaries.Select(x => x["NumCorrect"].AsInteger));

        // The threshold holds for the run it was handed to: Sub, loaded once, started alone from the
        // title screen starts its stage at its own level.
        UnityEngine.EventSystems.UiInput.Type(Host.InputScript.Find("userNameField"), TaskScene.User);
        TaskScene.Click("logInButton");
        Assert.True(EngineLoop.RunUntil(() => Host.InputScript.Screen().Contains("batteryDropdown"), 5));
        Host.InputScript.Execute("choose", "batteryDropdown Sub", Console.Out);
        TaskScene.Click("startBatteryButton");
        // Waits for a third CSF log and for the battery to stop, up to 30.
        Assert.True(EngineLoop.RunUntil(() => scene.LogFiles("XRPsysCSF").Length == 3 && !BatteryManager.IsRunningBattery, 30));
        // Run alone, Sub starts at level 1 rather than 5 or 6, because no threshold was handed to
        // this run.
        Assert.Equal(1, Trials(scene, "XRPsysCSF")[2].Single()["Difficulty"].AsInteger);
    }

    [Fact]
    public void T41_XRPsysGlobalMotion_DotsMoveToTheShuffledSidesWithTheCoherenceTheMotionOptionStepsForTheLevel()
    {
        // Three lefts and no rights make every trial move left. With the location override at
        // horizontal location 1 and a 2 degree separation, the log reports an x location of 2
        // degrees.
        var scene = new TaskScene(TaskScene.StageInfo<XRPsysGlobalMotionTaskStageInfo>(s =>
        {
            (s.InterTrialIntervalMaximumMS, s.NumLefts, s.NumRights) = (1000, 3, 0);
            (s.UseLocationOverride, s.HorizontalLocation, s.HorizontalDegreeSeparation) = (true, 1, 2);
            s.Algorithm = new GlobalMotionFixedTrialsAlgorithm { Trials = "2, 4, 6" };
            var coherence = new Algorithm.ValueSource.AlgorithmValueSource();
            coherence.InitializeProperties();
            ((RDK.RdkMotionAlgorithmOptionBase)s.MotionAlgorithm).Coherence = coherence;
        }));
        float start = Time.time;
        KeyAt(start + 2.0f, KeyCode.LeftArrow);       // all three move left: right
        KeyAt(start + 5.0f, KeyCode.RightArrow);      // wrong; the third is not answered
        Assert.True(scene.RunUntilFinished(30));
        Assert.False(scene.Finished[0].IsAborting);

        var trials = Trials(scene, "XRPsysGlobalMotion").Single();
        Assert.Equal(new[] { true, false, false }, trials.Select(t => t["IsCorrect"].AsBoolean));
        Assert.Equal(new[] { false, false, true }, trials.Select(t => t["TimedOut"].AsBoolean));
        Assert.Equal(new[] { 2.0, 4, 6 }, trials.Select(t => t["Stimulus"]["CoherencePercent"].AsNumber));   // the default script: the level
        // Leftward motion logs a direction of 180 degrees.
        Assert.All(trials, t => Assert.Equal((180.0, 2.0), (t["Stimulus"]["DirectionDegrees"].AsNumber, t["Stimulus"]["LocationDegrees"][0].AsNumber)));

        var summary = Summaries(scene, "XRPsysGlobalMotion").Single();
        // Three trials, one correct and one incorrect: the timed-out trial is counted in neither
        // NumCorrect nor NumIncorrect, so 1 + 1 does not make 3.
        Assert.Equal((3, 1, 1, 6), (summary["NumTrials"].AsInteger, summary["NumCorrect"].AsInteger, summary["NumIncorrect"].AsInteger, summary["FinalDifficulty"].AsInteger));
    }

    [Fact]
    public void T41_XRPsysFixationStability_OneTrialPerFlickerDurationSamplesTheGazeAndForcesTheStimulusWhenFixationIsNotHeld()
    {
        // Flicker durations from 1000 to 2000 ms give three trials, at 1000, 1500 and 2000.
        // Fixation is forced after 800 ms, with a 1 degree dead zone.
        var scene = new TaskScene(TaskScene.StageInfo<XRPsysFixationStabilityTaskStageInfo>(s =>
        {
            (s.StimulusFlickerDurationMinimumMS, s.StimulusFlickerDurationMaximumMS) = (1000, 2000);
            (s.ForceStimulusDurationMS, s.CentralFixationDeadzoneRadius) = (800, 1);
        }));
        float start = Time.time;
        EyeTrackerWrapper eyes = null;
        // The stage creates the eye tracker wrapper itself, so the test polls for up to a second
        // until it exists before setting the gaze.
        Assert.True(EngineLoop.RunUntil(() => (eyes = UnityEngine.Object.FindObjectOfType<EyeTrackerWrapper>()) != null, 1));
        eyes.GazeDegrees = new Vector2(3, 0);         // outside the 2 degree radius through the first trial
        EngineLoop.RunFor(start + 2.5f - Time.time);   // forced at 0.8 s; cue, flicker, feedback
        // Gaze returns to the centre for the rest of the run, so the second and third trials hold
        // fixation and are not forced.
        eyes.GazeDegrees = Vector2.zero;
        Assert.True(scene.RunUntilFinished(20));
        Assert.False(scene.Finished[0].IsAborting);

        var trials = Trials(scene, "XRPsysFixationStability").Single();
        Assert.Equal(new[] { 1000, 1500, 2000 }, trials.Select(t => t["FlickerDurationMS"].AsInteger));
        Assert.Equal(new[] { true, false, false }, trials.Select(t => t["Forced"].AsBoolean));
        Assert.Equal(new[] { false, true, true }, trials.Select(t => t["HeldFixation"].AsBoolean));
        Assert.Equal(new[] { 2.0, 0, 0 }, trials.Select(t => t["MeanOffsetDegrees"].AsNumber));   // beyond the 1 degree dead zone
        // A gaze of 3 degrees less the 1 degree dead zone gives the first trial's mean offset of
        // 2, and none of its samples fall within the radius.
        Assert.Equal(0, trials[0]["SamplesWithinRadius"].AsInteger);

        var summary = Summaries(scene, "XRPsysFixationStability").Single();
        Assert.Equal((3, 2), (summary["NumTrials"].AsInteger, summary["NumHeldFixation"].AsInteger));
        // The share pools samples across all trials rather than averaging per-trial shares; it is
        // compared to six decimal places.
        Assert.Equal(trials.Sum(t => t["SamplesWithinRadius"].AsInteger) / (double)trials.Sum(t => t["Samples"].AsInteger), summary["WithinRadiusShare"].AsNumber, 6);
    }

    [Fact]
    public void TrailMakingOverrideSetsPropertiesByNameOrFieldKeyOrTitleAndSkipsTheRest()
    {
        // The override file is named relative to the data folder, where the scene's setup callback
        // writes it before the stage runs.
        var stage = TaskScene.StageInfo<XRPsysTrailMakingTaskStageInfo>(s => s.TaskSettingsOverride.URL = "override.json");
        // Clears earlier messages so the warning checked below comes from this run.
        Debug.Logged.Clear();
        new TaskScene(stage, data => File.WriteAllText(Path.Combine(data, "override.json"),
            "{\"ITIDurationMS\": 1200, \"PostFixationMS\": 90, \"Feedback Duration\": 333, \"MirrorVertical\": true," +
            " \"GridSet\": \"Trails B\", \"Nope\": 1}"));
        EngineLoop.RunFor(2);

        // The file's keys differ from the resource keys they set; each is matched by property
        // name, field key or title.
        Assert.Equal(1200, Resource<int, XRPsysTrailMakingTaskStageInfo>("iTIDuration"));
        Assert.Equal(90, Resource<int, XRPsysTrailMakingTaskStageInfo>("PostFixationBlankDuration"));
        Assert.Equal(333, Resource<int, XRPsysTrailMakingTaskStageInfo>("FeedbackDuration"));
        Assert.True(Resource<bool, XRPsysTrailMakingTaskStageInfo>("MirrorVertical"));
        Assert.Equal("Trails B", Resource<string, XRPsysTrailMakingTaskStageInfo>("GridSet"));
        // TaskGlobalScale is absent from the file and keeps its value of 1.
        Assert.Equal(1f, Resource<float, XRPsysTrailMakingTaskStageInfo>("TaskGlobalScale"));
        // The unmatched key Nope is skipped with a warning, and the rest of the override still
        // applies.
        Assert.Contains(Debug.Logged, l => l.type == LogType.Warning && l.message.Contains("no stage info property matches key 'Nope'"));
        Assert.Equal(new[] { "Trails A", "Trails B" }, XRPsysTrailMakingTaskStageInfo.GetGridSetLabels());
    }

    [Fact]
    public void T41_TrailMaking_TheGridSetsNodesAreTappedInOrderWithErrorsAndTimes()
    {
        string data = SomTaskTests.RunExample("XRPsysTrailMakingTask");   // Trails B by its override file
        var trials = SomTaskTests.Trials(data, "XRPsysTrailMakingTrial");
        // Eleven taps: 3 comes where 2 was due, then 2 and the rest follow in order.
        Assert.Equal("1A32B3C4D5E", string.Concat(trials.Select(t => t["Tapped"].AsString)));
        // Lists the indices of incorrect taps; only the third tap, index 2, is wrong.
        Assert.Equal(new[] { 2 }, trials.Select((t, i) => t["IsCorrect"].AsBoolean ? -1 : i).Where(i => i >= 0));
        Assert.Equal("2", trials[2]["Target"].AsString);                 // node 3 where 2 was due
        Assert.Equal(0.75, trials[0]["TapTime"].AsNumber, 2);            // shown at 1.25 s (fixation, cue, blank)
        // The final tap's trail time is 5.75 s.
        Assert.Equal(5.75, trials.Last()["TrailTime"].AsNumber, 2);
        var summary = SomTaskTests.Summary(data, "XRPsysTrailMaking");
        // Ten nodes reached, which is eleven taps less the one error.
        Assert.Equal(("Trails B", 10, 1), (summary["GridSet"].AsString, summary["NodesReached"].AsInteger, summary["Errors"].AsInteger));
    }

    [Fact]
    public void T41_Perimetry_LocationsAreTestedDownTheLuminancesToTheirThresholdsAndWrittenOut()
    {
        string data = SomTaskTests.RunExample("XRPsysPerimetryTask");    // seen, seen, not seen; not seen; seen x3
        var trials = SomTaskTests.Trials(data, "XRPsysPerimetryTrial");
        // The first location is seen at 1 and 0.5 and missed at 0.25. The second is missed at 1.
        // The third is seen all the way down to 0.25.
        Assert.Equal(new[] { true, true, false, false, true, true, true }, trials.Select(t => t["Seen"].AsBoolean));
        Assert.Equal(new[] { 1, 0.5, 0.25, 1, 1, 0.5, 0.25 }, trials.Select(t => t["Luminance"].AsNumber));
        Assert.Equal(3, trials.Select(t => t["Location"].AsInteger).Distinct().Count());
        // Seen trials log a reaction time of about 300 ms, and a missed trial logs -1.
        Assert.Equal((300, -1), ((int)Math.Round(trials[0]["ReactionTime"].AsNumber), (int)trials[2]["ReactionTime"].AsNumber));
        Assert.All(trials, t => Assert.Equal("Right", t["Eye"].AsString));
        var summary = SomTaskTests.Summary(data, "XRPsysPerimetry");
        // The one false press comes on top of the seven presentations, five of them seen.
        Assert.Equal((7, 5, 1), (summary["Presentations"].AsInteger, summary["Seen"].AsInteger, summary["FalsePresses"].AsInteger));
        var rows = File.ReadAllLines(Path.Combine(data, "Perimetry", "thresholds.csv")).Skip(1).Select(l => l.Split(',')).ToArray();
        Assert.Equal(new[] { "Right,-6,6", "Right,6,6", "Right,0,-6" }, rows.Select(r => string.Join(",", r.Take(3))));   // the input file's order
        // Per the run traced above, each threshold is the lowest luminance seen: 0.5 after three
        // presentations, 0.25 after three, and 0 after a single miss. Sorting makes the check
        // independent of which row got which result.
        Assert.Equal(new[] { "0,1", "0.25,3", "0.5,3" }, rows.Select(r => r[3] + "," + r[4]).OrderBy(r => r));            // threshold, presentations
    }

    [Fact]
    public void PerimetryGridHasNumSpotsSquaredAroundTheFixationPointAndTheMidpoints()
    {
        // Three spots a side, 2 apart, give a 3 by 3 grid with spots at -2, 0 and 2. Midpoints add
        // 4, for 13 places. Zero intervals and fixation time keep the run short.
        var scene = new TaskScene(TaskScene.StageInfo<XRPsysPerimetryTaskStageInfo>(s =>
        {
            (s.GenerateGridFromParameters, s.NumSpots, s.GridSpacing, s.GenerateMidpoints, s.LuminanceList) = (true, 3, 2, true, "1");
            (s.InterTrialIntervalMinimumMS, s.InterTrialIntervalMaximumMS, s.DurableFixationTimeMS) = (0, 0, 0);
        }));
        // Its result is not checked; only the locations written to the log header matter here.
        scene.RunUntilFinished(30);
        var header = LightJson.JsonValue.Parse(File.ReadAllText(scene.LogFiles("XRPsysPerimetryTrial").Single()))["Header"]["StageInfo"];
        var places = header["Locations"].AsJsonArray.Select(l => (l[0].AsNumber, l[1].AsNumber)).ToList();
        Assert.Equal(13, places.Count);
        // The grid runs row by row from the top left, so the centre is at index 4 and the bottom
        // right at index 8.
        Assert.Equal((-2.0, 2.0), places[0]);
        Assert.Equal((0.0, 0.0), places[4]);
        Assert.Equal((2.0, -2.0), places[8]);
        Assert.Equal(new[] { (-1.0, 1.0), (1.0, 1.0), (-1.0, -1.0), (1.0, -1.0) }, places.Skip(9));
    }

    /// <summary>
    /// InitializeProperties sets the stage defaults before Initialize starts a run; the test below
    /// relies on those defaults.
    /// </summary>
    static T Algorithm<T>() where T : IAdaptiveDifficultyAlgorithm, new()
    {
        var algorithm = new T();
        algorithm.InitializeProperties();
        algorithm.Initialize();
        return algorithm;
    }

    [Fact]
    public void AcuityAlgorithmsStepAndStopByTheirStageDefaults()
    {
        // The staircase starts at 1, moves up one level after two correct answers in a row, and
        // down one after a single error.
        var staircase = Algorithm<AcuitySimpleStaircaseAlgorithm>();
        Assert.Equal(1, staircase.Difficulty);
        staircase.SubmitTrialResult(true);
        Assert.Equal(1, staircase.Difficulty);
        Assert.True(staircase.SubmitTrialResult(true));
        Assert.Equal(2, staircase.Difficulty);                    // two hits up one
        staircase.SubmitTrialResult(false);
        Assert.Equal(1, staircase.Difficulty);                    // one error down one

        var fixedTrials = Algorithm<AcuityFixedTrialsAlgorithm>();
        // Each result advances the fixed list whatever the answer, so six submissions step from 1
        // to 7.
        var levels = Enumerable.Range(0, 6).Select(_ => { fixedTrials.SubmitTrialResult(false); return fixedTrials.Difficulty; }).ToList();
        Assert.Equal(new[] { 2, 3, 4, 5, 6, 7 }, levels);
        Assert.False(fixedTrials.SubmitTrialResult(true));         // the list "1, ..., 7" is used up

        // Under the defaults, two errors in a row cost a life, so the fourth error loses the
        // second life and the run ends.
        var lives = Algorithm<AcuityLivesDifficultyAlgorithm>();
        Assert.True(lives.SubmitTrialResult(false));
        Assert.True(lives.SubmitTrialResult(false));              // two errors in a row: one life lost
        Assert.True(lives.SubmitTrialResult(false));
        Assert.False(lives.SubmitTrialResult(false));             // the second life: the run stops
    }
}
