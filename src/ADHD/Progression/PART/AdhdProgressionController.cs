/*
 * Runs a sub-battery of game stages that the player picks from a progression scheme, using a UI
 * scene that is loaded additively and stays loaded across stages. The host calls InitializeAsync
 * once, then GetNextStageToRun and OnStageFinished in turn, and CleanUp at the end.
 * GetNextStageToRun alternates: one call returns a dummy stage, the next shows the selection
 * screen and returns the chosen stage. Each finished stage's output arrives as a
 * "stageDoneShowFeedback" notification and is turned into per-game feedback. That feedback is
 * added to session totals and shown on an end-of-level screen, which posts "feedbackDone" when
 * closed. Progress is saved after each real stage, and a completed session ends with a summary of
 * the accumulated results.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ADHD.CoreNBack;
using ADHD.GoNoGo;
using ADHD.PolyRules;
using ADHD.Progression.UI;
using ADHD.RecollectSpan;
using Stimuli;
using BGC.Scripting;
using LightJson;
using Localization;
using SOM.Core;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace ADHD.Progression.PART
{
    /// <summary>
    /// The fields below carry the current selection from one host call to the next, so the calls
    /// must come in order: the selection first, then the stage's feedback, then OnStageFinished.
    /// </summary>
    public class AdhdProgressionController : IProgressionSubBatteryController
    {
        private readonly GlobalRuntimeContext scriptContext;
        /// <summary>
        /// Identifies the service-provider context that holds the notification center and to which
        /// the progression scene is mapped.
        /// </summary>
        private readonly Guid serviceProviderContextId;

        private readonly AdhdProgressionControllerProperties properties;
        private readonly List<BatteryStageInfo> stages;
        private readonly ProgressionScheme progressionScheme;
        /// <summary>
        /// Holds step completion per session. It is loaded in the constructor and written back to
        /// player data after every real stage and again in CleanUp.
        /// </summary>
        private readonly ProgressionSavedState savedState;
        private readonly NotificationCenter notificationCenter;

        private AdhdProgressionLogger logger;
        private Scene persistentScene;
        private ProgressionUIManager uiManager;
        private bool isLoading;
        /// <summary>
        /// Toggles on each successful GetNextStageToRun call, so the dummy stage and the selected
        /// stages alternate.
        /// </summary>
        private bool inDummyScene = false;
        private bool isQuitting = false;
        private ProgressionScheme.Step curProgressionStep;
        /// <summary>
        /// Stays at -1 until the first selection. A negative value returned by the selection UI
        /// means the player chose to leave.
        /// </summary>
        private int curSelectedStepIndex = -1;
        /// <summary>
        /// Ensures a step's expected run count is added to the cumulative totals only once, even
        /// when the same step reports feedback for several runs.
        /// </summary>
        private bool curProgressionStepNumRunsAddedToFeedback = false;
        private BatteryStageInfo curSelectedBatteryStage;
        /// <summary>
        /// Holds one entry per game for the whole session, so several steps that play the same game
        /// add to a single total.
        /// </summary>
        private Dictionary<ProgressionFeedbackDataGame, ProgressionFeedbackCumulativeData> cumulativeFeedbackDatas = new Dictionary<ProgressionFeedbackDataGame, ProgressionFeedbackCumulativeData>();
        
        // localization
        private const string itemLabelLocalizableSelector = "items-label";
        private const string scoreLabelLocalizableSelector = "score-label";
        /// <summary>
        /// Bound to uiManager in InitializeAsync, so feedback can only be built after
        /// initialization has finished.
        /// </summary>
        private LocalizableStringInline localizableString;

        public AdhdProgressionController(
            ProgressionSubBatteryStageInfo progressionSubBatteryStageInfo,
            AdhdProgressionControllerProperties properties,
            JsonValue progressionSchemeJson,
            List<BatteryStageInfo> stages,
            GlobalRuntimeContext scriptContext,
            Guid serviceProviderContextId)
        {
            this.properties = properties;
            this.scriptContext = scriptContext;
            this.serviceProviderContextId = serviceProviderContextId;
            this.stages = stages;

            logger = new AdhdProgressionLogger(progressionSubBatteryStageInfo, scriptContext);

            notificationCenter = new NotificationCenter();
            // The notification center is registered in this context under the key
            // "notificationCenter", so code resolving that key in the same context gets this
            // instance.
            GlobalServiceProvider.AddResourceToContext(serviceProviderContextId, "notificationCenter", notificationCenter);
            // Stage output is delivered through this notification rather than through
            // OnStageFinished. Its handler ends by posting "feedbackDone".
            notificationCenter.AddListener("stageDoneShowFeedback",
                ShowFeedbackForCurrentStage);

            // Without a configured scheme, the bundled default progression resource is parsed
            // instead.
            if (progressionSchemeJson.IsNull)
            {
                Debug.Log("No progression scheme JSON specified, loading default.");
                progressionSchemeJson =
                    JsonValue.Parse(Resources.Load<TextAsset>("SOM/Progression/defaultProgression").text);
            }

            // Initialize and load saved states
            progressionScheme = new ProgressionScheme(progressionSchemeJson);
            savedState = new ProgressionSavedState(progressionScheme);
            // Loads all saved progress, then clears only the configured session's progress, so
            // that session starts fresh while other sessions keep their data.
            savedState.LoadFromPlayerData(properties.ProgressSaveKey);
            savedState.ClearProgressForSession(properties.ProgressionSessionId);

            // The debug reset runs after loading, so it wipes all saved data, not just the current
            // session's.
            if (properties.DebugOptions is AdhdProgressionDebugPropertiesGroup debugOptions)
            {
                if (debugOptions.ResetSavedData)
                {
                    savedState.Clear();
                }
            }

            // Maps the progression scene to this context so that the scene's components resolve
            // resources from it.
            GlobalServiceProvider.MapSceneToContext(properties.ProgressionSceneName,
                serviceProviderContextId);

            // Logged last so the log records the saved state after the clear and any debug reset.
            logger.LogSessionStarting(savedState);
        }

        public async Task InitializeAsync()
        {
            // Load persisted scene here
            var sceneOp = SceneManager.LoadSceneAsync(properties.ProgressionSceneName, LoadSceneMode.Additive);
            // A default (null) operation is treated as a failed load, and the exception stops
            // initialization.
            if (sceneOp == default)
            {
                throw new Exception("Failed to load scene " + properties.ProgressionSceneName); 
            }
            await sceneOp;

            // The scene is looked up by name after loading. Its ProgressionUIManager is the one UI
            // object used for every later screen.
            persistentScene = SceneManager.GetSceneByName(properties.ProgressionSceneName);
            uiManager = persistentScene.GetComponentInChildren<ProgressionUIManager>();

            // The UI is initialized with a snapshot of the scheme, session id, saved state and
            // progress-bar numbers.
            uiManager.Initialize(GetCurrentProgressionUIConfig());
            
            localizableString = new LocalizableStringInline(uiManager, "");
        }

        public async Task<BatteryStageInfo> GetNextStageToRun()
        {
            // Returning null here, as on the other early exits below, tells the caller there is no
            // stage to run.
            if (!persistentScene.isLoaded)
            {
                Debug.LogError("Scene is not loaded!?");
                return null;
            }

            // The dummy stage has to be the first thing that the progression gives us
            if (!inDummyScene)
            {
                inDummyScene = true;
                return CreateDummyStageInfo();
            }

            // Show stage selection UI and wait for input, or quit early 
            curSelectedStepIndex = await ShowStageSelection();
            // A negative index means the player left the selection screen. The session summary is
            // shown only if every required step of this session is marked complete.
            if (curSelectedStepIndex < 0)
            {
                // Show session feedback UI if completed (player should be able to exit here)
                if (savedState.IsSessionCompleted(properties.ProgressionSessionId))
                {
                    await ShowFeedbackForSession();
                }
                logger.LogEnd(savedState);
                return null;
            }

            // The selection screen must finish minimizing before the chosen stage is resolved and
            // returned.
            await MinimizeStageSelection();
            curProgressionStep = progressionScheme.GetStep(properties.ProgressionSessionId, curSelectedStepIndex);
            if (curProgressionStep == null)
            {
                Debug.LogError("Cannot find step in progression!");
                return null;
            }

            curProgressionStepNumRunsAddedToFeedback = false;
            // A named step is matched by label; an empty name falls back to a position in the
            // stages list. For example, subbatteryStageIndex 2 picks stages[2], and an index past
            // the list's end throws.
            curSelectedBatteryStage = string.IsNullOrEmpty(curProgressionStep.subbatteryStageName)
                ? stages[curProgressionStep.subbatteryStageIndex]
                : FindSubbatteryStageWithName(curProgressionStep.subbatteryStageName);

            logger.LogStartStep(curProgressionStep);

            // Resets the toggle so the next call returns the dummy stage again.
            inDummyScene = false;

            return curSelectedBatteryStage;
        }

        /// <summary>
        /// General stages are matched by StageLabel and other stages by DisplayName, which is the
        /// key compared against the step's subbatteryStageName.
        /// </summary>
        private static string GetSubbatteryStageName(BatteryStageInfo batteryStage)
        {
            if (batteryStage is GeneralBatteryStageInfo generalStage)
            {
                return generalStage.StageLabel;
            }

            return batteryStage.DisplayName;
        }

        private BatteryStageInfo FindSubbatteryStageWithName(string subbatteryStageName)
        {
            // The first stage whose name matches wins, so duplicate names beyond the first are
            // never selected.
            var subbatteryStageInfo = stages.FirstOrDefault(x => GetSubbatteryStageName(x) == subbatteryStageName);
            if (subbatteryStageInfo == null)
            {
                throw new Exception($"Missing battery stage {subbatteryStageName}");
            }

            return subbatteryStageInfo;
        }

        /// <summary>
        /// The dummy stage has no precursor and no target frame rate.
        /// </summary>
        private AdhdProgressionDummyTaskStageInfo CreateDummyStageInfo()
        {
            return new AdhdProgressionDummyTaskStageInfo
            {
                StagePrecursor = new NoStagePrecursor(),
                StageTargetFrameRate = new NoStageTargetFrameRate()
            };
        }

        // Sets up the inital UI (progression screen) and waits for input
        private async Task<int> ShowStageSelection()
        {
            // The UI callback completes the task. TrySetResult ignores any later callbacks, so
            // only the first chosen index counts.
            var tsc = new TaskCompletionSource<int>();
            uiManager.Show(GetCurrentProgressionUIConfig(), properties.IsGamified,  stepIndex =>
            {
                tsc.TrySetResult(stepIndex);
            });

            await tsc.Task;
            // Result is read after the await, so it does not block.
            return tsc.Task.Result;
        }

        private async Task MinimizeStageSelection()
        {
            // Completes when the UI reports that minimizing is done; the int result is only a
            // placeholder for completion.
            var tsc = new TaskCompletionSource<int>();
            uiManager.Minimize(() =>
            {
                tsc.TrySetResult(0);
            });
            await tsc.Task;
        }

        // Creates update config for UI
        private ProgressionUIConfig GetCurrentProgressionUIConfig()
        {
            // A new config is built on each call so the UI sees the current saved state, including
            // steps completed since the last screen.
            return new ProgressionUIConfig
            {
                progressionScheme = progressionScheme,
                progressionSessionId = properties.ProgressionSessionId,
                savedState = savedState,
                progressCurSessionNumber = properties.EndSessionProperties.ProgressBarCurrentSession,
                progressMaxSessionNumber = properties.EndSessionProperties.ProgressBarMaxSession

            };
        }
        
        public async Task OnStageFinished(BatteryStageInfo stageInfo)
        {
            // Dummy stages do not count as progress.
            if (stageInfo is AdhdProgressionDummyTaskStageInfo)
            {
                return;
            }

            // Note - because player has freedom of exit at any point,
            // we need to log here
            savedState.SetStepCompleted(
                properties.ProgressionSessionId,
                curSelectedStepIndex);
            savedState.SaveToPlayerData(properties.ProgressSaveKey);
        }
        
        private void ShowFeedbackForCurrentStage(object data)
        {
            // Null data returns without posting "feedbackDone", unlike the default case below,
            // which posts it.
            if (data == null)
            {
                return;
            }

            ProgressionFeedbackData feedbackData;
            // Each game's output gives localized labels, falling back to the English text when a
            // key is missing, plus an item count and a score. Only Span uses collectedItemVariant
            // 1.
            switch (data)
            {
                case CoreNBackTaskOutput coreNBackTaskOutput:
                    feedbackData = new ProgressionFeedbackData()
                    {
                        game = ProgressionFeedbackDataGame.NBack, 
                        sectionLabel = "NBack",
                        itemsLabel = localizableString.TryLocalizeStringInLine(out var itemLabel,
                            "nback-items-label")
                            ? itemLabel
                            : "Items Collected:",
                        scoreLabel = localizableString.TryLocalizeStringInLine(out var scoreLabel,
                            "nback-score-label")
                            ? scoreLabel
                            : "Attention Score:",
                        itemsValueText = coreNBackTaskOutput.CorrectAndClickedCount.ToString(),
                        scoreValueText = coreNBackTaskOutput.HighestDifficulty.ToString(),
                        taskOutput = coreNBackTaskOutput,
                        collectedItemVariant = 0
                    };
                    break;

                case RecollectSpanTaskOutput recollectSpanTaskOutput:
                    feedbackData = new ProgressionFeedbackData()
                    {
                        game = ProgressionFeedbackDataGame.Span, 
                        sectionLabel = "Span",
                        itemsLabel = localizableString.TryLocalizeStringInLine(out var spanItemLabel,
                            "span-items-label")
                            ? spanItemLabel
                            : "Items Collected",
                        scoreLabel = localizableString.TryLocalizeStringInLine(out var spanScoreLabel,
                            "span-score-label")
                            ? spanScoreLabel
                            : "Memory Score",
                        itemsValueText = recollectSpanTaskOutput.ItemsCollected.ToString(),
                        scoreValueText = recollectSpanTaskOutput.HighestDifficulty.ToString(),
                        taskOutput = recollectSpanTaskOutput,
                        collectedItemVariant = 1
                    };
                    break;

                case PolyRulesTaskOutput polyRulesTaskOutput:
                    feedbackData = new ProgressionFeedbackData()
                    {
                        game = ProgressionFeedbackDataGame.PolyRules,
                        sectionLabel = "PolyRules",
                        itemsLabel = localizableString.TryLocalizeStringInLine(out var polyRulesItemLabel,
                            "polyrules-items-label")
                            ? polyRulesItemLabel
                            : "Items Collected",
                        scoreLabel = localizableString.TryLocalizeStringInLine(out var polyRulesScoreLabel,
                            "polyrules-score-label")
                            ? polyRulesScoreLabel
                            : "Flexibility Score",
                        itemsValueText = polyRulesTaskOutput.CorrectCount.ToString(),
                        scoreValueText = polyRulesTaskOutput.TotalScore.ToString("F1"),
                        taskOutput = polyRulesTaskOutput,
                        collectedItemVariant = 0,
                        taskFailed = polyRulesTaskOutput.FailedTask,
                        repeatingTask = polyRulesTaskOutput.ShouldRepeat
                    };
                    break;

                case GoNoGoTaskOutput goNoGoTaskOutput:
                    feedbackData = new ProgressionFeedbackData()
                    {
                        game = ProgressionFeedbackDataGame.GoNoGo,
                        sectionLabel = "GoNoGo",
                        itemsLabel = localizableString.TryLocalizeStringInLine(out var goNoGoItemLabel,
                            "gonogo-items-label")
                            ? goNoGoItemLabel
                            : "Items Collected",
                        scoreLabel = localizableString.TryLocalizeStringInLine(out var goNoGoScoreLabel,
                            "gonogo-score-label")
                            ? goNoGoScoreLabel
                            : "Inhibition Score",
                        itemsValueText = goNoGoTaskOutput.CollectibleCorrectCount.ToString(),
                        scoreValueText = goNoGoTaskOutput.TotalScore.ToString("F1"),
                        taskOutput = goNoGoTaskOutput,
                        collectedItemVariant = 0,
                        taskFailed = goNoGoTaskOutput.FailedTask,
                        repeatingTask = goNoGoTaskOutput.ShouldRepeat
                    };
                    break;

                // Unknown output types still post "feedbackDone", so whatever waits on the
                // feedback can continue.
                default:
                    Debug.LogWarning("No feedback data provided, skipping feedback.");
                    DoneFeedbackForCurrentStage();
                    return;
            }

            // The output is accumulated before display, so the run count shown includes this run.
            // For example, the second NBack output of a session shows a count of 2 against the
            // current step's expectedNumberOfRuns.
            var accumulateData = AccumulateFeedbackData(feedbackData);
            logger.LogFeedback(feedbackData);
            
            // Every branch must end in DoneFeedbackForCurrentStage, either at once or through the
            // screen's close callback.
            switch (properties.EndLevelScreenProperties)
            {
                case AdhdProgressionNoEndLevelScreen:
                    DoneFeedbackForCurrentStage();
                    break;
                case AdhdProgressionDefaultEndLevelScreen:
                    uiManager.ShowEndStageFeedback(feedbackData, 
                        accumulateData.taskOutputs.Count, 
                        curProgressionStep.expectedNumberOfRuns, 
                        DoneFeedbackForCurrentStage,
                        properties.IsGamified);
                    break;
                // The success/fail screen receives its configuration object along with the
                // feedback.
                case AdhdSuccessFailEndLevelScreen failScreen:
                    uiManager.ShowEndStageSuccessFailFeedback(feedbackData, 
                        DoneFeedbackForCurrentStage,
                        failScreen,
                        properties.IsGamified);
                    break;
                default:
                    // A null EndLevelScreenProperties is logged and falls back to the default
                    // screen.
                    Debug.LogError(
                    $"End Level Screen Property of type {properties.EndLevelScreenProperties?.GetType().Name} has not " +
                                   "been properly set up, using default");
                    
                    uiManager.ShowEndStageFeedback(feedbackData, 
                        accumulateData.taskOutputs.Count, 
                        curProgressionStep.expectedNumberOfRuns, 
                        DoneFeedbackForCurrentStage,
                        properties.IsGamified);
                    break;
            }
        }

        private ProgressionFeedbackCumulativeData AccumulateFeedbackData(ProgressionFeedbackData feedbackData)
        {
            // The first output for a game creates its entry and copies that output's labels and
            // item variant; later outputs for the game only add task outputs.
            if (!cumulativeFeedbackDatas.TryGetValue(feedbackData.game, out var accumulateData))
            {
                accumulateData = new ProgressionFeedbackCumulativeData()
                {
                    game = feedbackData.game,
                    scoreLabel = feedbackData.scoreLabel,
                    itemsLabel = feedbackData.itemsLabel,
                    scoreValueText = "",
                    itemsValueText = "",
                    totalNumExpectedRuns = 0,
                    taskOutputs = new List<TaskPattern.ITaskOutput>(),
                    collectedItemVariant = feedbackData.collectedItemVariant
                };
                cumulativeFeedbackDatas.Add(feedbackData.game, accumulateData);
            }

            accumulateData.taskOutputs.Add(feedbackData.taskOutput);
            // Example: a step expecting 3 runs that reports 3 NBack outputs adds 3 to
            // totalNumExpectedRuns once, not 9. A later NBack step expecting 2 raises it to 5.
            if (!curProgressionStepNumRunsAddedToFeedback)
            {
                accumulateData.totalNumExpectedRuns += curProgressionStep.expectedNumberOfRuns;
                curProgressionStepNumRunsAddedToFeedback = true;
            }

            return accumulateData;
        }

        private void DoneFeedbackForCurrentStage()
        {
            // Posted with no sender or data. It signals that the end-of-level feedback has closed.
            notificationCenter.PostNotification("feedbackDone", null, null);
        }

        private async Task ShowFeedbackForSession()
        {
            // Aggregate data and copy
            foreach (var cumulativeFeedbackData in cumulativeFeedbackDatas.Values)
            {
                // Each list holds only its game's output type, because entries are keyed by the
                // game set from the type switch, so the Cast calls match.
                switch (cumulativeFeedbackData.game)
                {
                    case ProgressionFeedbackDataGame.NBack:
                    {
                        var taskOutputs = cumulativeFeedbackData.taskOutputs.Cast<CoreNBackTaskOutput>().ToList();
                        cumulativeFeedbackData.itemsValueText = taskOutputs.Sum(x => x.CorrectAndClickedCount).ToString();
                        // Items are summed and scores averaged over all runs. For example,
                        // HighestDifficulty values 4 and 5 give "4.5".
                        cumulativeFeedbackData.scoreValueText = taskOutputs.Average(x => x.HighestDifficulty).ToString("F1");
                        break;
                    }
                    case ProgressionFeedbackDataGame.Span:
                    {
                        var taskOutputs = cumulativeFeedbackData.taskOutputs.Cast<RecollectSpanTaskOutput>().ToList();
                        cumulativeFeedbackData.itemsValueText = taskOutputs.Sum(x => x.ItemsCollected).ToString();
                        cumulativeFeedbackData.scoreValueText = taskOutputs.Average(x => x.HighestDifficulty).ToString("F1");
                        break;
                    }
                    case ProgressionFeedbackDataGame.PolyRules:
                    {
                        var taskOutputs = cumulativeFeedbackData.taskOutputs.Cast<PolyRulesTaskOutput>().ToList();
                        cumulativeFeedbackData.itemsValueText = taskOutputs.Sum(x => x.CorrectCount).ToString();
                        // The PolyRules session score also uses the session's expected runs, not
                        // just the runs completed.
                        cumulativeFeedbackData.scoreValueText =
                            PolyRulesTaskOutput.CalculateSessionScore(
                                taskOutputs,
                                cumulativeFeedbackData.totalNumExpectedRuns).ToString("F1");
                        break;
                    }
                    case ProgressionFeedbackDataGame.GoNoGo:
                    {
                        var taskOutputs = cumulativeFeedbackData.taskOutputs.Cast<GoNoGoTaskOutput>().ToList();
                        cumulativeFeedbackData.itemsValueText = taskOutputs.Sum(x => x.CollectibleCorrectCount).ToString();
                        cumulativeFeedbackData.scoreValueText =
                            GoNoGoTaskOutput.CalculateSessionScore(taskOutputs).ToString("F1");
                        break;
                    }
                }
            }

            // The list is taken after the text fields are updated, so both the log and the screen
            // receive the aggregated values.
            var cumulativeData = cumulativeFeedbackDatas.Values.ToList();

            logger.LogSessionFeedback(cumulativeData);
                
            switch (properties.EndSessionScreenProperties)
            {
                // Waits until the player closes the summary screen before returning.
                case AdhdProgressionDefaultEndSessionScreen:
                    var endSessionScreenTsc = new TaskCompletionSource<int>();
                    uiManager.ShowSessionFeedback(cumulativeData,
                        () => { endSessionScreenTsc.TrySetResult(0); },
                        properties.IsGamified);
                    await endSessionScreenTsc.Task;
                    break;
                case AdhdProgressionNoEndSessionScreen:
                    await Task.CompletedTask;
                    break;
                // A missing or unknown end-of-session setting logs an error and behaves like the
                // default screen.
                default:
                    Debug.LogError(
                        $"End Session Screen Property of type {properties.EndSessionScreenProperties?.GetType().Name} has not " +
                        "been properly set up, using default");
                    var endSessionSessionDefaultScreenTsc = new TaskCompletionSource<int>();
                    uiManager.ShowSessionFeedback(cumulativeData,
                        () => { endSessionSessionDefaultScreenTsc.TrySetResult(0); },
                        properties.IsGamified);
                    await endSessionSessionDefaultScreenTsc.Task;
                    break;
            }
        }

        // Called at end of sub battery - Unload the scene data here
        public void CleanUp()
        {
            // Saves again before unloading, so progress is stored even if the sub-battery ends
            // without a finished stage.
            savedState.SaveToPlayerData(properties.ProgressSaveKey);

            if (persistentScene.isLoaded)
            {
                // The unload is started but not awaited.
                SceneManager.UnloadSceneAsync(persistentScene);
            }
        }
    }
}
