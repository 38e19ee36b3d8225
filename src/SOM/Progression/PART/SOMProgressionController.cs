/*
 * Drives SOM progression between game stages. It loads an additive progression scene, and
 * successive GetNextStageToRun calls alternate between returning a placeholder dummy stage and, on
 * the following call, showing the stage selection UI and returning the battery stage the user
 * picked. Progress is loaded from player data at construction, updated by OnStageFinished and
 * saved there and in CleanUp. Before returning a picked stage, it counts the SOM task stages
 * inside it, gathers their button instrument keys and registers an activity setup coordinator in
 * the service context. InitializeAsync must finish before GetNextStageToRun is called, and CleanUp
 * ends the session.
 */
using Cysharp.Threading.Tasks;
using LightJson;
using SOM.Core;
using SOM.Downloadable;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

namespace SOM.Progression.PART
{
    /// <summary>
    /// Controller for showing progression UI for SOM and transitioning to selected tasks.
    /// Note that the splash screen scene being shown first doesn't go through this controller.
    /// </summary>
    public class SOMProgressionController : IProgressionSubBatteryController
    {
        private readonly BGC.Scripting.GlobalRuntimeContext scriptContext;
        private readonly Guid serviceProviderContextId;
        private readonly SOMProgressionControllerProperties properties;
        /// <summary>
        /// Candidate battery stages; a selected progression task is matched to one of these by
        /// stage label or display name.
        /// </summary>
        private readonly List<Stimuli.BatteryStageInfo> stages;
        private readonly NotificationCenter notificationCenter;
        private readonly ProgressionScheme progressionScheme;
        private readonly ProgressionSavedState savedState;

        private Scene progressionScene;
        private ProgressionUIManager uiManager;
        private bool isLoading;
        /// <summary>
        /// True after a dummy stage has been returned, so the next GetNextStageToRun call shows
        /// stage selection instead of another dummy.
        /// </summary>
        private bool inDummyScene;
        /// <summary>
        /// Set when the user cancels selection; later GetNextStageToRun calls return null.
        /// </summary>
        private bool isQuitting;
        /// <summary>
        /// Bundle currently loaded for the upcoming genre, released when another genre's bundle
        /// replaces it or in CleanUp.
        /// </summary>
        private DownloadableAssetBundle loadedGenreBundle;
        /// <summary>
        /// Started just before stage selection and handed to the UI config, so bundle loading runs
        /// while the selection is shown.
        /// </summary>
        private UniTask genreLoadingTask;

        /// <summary>
        /// Static, so every instance shares it; it is set true on construction and false when the
        /// user cancels, and dummy stages carry its inverse as their unload flag.
        /// </summary>
        public static bool ShouldKeepGameSceneLoaded { get; private set; }

        /// <summary>
        /// which level is selected by the user,
        /// use a invalid negative index as the default value indicating user quitted the game
        /// </summary>
        private (int g, int l, int s) selectedLevel = (-1, -1, -1);

        public SOMProgressionController(
            Stimuli.ProgressionSubBatteryStageInfo progressionSubBatteryStageInfo,
            SOMProgressionControllerProperties properties, 
            JsonValue progressionSchemeJson,
            List<Stimuli.BatteryStageInfo> stages, 
            BGC.Scripting.GlobalRuntimeContext scriptContext, 
            Guid serviceProviderContextId)
        {
            this.properties = properties;
            this.scriptContext = scriptContext;
            this.serviceProviderContextId = serviceProviderContextId;
            this.stages = stages;
            
            ShouldKeepGameSceneLoaded = true;
            notificationCenter = new NotificationCenter();
            // Registered in the service context under "notificationCenter" and also passed to the
            // UI in ShowStageSelection.
            GlobalServiceProvider.AddResourceToContext(serviceProviderContextId, "notificationCenter", notificationCenter);

            if (progressionSchemeJson.IsNull)
            {
                Debug.Log("No progression scheme JSON specified, loading default.");
                // Hacky way to load default.
                var progressionSchemeTextAsset = Resources.Load<TextAsset>(
                    "SOM/Progression/defaultProgression");
                progressionSchemeJson = JsonValue.Parse(progressionSchemeTextAsset.text);
            }
            progressionScheme = new(progressionSchemeJson);
            savedState = new(progressionScheme);
            // Order matters for the result: stored progress is loaded, then adjusted for DayId,
            // then the debug override is applied on top.
            savedState.LoadFromPlayerData(properties.ProgressSaveKey);

            savedState.SetProgressToStartOfDay(properties.DayId);

            // Applies only when the debug group is chosen. The task index is passed minus one, so
            // an OverrideTaskIndex of 3 sends task index 2; a null or "None" group skips this.
            if (properties.DebugOptions is SomProgressionDebugPropertiesGroup debugOptions)
                savedState.SetTaskCompleted(debugOptions.OverrideGenreIndex,
                    debugOptions.OverrideLessonIndex, debugOptions.OverrideTaskIndex - 1);
        }

        public async Task InitializeAsync()
        {
            var sceneName = properties.ProgressionSceneName;

            // LoadSceneAsync returns null when the scene cannot be loaded, such as a name not in
            // the build, and that is turned into an exception.
            var loadOperation = SceneManager.LoadSceneAsync(sceneName, LoadSceneMode.Additive);
            if (loadOperation == null)
            {
                throw new Exception("Failed to load scene " + sceneName);
            }
            
            await loadOperation;

            // The scene and its ProgressionUIManager are looked up only after loading completes,
            // as GetNextStageToRun needs both.
            progressionScene = SceneManager.GetSceneByName(sceneName);
            uiManager = progressionScene.GetComponentInChildren<ProgressionUIManager>();
        }

        public async Task<Stimuli.BatteryStageInfo> GetNextStageToRun()
        {
            // A default Scene before InitializeAsync completes reports not loaded, so calls made
            // too early log an error and return null.
            if (!progressionScene.isLoaded)
            {
                Debug.LogError("Scene is not loaded!?");
                return null;
            }

            if (isQuitting)
            {
                // unexpected call after user selected to quit
                return null;
            }

            // Example sequence: the first call returns a dummy and sets inDummyScene; the second
            // shows selection and returns the chosen stage; the third returns a dummy again, and
            // so on.
            if (inDummyScene)
            {
                genreLoadingTask = LoadCurrentGenreAssetBundle();
                await ShowStageSelection();

                // All three indices negative, matching the initial (-1, -1, -1), means the
                // selection was cancelled.
                if (selectedLevel is { g: < 0, l: < 0, s: < 0 })
                {
                    // user cancelled stage selection
                    isQuitting = true;
                    ShouldKeepGameSceneLoaded = false;  // exit game immediately on stage finished
                    // return a dummy progression task to mark the task is being run, 
                    // the GetNextStageToRun() will be called again to ensure finished state propagating up
                    return CreateDummyStageInfo();
                }

                var task = progressionScheme.GetTask(selectedLevel.g, selectedLevel.l, selectedLevel.s);
                // When the scheme has no such task, null is returned and inDummyScene stays true,
                // so the next call shows selection again.
                if (task == null) return null;

                var result = PrepareNextActivityStageToRun(task.subbatteryStageName);
                inDummyScene = false;
                return result;
            }

            inDummyScene = true;
            return CreateDummyStageInfo();
        }

        /// <summary>
        /// General stages are matched by StageLabel, every other stage by DisplayName.
        /// </summary>
        private static string GetBatteryStageName(Stimuli.BatteryStageInfo batteryStage)
        {
            return batteryStage is Stimuli.GeneralBatteryStageInfo generalStage
                ? generalStage.StageLabel
                : batteryStage.DisplayName;
        }

        private Stimuli.BatteryStageInfo PrepareNextActivityStageToRun(string subbatteryStageName)
        {
            // Only the first stage with a matching name is used; no match throws.
            var task = stages.FirstOrDefault(x => GetBatteryStageName(x) == subbatteryStageName);
            if (task == null)
            {
                throw new Exception("Missing battery stage " + subbatteryStageName);
            }

            // Register buttons to be shared with the game.
            var buttonInstrumentConfigKeys = new HashSet<string>();

            var stageCount = GetSomStageCountAndCollectButtonKeys(task, buttonInstrumentConfigKeys);

            // The coordinator gets the number of SOM task stages and the distinct button keys
            // across all of them.
            var activitySetupCoordinator = new SomActivitySetupCoordinator(stageCount, buttonInstrumentConfigKeys.ToList());
            GlobalServiceProvider.AddResourceToContext(serviceProviderContextId, "activitySetup", activitySetupCoordinator);

            return task;
        }

        /// <summary>
        /// Recursively counts SOM task stages and adds their button keys to the shared set. A SOM
        /// task counts 1, a sub-battery sums its children, a conditional sub-battery throws, and
        /// any other stage counts 0. For example, a sub-battery holding two SOM tasks and one other
        /// stage gives 1 + 1 + 0 = 2.
        /// </summary>
        private int GetSomStageCountAndCollectButtonKeys(Stimuli.BatteryStageInfo batteryStageInfo, HashSet<string> buttonInstrumentConfigKeys)
        {
            if (batteryStageInfo is Stimuli.SomTaskStageInfo somStageInfo)
            {
                CollectButtonInstrumentKeys(somStageInfo, buttonInstrumentConfigKeys);
                return 1;
            }

            if (batteryStageInfo is Stimuli.SubBatteryStageInfo subBatteryStageInfo)
            {
                var subBattery = subBatteryStageInfo.GetBattery();
                var subStages = subBattery.Stages;
                var stageCount = 0;
                foreach (var s in subStages)
                {
                    stageCount += GetSomStageCountAndCollectButtonKeys(s, buttonInstrumentConfigKeys);
                }

                return stageCount;
            }

            if (batteryStageInfo is Stimuli.ConditionalSubBatteryStageInfo conditional)
            {
                throw new Exception("Conditional Subbatteries for SOM are not supported (no proper transition implementation for it)");
            }

            return 0;
        }

        /// <summary>
        /// Builds each supported task type's dataset from its tracks JSON, trials JSON, tracks
        /// asset bundle and trial list to read the buttons it uses; the set drops keys repeated
        /// across tasks. A SOM task type other than MART, SMET or listening adds no keys but is
        /// still counted.
        /// </summary>
        private void CollectButtonInstrumentKeys(Stimuli.SomTaskStageInfo somStageInfo, HashSet<string> buttonInstrumentConfigKeys)
        {
            if (somStageInfo is Stimuli.MARTTaskStageInfo martStageInfo)
            {
                var buttons = SOM.MART.MARTTaskDataSource.CreateDataset(
                    martStageInfo.GetTracksJsonOrLoadDefault(),
                    martStageInfo.GetTrialsJsonOrLoadDefault(),
                    martStageInfo.TracksAssetBundle,
                    martStageInfo.GetTrialsList()
                ).GetAllUsedButtons();

                foreach (var btn in buttons)
                {
                    buttonInstrumentConfigKeys.Add(btn.instrumentConfigKey);
                }
            }
            else if (somStageInfo is Stimuli.SMETTaskStageInfo smetStageInfo)
            {
                var buttons = SOM.SMET.SMETTaskDataSource.CreateDataset(
                    smetStageInfo.GetTracksJsonOrLoadDefault(),
                    smetStageInfo.GetTrialsJsonOrLoadDefault(),
                    smetStageInfo.TracksAssetBundle,
                    smetStageInfo.GetTrialsList()
                ).GetAllUsedButtons();

                foreach (var btn in buttons)
                {
                    buttonInstrumentConfigKeys.Add(btn.instrumentConfigKey);
                }
            }
            else if (somStageInfo is Stimuli.SOMListeningTaskStageInfo listeningStageInfo)
            {
                var buttons = SOM.Listening.SOMListeningTaskDataSource.CreateDataset(
                    listeningStageInfo.GetTracksJsonOrLoadDefault(),
                    listeningStageInfo.GetTrialsJsonOrLoadDefault(),
                    listeningStageInfo.TracksAssetBundle,
                    listeningStageInfo.GetTrialsList()
                ).GetAllUsedButtons();

                foreach (var btn in buttons)
                {
                    buttonInstrumentConfigKeys.Add(btn.instrumentConfigKey);
                }
            }
        }

        /// <summary>
        /// A placeholder stage with no precursor and no target frame rate; it asks to unload the
        /// game scene only after the user has cancelled.
        /// </summary>
        private Stimuli.SOMProgressionDummyTaskStageInfo CreateDummyStageInfo()
        {
            return new Stimuli.SOMProgressionDummyTaskStageInfo
            {
                StagePrecursor = new Stimuli.NoStagePrecursor(),
                StageTargetFrameRate = new Stimuli.NoStageTargetFrameRate(),
                SOMGameProperties = new() {
                    WantToUnloadGameSceneOnFinish = !ShouldKeepGameSceneLoaded
                }
            };
        }

        private async Task ShowStageSelection()
        {
            // Completed by the UI callback, turning the callback-based selection into an awaitable
            // step.
            var tsc = new TaskCompletionSource<int>();
            uiManager.ShowStageSelection(new ProgressionUIConfig
            {
                progressionScheme = progressionScheme,
                savedState = savedState,
                notificationCenter = notificationCenter,
                splashDuration = (float)properties.SplashDuration,
                loadingTask = genreLoadingTask
            }, (g, l, s) =>
            {
                selectedLevel = (g, l, s);
                // TrySetResult keeps a repeated callback from throwing, though each call still
                // overwrites selectedLevel.
                tsc.TrySetResult(0);
            });
            await tsc.Task;

            // The UI is hidden only after a choice arrives, including a cancel.
            uiManager.HideForTask();
        }

        private async UniTask LoadCurrentGenreAssetBundle()
        {
            // Nothing loads when the next genre index is past the last genre or its bundle name
            // has no match.
            if (savedState.NextGenreIndex >= progressionScheme.genres.Count)
                return;

            var bundleName = progressionScheme.genres[savedState.NextGenreIndex].preloadAssetBundleName;
            var bundle = properties.GetAssetBundleByName(bundleName);
            if (bundle == null)
                return;

            if (loadedGenreBundle != null)
            {
                // Bundles are static singletons in SOMProgressionControllerProperties, so the same
                // genre yields the same object and is not reloaded.
                if (ReferenceEquals(loadedGenreBundle, bundle))
                    return;

                loadedGenreBundle.ReleaseBundle();
            }

            // Stored before the load is awaited, so a later call or CleanUp sees it even while
            // loading is still in progress.
            loadedGenreBundle = bundle;
            await bundle.LoadBundleAsync();
        }

        public async Task OnStageFinished(Stimuli.BatteryStageInfo stageInfo)
        {
            // early return for dummy stage or invalid task
            if (stageInfo is Stimuli.SOMProgressionDummyTaskStageInfo ||
                selectedLevel.g < 0 || selectedLevel.l < 0 || selectedLevel.s < 0)
                return;

            // Progress is written to player data right after each finished real stage, not only in
            // CleanUp.
            savedState.SetTaskCompleted(selectedLevel.g, selectedLevel.l, selectedLevel.s);
            savedState.SaveToPlayerData(properties.ProgressSaveKey);
        }

        public void CleanUp()
        {
            // Saves progress, starts unloading the progression scene without awaiting it, and
            // releases any loaded genre bundle.
            savedState.SaveToPlayerData(properties.ProgressSaveKey);

            if (progressionScene.isLoaded)
            {
                SceneManager.UnloadSceneAsync(progressionScene);
            }

            loadedGenreBundle?.ReleaseBundle();
        }
    }
    
    /// <summary>
    /// The attributes define the editable fields and their defaults: a 2.0 second splash, save key
    /// "SOMProgress" and day "day1".
    /// </summary>
    [BGC.Parameters.PropertyChoiceTitle("SOM", "SOMProgressionControllerProperties")]
    [BGC.Parameters.DoubleFieldDisplay("SplashDuration", "Splash Screen Duration", 
        2.0, double.MinValue, double.MaxValue, "s")]
    [BGC.Parameters.StringFieldDisplay("ProgressSaveKey", "Progression Data Save Key", "SOMProgress")]
    [BGC.Parameters.StringFieldDisplay("DayId", "Day ID", "day1")]
    public class SOMProgressionControllerProperties : BGC.Parameters.CommonPropertyGroup, Stimuli.IProgressionControllerProperties
    {
        /// <summary>
        /// Fixed scene name that InitializeAsync loads additively and looks up by name.
        /// </summary>
        public string ProgressionSceneName => "SOMProgressionScene";

        public SOM.Downloadable.DownloadableAssetBundle BundleBluesOrgan => bundleBluesOrgan;
        public SOM.Downloadable.DownloadableAssetBundle BundleClassical => bundleClassical;
        public SOM.Downloadable.DownloadableAssetBundle BundleFunk => bundleFunk;
        public SOM.Downloadable.DownloadableAssetBundle BundleJazz => bundleJazz;
        public SOM.Downloadable.DownloadableAssetBundle BundleLatin => bundleLatin;
        public SOM.Downloadable.DownloadableAssetBundle BundlePotw => bundlePotw;
        public SOM.Downloadable.DownloadableAssetBundle BundleRock => bundleRock;

        [BGC.Parameters.DisplayInputField("SplashDuration")]
        public double SplashDuration { get; set; }

        [BGC.Parameters.DisplayInputField("ProgressSaveKey")]
        public string ProgressSaveKey { get; set; }

        [BGC.Parameters.DisplayInputField("DayId")]
        public string DayId { get; set; }
        
        /// <summary>
        /// Chooses between the empty group and the debug group; the controller applies the
        /// overrides only for the debug group.
        /// </summary>
        [BGC.Parameters.PropertyGroupTitle("Debug Options", "")]
        [BGC.Parameters.AppendSelection(typeof(SomProgressionNullGroup), typeof(SomProgressionDebugPropertiesGroup))]
        public BGC.Parameters.CommonPropertyGroup DebugOptions { get; set; }
        
        /// <summary>
        /// Static instances shared by every properties object, which is what lets
        /// LoadCurrentGenreAssetBundle compare bundles by reference.
        /// </summary>
        private static readonly DownloadableAssetBundle bundleBluesOrgan = new DownloadableAssetBundle()
        {
            BundleName = "somtracksbluesorgan",
            DisplayName = "Audio 1"
        };
        private static readonly DownloadableAssetBundle bundleClassical = new DownloadableAssetBundle()
        {
            BundleName = "somtracksclassical",
            DisplayName = "Audio 2"
        };
        private static readonly DownloadableAssetBundle bundleFunk = new DownloadableAssetBundle()
        {
            BundleName = "somtracksfunk",
            DisplayName = "Audio 3"
        };
        private static readonly DownloadableAssetBundle bundleJazz = new DownloadableAssetBundle()
        {
            BundleName = "somtracksjazz",
            DisplayName = "Audio 4"
        };
        private static readonly DownloadableAssetBundle bundleLatin = new DownloadableAssetBundle()
        {
            BundleName = "somtrackslatin",
            DisplayName = "Audio 5"
        };
        private static readonly DownloadableAssetBundle bundlePotw = new DownloadableAssetBundle()
        {
            BundleName = "somtrackspotw",
            DisplayName = "Audio 6"
        };
        private static readonly DownloadableAssetBundle bundleRock = new DownloadableAssetBundle()
        {
            BundleName = "somtracksrock",
            DisplayName = "Audio 7"
        };
        /// <summary>
        /// Declared after the bundle fields because static initializers run in textual order; if
        /// placed earlier, the bundle fields would still be null here.
        /// </summary>
        private static readonly Dictionary<string, DownloadableAssetBundle> allAssetBundles 
            = new()
        {
            { bundleBluesOrgan.BundleName, bundleBluesOrgan },
            { bundleClassical.BundleName, bundleClassical },
            { bundleFunk.BundleName, bundleFunk },
            { bundleJazz.BundleName, bundleJazz },
            { bundleLatin.BundleName, bundleLatin },
            { bundlePotw.BundleName, bundlePotw },
            { bundleRock.BundleName, bundleRock }
        };
        /// <summary>
        /// Returns null for a name not in the table, which LoadCurrentGenreAssetBundle treats as
        /// nothing to load.
        /// </summary>
        public DownloadableAssetBundle GetAssetBundleByName(string bundleName)
        {
            return allAssetBundles.GetValueOrDefault(bundleName);
        }
    }
    
    [BGC.Parameters.PropertyChoiceTitle("None", "None")]
    public class SomProgressionNullGroup : BGC.Parameters.CommonPropertyGroup
    {
    }
    
    /// <summary>
    /// All three overrides have a minimum of 0 in the editor; OverrideTaskIndex is passed to
    /// SetTaskCompleted minus one.
    /// </summary>
    [BGC.Parameters.PropertyChoiceTitle("Enable Debug", "SomProgressionDebugPropertiesGroup")]
    [BGC.Parameters.IntFieldDisplay("OverrideGenreIndex", "Override Genre Index", 
        0, 0, int.MaxValue, "")]
    [BGC.Parameters.IntFieldDisplay("OverrideLessonIndex", "Override Lesson Index", 
        0, 0, int.MaxValue, "")]
    [BGC.Parameters.IntFieldDisplay("OverrideTaskIndex", "Override Task Index",
        0, 0, int.MaxValue, "")]
    public class SomProgressionDebugPropertiesGroup : BGC.Parameters.CommonPropertyGroup
    {
        [BGC.Parameters.DisplayInputField("OverrideGenreIndex")]
        public int OverrideGenreIndex { get; set; }
        
        [BGC.Parameters.DisplayInputField("OverrideLessonIndex")]
        public int OverrideLessonIndex { get; set; }

        [BGC.Parameters.DisplayInputField("OverrideTaskIndex")]
        public int OverrideTaskIndex { get; set; }
    }
}
