/*
 * Decides which screen the app shows. Each window state maps to a Unity scene that is loaded
 * additively, activated, given its references, and slid in over a snapshot of the previous screen.
 * Every screen change goes through SetWindowState, which runs one SetWindow coroutine at a time.
 * Requests made during a running switch are queued and run in order by that same coroutine before
 * it reports completion. A stack of earlier scenes lets a screen be pushed over another and popped
 * back later without reloading it. The many Initiate and Push methods only choose a window state
 * and pass a callback that starts the panel or task once its scene is ready, while startup shows
 * Settings, may warn about recalibration, and then checks a JSON file for a battery to run
 * automatically.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using BGC.Audio;
using BGC.IO;
using BGC.MonoUtility.Interpolation;
using BGC.UI.Dialogs;
using BGC.UI.Panels;
using Cognitive.CorsiBlocks;
using Cognitive.DogsAndMonkeys;
using BGC.Users;
using Pod;
using Serialization;
using ACT.Drawing;
using ACT.Question;
using ACT.TrailMaking;
using ACT.WordList;
using BGC.Scripting;
using BGC.Study;
using Lameback;
using Newtonsoft.Json.Linq;
using UnityEngine;
using Stimuli;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.Serialization;
using LightJson;
using BGC.MonoUtility;
using Cognitive;
using KnowledgeBuilder;
using SimpleStimulusResponse.PART;
using MURI.Task;
using DMCC.Task;
using JALTANEX.Task;
using BACK2.Task;


using MuriMulti.Starter;
using System.Threading.Tasks;
using ER40;
using Cysharp.Threading.Tasks;
using PolyRules;
using ACT.QAAQ;
using SpatialRelease;
using REABX;
using DSI;
using Audiometry;
using ACT.OpenInterval;
using ACT.CustomSelection;
using SpaceRace;
using PL.Periphery;
using PL;
using PL.TL;
using PL.LandoltC;
using PodLuminanceCalibration;

/// <summary>
/// Runs as a MonoBehaviour so it can start coroutines. Its serialized fields must be assigned in
/// the scene, because Awake calls Initialize on both dialogs and then requests the first window
/// before anything else runs.
/// </summary>
public class MenuManager : MonoBehaviour {
	
	[Header("Modals")]
	[SerializeField] private ModalDialog                     modalDialog;
	[SerializeField] private ModalListDialog                 modalListDialog;
	/// <summary>
	/// Given to the Settings and Instructions panels by PreAwakeSceneInitialization. CheckVersion
	/// hides it once the startup checks are done.
	/// </summary>
	[SerializeField] private StatusPanel                     statusPanel;
	/// <summary>
	/// Axis along which both the outgoing snapshot and the incoming panel slide. Every
	/// ModePanelTranslator built in this class uses it, so both movements stay on the same line.
	/// </summary>
	[SerializeField] private Axis                            panelAxis;
	/// <summary>
	/// Holds a frozen image of the outgoing screen. The old look can then slide away while the new
	/// scene is already live underneath. StartCopyPanel fills it before each animated change.
	/// </summary>
	[SerializeField] private CopyPanel                       copyPanel;
	/// <summary>
	/// Duration passed to every panel lerp, for the outgoing copy and the incoming panel alike.
	/// Both movements therefore start and finish together.
	/// </summary>
	[SerializeField] private float                           flipTime = 0.3f;
  
    /// <summary>
    /// MAX means no window has been shown yet, and SetWindow reads that to place the first panel
    /// without animation. The value is updated before the new scene loads, so during a switch it
    /// already names the state being shown.
    /// </summary>
    WindowState currentWindowState = WindowState.MAX;
	/// <summary>
	/// Scenes kept behind the current one by PushCurrentWindowState. PopWindowState returns to the
	/// top entry and reuses its already-loaded scene instead of loading it again.
	/// </summary>
	readonly Stack<WindowStackEntry> windowStack = new Stack<WindowStackEntry>();

    /// <summary>
    /// When true, scenes loaded from then on are recorded in parallellyLoadedScenes. Leaving such a
    /// scene later neither deactivates nor unloads it.
    /// </summary>
    public bool LoadStatesInParallel { get; set; }
    readonly string ACETaskComponents = "StandaloneRequiredComponents";
    /// <summary>
    /// Every scene loaded while LoadStatesInParallel was on, in load order. The list is cleared
    /// only after those scenes are unloaded together in SetWindow.
    /// </summary>
    List<Scene> parallellyLoadedScenes = new List<Scene>();

    int framerateChangeRequestToken = -1;

    /// <summary>
    /// Null before the first scene loads. It is also null mid-switch, after the old scene is
    /// deactivated and before the new load finishes.
    /// </summary>
    Scene? currentScene;
    /// <summary>
    /// One-shot flag. When set, the next PushCurrentWindowState saves nothing and clears the flag,
    /// so exactly one push-style change leaves the stack as it was.
    /// </summary>
    bool subvertNextWindowPush;

    /// <summary>
    /// Guards CheckAutoLaunch so any second call returns at once, even when the first call found no
    /// configuration file.
    /// </summary>
    bool autoLaunchChecked;

    /// <summary>
    /// Used only in Start for the recalibration dialog. Each lookup falls back to a built-in
    /// English string when TryGetLocalizedText finds nothing.
    /// </summary>
    PlatformStringInLineLocalizable platformStringInLineLocalizable;

    /// <summary>
    /// Requests that arrived while a SetWindow coroutine was running. SetWindow takes them first
    /// in, first out, after finishing its own switch.
    /// </summary>
    readonly Queue<SetWindowParams> pendingSetWindowQueue = new Queue<SetWindowParams>();

    /// <summary>
    /// Pairs a scene with the window state it was shown for, so a pop can restore both at once.
    /// </summary>
    struct WindowStackEntry {
		public readonly Scene        scene;
        public readonly WindowState  windowState;

        public WindowStackEntry(Scene scene, WindowState windowState) {
			this.scene = scene;
            this.windowState = windowState;
        }
	}

    /// <summary>
    /// Captures every SetWindowState argument, so a deferred request later runs exactly as it was
    /// called.
    /// </summary>
    struct SetWindowParams {
        public WindowState windowState;
        public ShowPanelMode mode;
        public Scene? scene;
        public string sceneName;
        public Action<string> beforeSceneLoadCallback;
        public Action<Scene> initializationCallback;
    }


    /// <summary>
    /// Each value names one screen. GetScene turns a value into a scene name and throws for any
    /// value it does not list, so a state used without an explicit scene name needs a case there.
    /// MAX serves as the no-window sentinel and has no scene.
    /// </summary>
    public enum WindowState {
	    Title,
	    Battery,
	    Assessments,
	    Hub,
	    TestAudio,

        //Retro Lymph+ Assessment Tasks
        QAAQTask, QCCQTask, SRTask, DSITask, DigitSequenceTask, DialTask, YesNoTask, OpenInvervalTask, REABXTask,

        Settings, Manage, ViewReports, Break, Input, Survey, Instructions, SoundLevelWarning, Report, Visualization,
        MatrixReasoning,
        DogsAndMonkeys, CorsiBlocks,
        DrawingTask,
        TrailMakingTask,
        WordListTask,
        QuestionTask,
        PodInitialization,
        CustomSelectionTask,
        PipesTask,
        Avdat,
        ReadingSpeed,
        SpaceRace,
        SpaceRaceTutorial,
        CancellationTask,
        LetterNumberTask,
        NBackTask,
        FlankerTask,
        RuleSwitchTask,

        PL_Assessments, PL_ABTask, PL_YesNoTask, PL_PeripheryTask, PL_TLTask, PL_LandoltCTask,
        PL_Luminance, PL_VisualCalibration,
        Pod_ViewCalibration,

        PasatPlusTask,

    	// MURI Tasks
    	MuriHubTask,
    	
    	// DMCC Tasks
    	DmccAxCptTask,
    	DmccCuedTaskSwitchingTask,
    	DmccSternbergTask,
    	DmccStroopTask,

    	// JALTANEX Tasks
        DalbeViaTask,
        LanneVoTask,
        VelveTorTask,
        
    	// BACK2 Tasks
        Back2Task,
        
    	// MURI MULTI Tasks
        MuriMultiTask,
        
    	// MURI STARTER Tasks
    	NewMuriStarterTask,
    	
    	// MURI Tasks
    	NewMuriHubTask,
    	
    	// DMCC Tasks
    	NewDmccAxCptTask,
    	NewDmccCuedTaskSwitchingTask,
    	NewDmccSternbergTask,
    	NewDmccStroopTask,

    	// JALTANEX Tasks
        NewDalbeViaTask,
        NewLanneVoTask,
        NewVelveTorTask,
        
    	// BACK2 Tasks
        NewBack2Task,
        
    	// MURI MULTI Tasks
        NewMuriMultiTask,
        MatchToSampleTask,
        CoreKnowledgeBuilderTask,

        CoreSpanTask,
        CoreNBackTask,

        EFMatHubTask,
        EFMatCancellationTask,
        EFMatCountermandingTask,
        EFMatFlankerTask,
        EFMatRuleSwitchTask,
        EFMatMagnitudeTask,
        EFMatStroopTask,
        EFMatCorsiTask,
        EFMatCorsiDistractorTask,
        EFMatNumberLineTask,
        EFMatPasatTask,
        EFMatFluencyTask,

        VideoTask,

        SimpleStimulusResponseTask,
        MotTask,
        UfovTask,
        GaborContourTask,
        GaborContourTutorial,
        VisionResultsScreen,
        ER40Task,

        Pod_YesNoTask, Pod_OpenIntervalTask, Pod_CustomSelectionTask, Pod_AmbientNoiseMonitoring,
	    Pod_AmbientNoiseMonitoringFollowup,
	    ControlledEditor,
	    
        // NIH Toolbox  tasks
        SunAndMoonTask, UFOTask, TriangleTraceTask,

        KnowledgeBuildersTask,
        
        GamifiedDirectionTask, DirectionTask,
        VoiceTask, GamifiedVoiceTask,
        ForagingTask,
        CoreTutorialTask,
        CoreTro,
        AdhdProgressionDummyTask,
        
        // Poly rules
        PolyRulesTask, PolyRulesGamifiedTask,

        // Go No Go
        GoNoGoTask, GoNoGoGamifiedTask,

        // Recollect New
        RecollectSpanTask, RecollectSpanGamifiedTask, RecollectNBackGamifiedTask,
        CoreGiltTask,
        CoreEVTTask,
        MNReadTask,
        NewMNReadTask,

        ChegssTask,

        // Free Speech Mobile Adapter
        MARTTask,
        SMETTask,

        // Spatial Orienting Measure
        SOMListeningTask,
        SOMProgressionDummyTask,
        SkinningTask,
        
        XRPsysBaseTask,
        XRPsysAcuityTask,
        XRPsysPerimetryTask,
        XRPsysMNReadTask,
        XRPsysGlobalMotionTask,
        XRPsysCSFTask,
        XRPsysFixationStabilityTask,
        XRPsysTrailMakingTask,
        /// <summary>
        /// RDK Tester Studies
        /// </summary>
        
        RdkTesterTask,
	    
        /// <summary>
        /// Its scene name is read from ProtocolManager at lookup time rather than taken from a
        /// fixed string.
        /// </summary>
        TrackHub,
	    
	    MAX
    }

    /// <summary>
    /// The dialogs are initialized before the first window request is made. The Settings request
    /// here starts the first SetWindow coroutine, and CheckAutoLaunch later waits for that
    /// coroutine to finish.
    /// </summary>
    void Awake() {
		platformStringInLineLocalizable = new PlatformStringInLineLocalizable("","",true);
        modalDialog.Initialize();
        modalListDialog.Initialize();
         // Prevent screen from starting on title as it is then in the way of the bootstrapper text 
        SetWindowState(WindowState.Settings);
    }

    /// <summary>
    /// Runs the recalibration check and then hands off to CheckVersion. It does so either directly
    /// or from the dialog's callback, so the auto-launch check does not begin until the notice has
    /// been answered.
    /// </summary>
    void Start() {
        // Perform general startup checks
        if (Calibration.RecalibrationNeeded) {
            // The flag is cleared before the dialog opens, so this check shows the notice only
            // once.
            Calibration.RecalibrationNeeded = false;

            ModalDialog.ShowSimpleModal(
                ModalDialog.Mode.OkOnly,
                platformStringInLineLocalizable.TryGetLocalizedText(out string headerText, "recalibration-header") ? headerText : "Recalibration",
                platformStringInLineLocalizable.TryGetLocalizedText(out string bodyText, "recalibration-body") ?bodyText :  "The calibration procedures and data have changed. It is recommended you recalibrate.",
                _ => CheckVersion()
            );
        } else {
            CheckVersion();
        }
    }

    /// <summary>
    /// Hides the status panel and moves straight on to the auto-launch check. No other work happens
    /// here.
    /// </summary>
    void CheckVersion() {
        statusPanel.gameObject.SetActive(false);

        // Check if we should automatically launch an assessment battery on clean launch
        CheckAutoLaunch();
    }

    /// <summary>
    /// async void, so no caller awaits it, and every exception inside is caught and logged instead
    /// of escaping. The steps stop at the first problem. A missing file returns quietly. A
    /// non-object, a missing or blank battery name, a failed user creation or login, or an unknown
    /// battery each log an error and stop.
    /// </summary>
    async void CheckAutoLaunch() {
        // Prevent multiple calls from executing
        if (autoLaunchChecked) {
            return;
        }
        autoLaunchChecked = true;

        try {
            // Looks for autolaunch.json in the Batteries data folder. Without that file, startup
            // simply continues with the Settings screen.
            var autoLaunchPath = DataManagement.PathForDataFile("Batteries", "autolaunch.json");
            Debug.Log($"Checking for autolaunch configuration at: {autoLaunchPath}");
            if (!System.IO.File.Exists(autoLaunchPath)) {
                return;
            }
            // A parse error throws and is handled by the catch below. The null check rejects
            // content that parses but does not yield a JSON object.
            JsonObject autoLaunchConfig = (JsonObject)JsonValue.Parse(System.IO.File.ReadAllText(autoLaunchPath));
            if (autoLaunchConfig == null) {
                Debug.LogError("Autolaunch configuration is not a valid JSON object.");
                return;
            }
            if (!autoLaunchConfig.ContainsKey("batteryName")) {
                Debug.LogError("Autolaunch configuration missing 'batteryName' key.");
                return;
            }
            // The user name defaults when AsString gives null. Example: {"batteryName": " Daily "}
            // with no userName logs in user "autolaunch" and runs battery "Daily" after trimming.
            var userName = autoLaunchConfig["userName"].AsString ?? "autolaunch";
            userName = userName.Trim();
            var batteryName = autoLaunchConfig["batteryName"].AsString;
            if (string.IsNullOrWhiteSpace(batteryName)) {
                Debug.LogError("Autolaunch configuration has an empty 'batteryName'.");
                return;
            }
            batteryName = batteryName.Trim();

            // Wait for startup system state set windows to finish
            await UniTask.WaitUntil(()=>activeSetWindowCoroutine == null || activeSetWindowCoroutine.IsComplete);

            // Login/create user as specified
            if (!PlayerData.UserExists(userName) && !PlayerData.AddUser(userName)) {
                Debug.LogError($"Failed to create user '{userName}' for autolaunch.");
                return;
            }
            if (!PlayerData.LogIn(userName)) {
                Debug.LogError($"Failed to log in user '{userName}' for autolaunch.");
                return;
            }

            // Locate the assessment battery
            var battery = BatterySerialization.GetBattery(batteryName);
            if (battery == null) {
                Debug.LogError($"Battery '{batteryName}' specified in autolaunch configuration does not exist.");
                return;
            }

            // Launch the battery in the background
            Debug.Log($"Autolaunching battery '{batteryName}' for user '{userName}'.");
            // Awaiting the run keeps any exception it throws inside this try, where it is logged.
            await BatteryManager.RunBattery(battery, this, null);

        }
        catch (Exception e) {
            Debug.LogError($"Error reading autolaunch configuration: {e.Message}");
        }

       
    }

    /// <summary>
    /// The coroutine currently running SetWindow. While it is not complete, new requests are queued
    /// instead of started.
    /// </summary>
    CoroutineStatus activeSetWindowCoroutine;
	/// <summary>
	/// Single entry point for every screen change, and switches never overlap. A call made while a
	/// switch runs is queued with all its arguments and executed later by that same coroutine, so
	/// callbacks fire in call order. Example: asking for Instructions and then Break back to back
	/// shows Instructions first, and Break's callback runs only after Instructions' callback.
	/// </summary>
	public void SetWindowState(WindowState windowState, ShowPanelMode mode = ShowPanelMode.Slide,
	    Scene? scene = null, string sceneName = null,
        Action<string> beforeSceneLoadCallback = null,
		Action<Scene> initializationCallback = null) {
        // If there's an active coroutine in progress, delay this command until after it's completed
		if (activeSetWindowCoroutine != null && !activeSetWindowCoroutine.IsComplete) {
			pendingSetWindowQueue.Enqueue(new SetWindowParams{
			    windowState = windowState,
			    mode = mode,
			    scene = scene,
			    sceneName = sceneName,
			    beforeSceneLoadCallback = beforeSceneLoadCallback,
			    initializationCallback = initializationCallback
            });
		} else {
			// CoroutineStatus wraps the iterator so IsComplete can be polled, both here and by
			// CheckAutoLaunch.
			activeSetWindowCoroutine = new CoroutineStatus(SetWindow(windowState, mode, scene, sceneName, beforeSceneLoadCallback, initializationCallback));
			StartCoroutine(activeSetWindowCoroutine.RunCoroutine());
		}
    }

    /// <summary>
    /// Saves the current scene on the stack, then shows the new state with the Inferior slide. When
    /// SetWindow checks the stack, the saved entry's state matches the current one. The covered
    /// scene is therefore only deactivated, not unloaded.
    /// </summary>
    public void PushWindowState(WindowState windowState, Action<Scene> initializationCallback = null) {
		PushCurrentWindowState();
		SetWindowState(windowState, ShowPanelMode.Inferior, initializationCallback: initializationCallback);
	}

    /// <summary>
    /// The next PushCurrentWindowState, whether called directly or through PushWindowState, saves
    /// nothing. PushWindowState still switches screens as usual.
    /// </summary>
    public void SubvertNextWindowPush() { subvertNextWindowPush = true; }

    public void PushCurrentWindowState() {
        if (subvertNextWindowPush) {
            subvertNextWindowPush = false;
            return;
        }

        // Nothing is saved before the first scene exists. Nothing is saved either when called
        // mid-switch, while currentScene is null.
        if (currentScene != null) windowStack.Push(new WindowStackEntry((Scene) currentScene, currentWindowState));
    }

	/// <summary>
	/// An empty stack does nothing. Otherwise the saved scene is shown with the Superior slide and
	/// reused without loading, and PreAwakeSceneInitialization runs on it again. Trace: on Title,
	/// PushWindowState(Battery) makes the stack [Title], and Title is kept because the top entry
	/// matches. A pop empties the stack, so when Battery is left no entry matches it and its scene
	/// is unloaded. With skipSetWindowState the entry is dropped and the screen stays.
	/// </summary>
	public void PopWindowState(bool skipSetWindowState = false) {
		if (windowStack.Count > 0) {
            var entry = windowStack.Pop();
            if (!skipSetWindowState) {
                SetWindowState(entry.windowState, ShowPanelMode.Superior, entry.scene);
            }
        }			
	}
	
	/// <summary>
	/// Forgets every saved entry. Later pops then do nothing until new entries are pushed.
	/// </summary>
	public void ClearWindowStack() {
	    windowStack.Clear();
	}
	
	/// <summary>
	/// Opens the battery editor over the current screen and fills in the named battery once the
	/// editor scene is ready.
	/// </summary>
	public void PushBatteryToEditor(string batteryName) {
		PushWindowState(WindowState.Battery, scene => scene.GetMonoBehaviour<BatteryCustomizationUI>().FillSelectedBattery(batteryName));
	}

	/// <summary>
	/// Performs one switch, then drains the pending queue by running the next request inside
	/// itself. The order is: wait for system initialization, snapshot the old screen, and
	/// deactivate the old scene. Then load or reuse the new scene, activate and wire it, and move
	/// focus. Finally unload the old scene if no stack entry needs it, animate, run the caller's
	/// callback, and take the next queued request.
	/// </summary>
	IEnumerator SetWindow(WindowState windowState, ShowPanelMode mode, Scene? scene, string sceneName, Action<string> beforeSceneLoadCallback, Action<Scene> initializationCallback) {
        // Make sure the core infrastructure is initialized before continuing
        if (!SystemInitializer.InitializationComplete) {
	        // Requests made before SystemInitializer finishes wait here. They still occupy the
	        // coroutine slot, so any later requests queue behind them.
	        yield return new WaitUntil(() => SystemInitializer.InitializationComplete);
        }

        // Load the appropriate scene if applicable
        bool isFirstWindow = currentWindowState == WindowState.MAX;
        // No slide happens for the very first scene or for ShowInstantly. The snapshot is taken
        // here, while the old scene is still active and visible.
        bool sliding = currentScene != null && mode != ShowPanelMode.ShowInstantly;
        if (sliding) StartCopyPanel();

        Scene? oldScene = null;
        bool clearOldSceneFromMemory = false;
        if (currentScene != null) {
            // The old scene is kept loaded when the top stack entry has the same state, which is
            // what PushCurrentWindowState has just saved. Only the window state is compared, not
            // the scene itself.
            bool isSameStackEntry = windowStack.Count > 0 && windowStack.Peek().windowState == currentWindowState;
            bool isLoadedInParallel = LoadStatesInParallel && parallellyLoadedScenes.Contains((Scene) currentScene);
            // A scene loaded while LoadStatesInParallel is on stays active and loaded. oldScene
            // also stays null, so that scene gets no FocusLost call further down.
            if (!isLoadedInParallel) {
                if (!isSameStackEntry) {
                    clearOldSceneFromMemory = true;
                }
                oldScene = currentScene;
                ((Scene) oldScene).SetActive(false);
                currentScene = null;
            }
        }
	    
	    currentWindowState = windowState;
        // A given scene, as PopWindowState passes, is reused without loading.
        // beforeSceneLoadCallback is not called on this path.
        if (scene != null) {
            currentScene = scene;
        } else {
            // An explicit sceneName overrides the mapping. InitiateHub relies on this, because
            // GetScene has no Hub case and would throw.
            if (string.IsNullOrEmpty(sceneName)) sceneName = GetScene(windowState);

            try {
                // Exceptions from caller callbacks are logged and swallowed. The switch still
                // completes, and the queue keeps moving.
                beforeSceneLoadCallback?.Invoke(sceneName);
            } catch (Exception e) {
                Debug.LogException(e);
            }

            // Load the scene additively
            Scene? loadedScene = null;
            UnityAction<Scene, LoadSceneMode> onSceneLoaded = null;
            // The new scene is identified by name as Unity reports it loaded. The handler removes
            // itself once it sees that name.
            onSceneLoaded = (loaded, loadMode) => {
                if (loaded.name == sceneName) {
                    loadedScene = loaded;
                    SceneManager.sceneLoaded -= onSceneLoaded;
                }
            };
            SceneManager.sceneLoaded += onSceneLoaded;

            // Loaded additively, so the manager's own scene and any kept scenes remain loaded.
            var loadTask = SceneManager.LoadSceneAsync(sceneName, LoadSceneMode.Additive);
            yield return loadTask;

            // If no loaded scene carried the name, this exception ends the coroutine. Nothing
            // after it runs, including the callback and the queued requests.
            if (loadedScene == null)
                throw new ArgumentException($"Cannot find scene named {sceneName}");

            currentScene = loadedScene;

            // Set the loaded scene as the active scene
            SceneManager.SetActiveScene(loadedScene.Value);

            if (LoadStatesInParallel) parallellyLoadedScenes.Add(loadedScene.Value);
        }

        // Handle animating panel
        bool flipRight = true;
        switch (mode) {
            case ShowPanelMode.Slide:
            case ShowPanelMode.FadeIn:
            case ShowPanelMode.Inferior:
                flipRight = true;
                break;
            case ShowPanelMode.Superior:
            case ShowPanelMode.FadeOut:
                flipRight = false;
                break;
            case ShowPanelMode.ShowInstantly:
                break;
            default:
                flipRight = true;
                Debug.LogError($"Unrecognized ShowPanelMode: {mode}");
                break;
        }
	    // The copy slides out over flipTime. When it finishes, it releases the VSync request made
	    // in StartCopyPanel and drops its focus.
	    if (sliding) copyPanel.LerpHandler.Activate(flipTime,
			new ModePanelTranslator(Direction.Backward, panelAxis, flipRight ? Orientation.Negative : Orientation.Positive), null,
			panel => {
                FramerateManager.instance.ReleaseVSync(FramerateManager.RequestHierarchy.Animation);
                panel.FocusLost();
            });

		((Scene) currentScene).SetActive(true);

        // Runs after activation but before focus changes and the caller's callback, so menu panels
        // have their references before they are used.
        PreAwakeSceneInitialization(windowState, (Scene) currentScene);

        // The old panel loses focus before the new one gains it.
        if (oldScene != null) ((Scene) oldScene).GetMonoBehaviour<ModePanel>().FocusLost();
        var newCurrentModePanel = ((Scene) currentScene).GetMonoBehaviour<ModePanel>();
        newCurrentModePanel.FocusAcquired();

        if (clearOldSceneFromMemory) {
            bool oldSceneLoadedInParallel = parallellyLoadedScenes.Contains((Scene) oldScene);
            // Unloading is awaited, so the caller's callback runs only after the old scene is
            // gone.
            yield return SceneManager.UnloadSceneAsync((Scene) oldScene);
            // The old scene can only be in the parallel list here if LoadStatesInParallel was
            // turned off after it loaded. In that case every still-loaded parallel scene is
            // unloaded and the list is reset.
            if (oldSceneLoadedInParallel) {
                foreach (var parallelScene in parallellyLoadedScenes) {
                    if (!parallelScene.isLoaded) continue;
                    yield return SceneManager.UnloadSceneAsync(parallelScene);
                }
                parallellyLoadedScenes.Clear();
            }
        }

        // The first window and ShowInstantly put the panel at its resting position. Otherwise the
        // panel slides in from the side opposite to where the copy leaves.
        if (mode == ShowPanelMode.ShowInstantly || isFirstWindow) newCurrentModePanel.RectTransform.localPosition = Vector2.zero;
        else {
            var translator = new ModePanelTranslator(Direction.Forward, panelAxis, flipRight ? Orientation.Positive : Orientation.Negative);
            newCurrentModePanel.LerpHandler.Activate(flipTime, translator, null, null);
            // Applies the translator at progress 0 right away, putting the panel at its starting
            // offset before the lerp advances.
            translator.CallAction(0);
        }

        try {
            // The callback receives the now-current scene. This is where the Initiate methods
            // start their task or panel.
            initializationCallback?.Invoke((Scene) currentScene);
        } catch (Exception e) {
            Debug.LogException(e);
        }

        // Only one item is taken here, but the nested SetWindow repeats this check. The whole
        // queue therefore runs in order inside this one coroutine, and activeSetWindowCoroutine
        // stays incomplete until the queue is empty.
        if (pendingSetWindowQueue.Count > 0) {

            var nextSetWindowParams = pendingSetWindowQueue.Dequeue();
            yield return SetWindow(nextSetWindowParams.windowState, nextSetWindowParams.mode, nextSetWindowParams.scene, nextSetWindowParams.sceneName, nextSetWindowParams.beforeSceneLoadCallback, nextSetWindowParams.initializationCallback);
        }
    }

    /// <summary>
    /// Loads the hub scene with the given name and completes once the scene is initialized.
    /// </summary>
    /// <param name="sceneName">The name of the hub task scene.</param>
    /// <returns>Hub scene instance.</returns>
	public Task<Scene> InitiateHub(string sceneName) {
		// The task completes from SetWindow's callback. That happens after the hub scene is active
		// and the previous scene, if not kept, has been unloaded.
		var tcs = new TaskCompletionSource<Scene>();
        SetWindowState(WindowState.Hub, ShowPanelMode.Inferior, sceneName: sceneName, initializationCallback: scene => tcs.SetResult(scene));
		return tcs.Task;
    }

    /// <summary>
    /// Like most Initiate methods below, it only picks a window state, uses the Inferior slide, and
    /// starts the panel from the initialization callback. The stage info and script context are
    /// captured by the lambda and used only once the scene is ready.
    /// </summary>
    public void InitiateInstructions(InstructionsStageInfo instructionsStageInfo, GlobalRuntimeContext scriptContext) {
        SetWindowState(WindowState.Instructions, ShowPanelMode.Inferior,
            initializationCallback: scene => scene.GetMonoBehaviour<InstructionsPanelUI>().ShowInstructions(instructionsStageInfo, scriptContext));
    }

    /// <summary>
    /// Takes no stage data. The dialog is shown as soon as its scene is ready.
    /// </summary>
    public void InitiateSoundLevelWarning() {
        SetWindowState(WindowState.SoundLevelWarning, ShowPanelMode.Inferior,
            initializationCallback: scene => scene.GetMonoBehaviour<SoundLevelDialog>().Show());
    }

	public void InitiateSpaceRaceTutorial(SpaceRaceTutorialStageInfo tutorialStageInfo, GlobalRuntimeContext scriptContext) {
		SetWindowState(WindowState.SpaceRaceTutorial, ShowPanelMode.Inferior,
			initializationCallback: scene => scene.GetMonoBehaviour<SpaceRaceEngineTutorial>().StartSpaceRaceInstructions(tutorialStageInfo, scriptContext));
	}

    public void InitiateSurvey(SurveyStageInfo surveyStageInfo, GlobalRuntimeContext scriptContext) {
        SetWindowState(WindowState.Survey, ShowPanelMode.Inferior,
            initializationCallback: scene => scene.GetMonoBehaviour<SurveyPanelUI>().StartSurvey(surveyStageInfo, scriptContext));
    }

    public void InitiateAudioTest(TestAudioStageInfo audioStageInfo, GlobalRuntimeContext scriptContext) {
        SetWindowState(WindowState.TestAudio, ShowPanelMode.Inferior,
            initializationCallback: scene => scene.GetMonoBehaviour<TestAudioPanelUI>().TestAudio(audioStageInfo, scriptContext));
    }

    public void InitiateVisualization(AssessmentInfo assessmentInfo, GlobalRuntimeContext scriptContext) {
        SetWindowState(WindowState.Visualization, ShowPanelMode.Inferior,
            initializationCallback: scene => scene.GetMonoBehaviour<VisualizationPanelUI>().ShowVisualization(assessmentInfo, scriptContext));
    }

    /// <summary>
    /// The component looked up with GetMonoBehaviour must exist in the scene that GetScene names
    /// for this state. The same holds for every Initiate method that follows.
    /// </summary>
    public void InitiateDogsAndMonkeys(DogsAndMonkeysStageInfo dogsAndMonkeysStageInfo, GlobalRuntimeContext scriptContext) {
        SetWindowState(WindowState.DogsAndMonkeys, ShowPanelMode.Inferior,
            initializationCallback: scene => scene.GetMonoBehaviour<DogsAndMonkeysEngine>()
                .PrepareAssessment(dogsAndMonkeysStageInfo, scriptContext));
    }

    public void InitiateCorsiBlocks(CorsiBlocksStageInfo corsiBlocksStageInfo, GlobalRuntimeContext scriptContext) {
        SetWindowState(WindowState.CorsiBlocks, ShowPanelMode.Inferior,
            initializationCallback: scene => scene.GetMonoBehaviour<NeoCorsiBlocksEngine>().PrepareAssessment(corsiBlocksStageInfo, scriptContext));
    }

    public void InitiateDrawingTask(DrawingBaseStageInfo stageInfo, GlobalRuntimeContext scriptContext)
    {
        SetWindowState(WindowState.DrawingTask, ShowPanelMode.Inferior,
            initializationCallback: scene => scene.GetMonoBehaviour<DrawingTaskEngine>().BeginTask(stageInfo, scriptContext));
    }
    
    public void InitiateTrailMakingTask(TrailMakingBaseStageInfo stageInfo, GlobalRuntimeContext scriptContext)
    {
        SetWindowState(WindowState.TrailMakingTask, ShowPanelMode.Inferior,
            initializationCallback: scene => scene.GetMonoBehaviour<TrailMakingTaskEngine>().BeginTask(stageInfo, scriptContext));
    }
    
    public void InitiateWordListTask(WordListBaseStageInfo stageInfo, GlobalRuntimeContext scriptContext)
    {
        SetWindowState(WindowState.WordListTask, ShowPanelMode.Inferior,
            initializationCallback: scene => scene.GetMonoBehaviour<WordListTaskEngine>().BeginTask(stageInfo, scriptContext));
    }
	
    /// <summary>
    /// The only task entry here that also passes this manager to its engine, as the third argument
    /// of BeginTask.
    /// </summary>
    public void InitiateQuestionTask(QuestionBaseStageInfo stageInfo, GlobalRuntimeContext scriptContext)
    {
        SetWindowState(WindowState.QuestionTask, ShowPanelMode.Inferior,
            initializationCallback: scene => scene.GetMonoBehaviour<QuestionTaskEngine>().BeginTask(stageInfo, scriptContext, this));
    }

    public void InitiateAvdatTask(AvdatStageInfo stageInfo, GlobalRuntimeContext scriptContext)
    {
	    SetWindowState(WindowState.Avdat, ShowPanelMode.Inferior,
            initializationCallback: scene => scene.GetMonoBehaviour<AvdatTaskEngine>().BeginTask(stageInfo, scriptContext));
    }

    public void InitiateCancellationTask(CancellationTaskStageInfo stageInfo, GlobalRuntimeContext scriptContext) {
        SetWindowState(WindowState.CancellationTask, ShowPanelMode.Inferior,
            initializationCallback: scene => scene.GetMonoBehaviour<D2Engine>().BeginTask(stageInfo, scriptContext));
    }

    public void InitiateLetterNumberTask(LetterNumberStageInfo stageInfo, GlobalRuntimeContext scriptContext) {
        SetWindowState(WindowState.LetterNumberTask, ShowPanelMode.Inferior,
            initializationCallback: scene => scene.GetMonoBehaviour<LetterNumberSpanEngine>().BeginTask(stageInfo, scriptContext));
    }

    public void InitiateFlankerTask(FlankerStageInfo stageInfo, GlobalRuntimeContext scriptContext) {
        SetWindowState(WindowState.FlankerTask, ShowPanelMode.Inferior,
            initializationCallback: scene => scene.GetMonoBehaviour<FlankerEngine>().BeginTask(stageInfo, scriptContext));
    }

	public void InitiateNBackTask(NBackStageInfo stageInfo, GlobalRuntimeContext scriptContext) {
		SetWindowState(WindowState.NBackTask, ShowPanelMode.Inferior,
			initializationCallback: scene => scene.GetMonoBehaviour<LameBackBase>().BeginNBackTask(stageInfo, scriptContext));
	}

	public void InitiateRuleSwitchTask(RuleSwitchStageInfo stageInfo, GlobalRuntimeContext scriptContext) {
		SetWindowState(WindowState.RuleSwitchTask, ShowPanelMode.Inferior,
			initializationCallback: scene => scene.GetMonoBehaviour<RuleSwitchEngine>().BeginTask(stageInfo, scriptContext));
	}

	public void InitiatePasatPlusTask(PasatPlusStageInfo stageInfo, GlobalRuntimeContext scriptContext) {
		SetWindowState(WindowState.PasatPlusTask, ShowPanelMode.Inferior,
			initializationCallback: scene => scene.GetMonoBehaviour<PasatPlusEngine>().BeginTask(stageInfo, scriptContext));
    }
    
    /// <summary>
    /// The MURI, DMCC, JALTANEX, BACK2 and multi-task starters below share one shape. Each has its
    /// own window state and mode-panel type, and BeginTask receives the stage info and script
    /// context.
    /// </summary>
    public void InitiateMuriHubTask(MuriHubTaskStageInfo stageInfo, GlobalRuntimeContext scriptContext) {
	    SetWindowState(WindowState.MuriHubTask, ShowPanelMode.Inferior,
		    initializationCallback: scene => scene.GetMonoBehaviour<MuriHubTaskModePanel>().BeginTask(stageInfo, scriptContext));
    }
    
    public void InitiateDmccAxCptTask(DmccAxCptTaskStageInfo stageInfo, GlobalRuntimeContext scriptContext) {
	    SetWindowState(WindowState.DmccAxCptTask, ShowPanelMode.Inferior,
		    initializationCallback: scene => scene.GetMonoBehaviour<DmccAxCptTaskModePanel>().BeginTask(stageInfo, scriptContext));
    }
    
    public void InitiateDmccCuedTaskSwitchingTask(DmccCuedTaskSwitchingTaskStageInfo stageInfo, GlobalRuntimeContext scriptContext) {
	    SetWindowState(WindowState.DmccCuedTaskSwitchingTask, ShowPanelMode.Inferior,
		    initializationCallback: scene => scene.GetMonoBehaviour<DmccCuedTaskSwitchingTaskModePanel>().BeginTask(stageInfo, scriptContext));
    }
    
    public void InitiateDmccSternbergTask(DmccSternbergTaskStageInfo stageInfo, GlobalRuntimeContext scriptContext) {
	    SetWindowState(WindowState.DmccSternbergTask, ShowPanelMode.Inferior,
		    initializationCallback: scene => scene.GetMonoBehaviour<DmccSternbergTaskModePanel>().BeginTask(stageInfo, scriptContext));
    }
    
    public void InitiateDmccStroopTask(DmccStroopTaskStageInfo stageInfo, GlobalRuntimeContext scriptContext) {
	    SetWindowState(WindowState.DmccStroopTask, ShowPanelMode.Inferior,
		    initializationCallback: scene => scene.GetMonoBehaviour<DmccStroopTaskModePanel>().BeginTask(stageInfo, scriptContext));
    }
    
    public void InitiateDalbeViaTask(DalbeViaTaskStageInfo stageInfo, GlobalRuntimeContext scriptContext) {
	    SetWindowState(WindowState.DalbeViaTask, ShowPanelMode.Inferior,
		    initializationCallback: scene => scene.GetMonoBehaviour<DalbeViaTaskModePanel>().BeginTask(stageInfo, scriptContext));
    }
    public void InitiateLanneVoTask(LanneVoTaskStageInfo stageInfo, GlobalRuntimeContext scriptContext) {
	    SetWindowState(WindowState.LanneVoTask, ShowPanelMode.Inferior,
		    initializationCallback: scene => scene.GetMonoBehaviour<LanneVoTaskModePanel>().BeginTask(stageInfo, scriptContext));
    }
    
    public void InitiateVelveTorTask(VelveTorTaskStageInfo stageInfo, GlobalRuntimeContext scriptContext) {
	    SetWindowState(WindowState.VelveTorTask, ShowPanelMode.Inferior,
		    initializationCallback: scene => scene.GetMonoBehaviour<VelveTorTaskModePanel>().BeginTask(stageInfo, scriptContext));
    }
    
    public void InitiateBack2Task(Back2TaskStageInfo stageInfo, GlobalRuntimeContext scriptContext) {
	    SetWindowState(WindowState.Back2Task, ShowPanelMode.Inferior,
		    initializationCallback: scene => scene.GetMonoBehaviour<Back2TaskModePanel>().BeginTask(stageInfo, scriptContext));
    }
    
    public void InitiateMuriMultiTask(MuriMultiTaskStageInfo stageInfo, GlobalRuntimeContext scriptContext) {
	    SetWindowState(WindowState.MuriMultiTask, ShowPanelMode.Inferior,
		    initializationCallback: scene => scene.GetMonoBehaviour<MuriMultiTaskModePanel>().BeginTask(stageInfo, scriptContext));
    }

    public void InitiateCoreKnowledgeBuilderTask(CoreKnowledgeBuilderTaskStageInfo stageInfo, GlobalRuntimeContext scriptContext) {
	    SetWindowState(WindowState.CoreKnowledgeBuilderTask, ShowPanelMode.Inferior,
		    initializationCallback: scene => scene.GetMonoBehaviour<CoreKnowledgeBuilderTaskModePanel>().BeginTask(stageInfo, scriptContext));
    }

    /// <summary>
    /// The panel needs Setup before BeginTask here, and only Setup receives the script context.
    /// BeginTask then takes just the stage info.
    /// </summary>
    public void InitiateMNReadTask(MNReadTaskStageInfo stageInfo, GlobalRuntimeContext scriptContext) {
	    SetWindowState(WindowState.MNReadTask, ShowPanelMode.Inferior,
		    initializationCallback: scene => {
			    var module = scene.GetMonoBehaviour<MNReadNewTaskModePanel>();
			    // We don't have a game definition, so pass in a dummy ID
			    module.Setup(Guid.Empty, scriptContext);
			    module.BeginTask(stageInfo);
		    });
    }


    public void InitiateEFMatHubTask(EFMatHubTaskStageInfo stageInfo, GlobalRuntimeContext scriptContext) {
        SetWindowState(WindowState.EFMatHubTask, ShowPanelMode.Inferior,
            initializationCallback: scene => scene.GetMonoBehaviour<EFMatHubTaskModePanel>().BeginTask(stageInfo, scriptContext));
    }

    public void InitiateEFMatCountermandingTask(EFMatCountermandingTaskStageInfo stageInfo, GlobalRuntimeContext scriptContext) {
        SetWindowState(WindowState.EFMatCountermandingTask, ShowPanelMode.Inferior,
            initializationCallback: scene => scene.GetMonoBehaviour<EFMatCountermandingTaskModePanel>().BeginTask(stageInfo, scriptContext));
    }

    /// <summary>
    /// Uses the general TaskModePanel. The task-specific behaviour comes from the bootstrapper
    /// created here for each call.
    /// </summary>
    public void InitiateEFMatCancellationTask(EFMatCancellationTaskStageInfo stageInfo, GlobalRuntimeContext scriptContext) {
        SetWindowState(WindowState.EFMatCancellationTask, ShowPanelMode.Inferior,
            initializationCallback: scene => scene.GetMonoBehaviour<TaskModePanel>().BeginTask(stageInfo, scriptContext, new EFMatCancellationBootstrapper()));
    }

    public void InitiateEFMatCorsiDistractorTask(EFMatCorsiDistractorTaskStageInfo stageInfo, GlobalRuntimeContext scriptContext) {
        SetWindowState(WindowState.EFMatCorsiDistractorTask, ShowPanelMode.Inferior,
            initializationCallback: scene => scene.GetMonoBehaviour<EFMatCorsiDistractorTaskModePanel>().BeginTask(stageInfo, scriptContext));
    }

    public void InitiateEFMatNumberLineTask(EFMatNumberLineTaskStageInfo stageInfo, GlobalRuntimeContext scriptContext) {
        SetWindowState(WindowState.EFMatNumberLineTask, ShowPanelMode.Inferior,
            initializationCallback: scene => scene.GetMonoBehaviour<EFMatNumberLineTaskModePanel>().BeginTask(stageInfo, scriptContext));
    }

    public void InitiateEFMatPasatTask(EFMatPasatTaskStageInfo stageInfo, GlobalRuntimeContext scriptContext) {
        SetWindowState(WindowState.EFMatPasatTask, ShowPanelMode.Inferior,
            initializationCallback: scene => scene.GetMonoBehaviour<EFMatPasatTaskModePanel>().BeginTask(stageInfo, scriptContext));
    }

    public void InitiateEFMatFluencyTask(EFMatFluencyTaskStageInfo stageInfo, GlobalRuntimeContext scriptContext) {
        SetWindowState(WindowState.EFMatFluencyTask, ShowPanelMode.Inferior,
            initializationCallback: scene => scene.GetMonoBehaviour<EFMatFluencyTaskModePanel>().BeginTask(stageInfo, scriptContext));
    }

    public void InitiateEFMatMagnitudeTask(EFMatMagnitudeTaskStageInfo stageInfo, GlobalRuntimeContext scriptContext) {
        SetWindowState(WindowState.EFMatMagnitudeTask, ShowPanelMode.Inferior,
            initializationCallback: scene => scene.GetMonoBehaviour<EFMatMagnitudeTaskModePanel>().BeginTask(stageInfo, scriptContext));
    }

    public void InitiateEFMatStroopTask(EFMatStroopTaskStageInfo stageInfo, GlobalRuntimeContext scriptContext) {
        SetWindowState(WindowState.EFMatStroopTask, ShowPanelMode.Inferior,
            initializationCallback: scene => scene.GetMonoBehaviour<EFMatStroopTaskModePanel>().BeginTask(stageInfo, scriptContext));
    }

    public void InitiateVideoTask(VideoTaskStageInfo stageInfo, GlobalRuntimeContext scriptContext) {
        SetWindowState(WindowState.VideoTask, ShowPanelMode.Inferior,
            initializationCallback: scene => scene.GetMonoBehaviour<VideoTaskModePanel>().BeginTask(stageInfo, scriptContext));
    }



    public void InitiateRdkTesterTask(RdkTesterStageInfo stageInfo, GlobalRuntimeContext scriptContext)
    {
	    SetWindowState(WindowState.RdkTesterTask, ShowPanelMode.Inferior,
		    initializationCallback: scene => scene.GetMonoBehaviour<RdkTesterModePanel>().BeginTask(stageInfo, scriptContext));
    }

    /// <summary>
    /// Uses the same general TaskModePanel as the EFMat cancellation task, with a different
    /// bootstrapper choosing the behaviour.
    /// </summary>
    public void InitiateSimpleStimulusResponseTask(SimpleStimulusResponseTaskStageInfo stageInfo, GlobalRuntimeContext scriptContext) {
	    SetWindowState(WindowState.SimpleStimulusResponseTask, ShowPanelMode.Inferior,
		    initializationCallback: scene => scene.GetMonoBehaviour<TaskModePanel>().BeginTask(stageInfo, scriptContext, new SimpleStimulusResponseTaskBootstrapper()));
    }
    public void InitiateMotTask(MotTaskStageInfo stageInfo, GlobalRuntimeContext scriptContext) {
	    SetWindowState(WindowState.MotTask, ShowPanelMode.Inferior,
		    initializationCallback: scene => scene.GetMonoBehaviour<MotTaskModePanel>().BeginTask(stageInfo, scriptContext));
    }
    public void InitiateUfovTask(UfovTaskStageInfo stageInfo, GlobalRuntimeContext scriptContext) {
	    SetWindowState(WindowState.UfovTask, ShowPanelMode.Inferior,
		    initializationCallback: scene => scene.GetMonoBehaviour<UfovTaskModePanel>().BeginTask(stageInfo, scriptContext));
    }
    public void InitiateER40Task(ER40StageInfo stageInfo, GlobalRuntimeContext scriptContext) {
	    SetWindowState(WindowState.ER40Task, ShowPanelMode.Inferior,
		    initializationCallback: scene => scene.GetMonoBehaviour<ER40Engine>().BeginTask(stageInfo, scriptContext));
    }
    /// <summary>
    /// The three Pod task entries use engines and stage-info types from the Pod namespaces and map
    /// to their own Pod scenes in GetScene.
    /// </summary>
    public void InitiatePodYesNoTask(Stimuli.Pod.PodYesNoStageInfo stageInfo, GlobalRuntimeContext scriptContext) {
	    SetWindowState(WindowState.Pod_YesNoTask, ShowPanelMode.Inferior,
		    initializationCallback: scene => scene.GetMonoBehaviour<Pod.PodYesNoTaskEngine>().BeginTask(stageInfo, scriptContext));
    }
    public void InitiatePodOpenIntervalTask(Stimuli.Pod.PodOpenIntervalStageInfo stageInfo, GlobalRuntimeContext scriptContext) {
	    SetWindowState(WindowState.Pod_OpenIntervalTask, ShowPanelMode.Inferior,
		    initializationCallback: scene => scene.GetMonoBehaviour<Pod.PodOpenIntervalTaskEngine>().BeginTask(stageInfo, scriptContext));
    }
    public void InitiatePodCustomSelectionTask(Stimuli.Pod.PodCustomSelectionStageInfo stageInfo, GlobalRuntimeContext scriptContext) {
	    SetWindowState(WindowState.Pod_CustomSelectionTask, ShowPanelMode.Inferior,
		    initializationCallback: scene => scene.GetMonoBehaviour<Pod.PodCustomSelectionTaskEngine>().BeginTask(stageInfo, scriptContext));
    }
    public void InitiateKnowledgeBuildersTask(KBStageInfo stageInfo, GlobalRuntimeContext scriptContext) {
	    SetWindowState(WindowState.KnowledgeBuildersTask, ShowPanelMode.Inferior,
		    initializationCallback: scene => scene.GetMonoBehaviour<KBModePanel>().BeginTask(stageInfo));
    }

    /// <summary>
    /// Forwards beforeSceneLoadCallback, which SetWindow calls with the resolved scene name just
    /// before loading.
    /// </summary>
    public void InitiateCoreTro(CoreTroStageInfo stageInfo, GlobalRuntimeContext scriptContext, Action<string> beforeSceneLoadCallback=null) {
	    SetWindowState(WindowState.CoreTro, ShowPanelMode.Inferior, beforeSceneLoadCallback: beforeSceneLoadCallback,
		    initializationCallback: scene => scene.GetMonoBehaviour<CoreTroModePanel>().BeginTask(stageInfo, scriptContext));
    }

    /// <summary>
    /// The caller supplies the bootstrapper, so the PolyRules state and its scene serve whichever
    /// bootstrapper is passed in.
    /// </summary>
    public void InitiatePolyRules(GeneralBatteryStageInfo stageInfo, GlobalRuntimeContext scriptContext, GeneralTaskBootstrapper bootstrapper) {
	    SetWindowState(WindowState.PolyRulesTask, ShowPanelMode.Inferior,
		    initializationCallback: scene => scene.GetMonoBehaviour<TaskModePanel>().BeginTask(stageInfo, scriptContext, bootstrapper));
	}

	/// <summary>
	/// Lets a caller pick any window state and mode. The wrapper lambda makes a null
	/// initializationCallback harmless, and the caller is responsible for what the callback starts.
	/// </summary>
	public void InitiateGeneralBatteryStage(WindowState windowState, ShowPanelMode mode = ShowPanelMode.Inferior, Action<string> beforeSceneLoadCallback = null, Action<Scene> initializationCallback = null) {
        SetWindowState(windowState, mode, beforeSceneLoadCallback: beforeSceneLoadCallback, initializationCallback: scene => initializationCallback?.Invoke(scene));
	}

    /// <summary>
    /// Maps the assessment's TaskType to a window state and engine. The caller's mode is used for
    /// real tasks, while unsupported types become an error break that always uses Inferior.
    /// Example: TaskType.CRMGrid loads CRMGridTaskScene and calls SpatialReleaseEngine.BeginTask
    /// with the assessment.
    /// </summary>
    public void InitiateTask(AssessmentInfo assessment, GlobalRuntimeContext scriptContext, ShowPanelMode showPanelMode) {
        switch (assessment.TaskType) {
            case TaskType._4I2C:
                // Error breaks here use duration 6, do not end on their own, and allow skipping.
                // The assessment name is appended to the message.
                InitiateErrorBreak("Four Interval Choice Tasks\n\nNot Yet Fully Implemented: " + assessment.Name, 6, false, true, scriptContext);
                break;
            case TaskType._3I2A:
                InitiateErrorBreak("Three Interval Tasks\n\nNot Yet Fully Implemented: " + assessment.Name, 6, false, true, scriptContext);
                break;
            case TaskType._4I2A:
                SetWindowState(WindowState.QAAQTask, showPanelMode, initializationCallback: scene => scene.GetMonoBehaviour<QAAQTaskEngine>().BeginTask(assessment, scriptContext));
                break;
            case TaskType.CRMGrid:
                SetWindowState(WindowState.SRTask, showPanelMode,
                    initializationCallback: scene => scene.GetMonoBehaviour<SpatialReleaseEngine>().BeginTask(assessment, scriptContext));
                break;
            case TaskType.CRMPipes:
                SetWindowState(WindowState.PipesTask, showPanelMode,
                    initializationCallback: scene => scene.GetMonoBehaviour<PipesTaskEngine>().BeginTask(assessment, scriptContext));
                break;
            case TaskType.SpaceRacePipes:
                SetWindowState(WindowState.SpaceRace, showPanelMode,
                    initializationCallback: scene => scene.GetMonoBehaviour<SpaceRaceEngine>().BeginTask(assessment, scriptContext));
                break;
            case TaskType.REABX:
                SetWindowState(WindowState.REABXTask, showPanelMode,
                    initializationCallback: scene => scene.GetMonoBehaviour<SwipeTaskEngine>().BeginTask(assessment, scriptContext));
                break;
            case TaskType.DSI:
                SetWindowState(WindowState.DSITask, showPanelMode,
                    initializationCallback: scene => scene.GetMonoBehaviour<DichoticSentencesTaskEngine>().BeginTask(assessment, scriptContext));
                break;
            case TaskType.DigitSequence:
                SetWindowState(WindowState.DigitSequenceTask, showPanelMode,
                    initializationCallback: scene => scene.GetMonoBehaviour<DigitSequenceEngine>().BeginTask(assessment, scriptContext));
                break;
            case TaskType.DialTask:
                SetWindowState(WindowState.DialTask, showPanelMode,
                    initializationCallback: scene => scene.GetMonoBehaviour<DialTaskEngine>().BeginTask(assessment, scriptContext));
                break;
            case TaskType.YesNo:
                SetWindowState(WindowState.YesNoTask, showPanelMode,
                    initializationCallback: scene => scene.GetMonoBehaviour<YesNoTaskEngine>().BeginTask(assessment, scriptContext));
                break;
            case TaskType.OpenInterval:
                SetWindowState(WindowState.OpenInvervalTask, showPanelMode,
                    initializationCallback: scene => scene.GetMonoBehaviour<OpenIntervalTaskEngine>().BeginTask(assessment, scriptContext));
                break;
            case TaskType.CustomSelection:
                SetWindowState(WindowState.CustomSelectionTask, showPanelMode,
                    initializationCallback: scene => scene.GetMonoBehaviour<CustomSelectionTaskEngine>().BeginTask(assessment, scriptContext));
                break;
            default:
                Debug.LogError($"Unexpected TaskType: {assessment.TaskType}");
                InitiateErrorBreak($"Unexpected TaskType ({assessment.TaskType}) for Task: {assessment.Name}", 6, false, true, scriptContext);
                break;
        }
    }
    
    /// <summary>
    /// hideTransition selects ShowInstantly, so the PL task appears with no slide. Otherwise the
    /// usual Inferior slide is used.
    /// </summary>
    public void InitiatePLTask(Stimuli.PL.PLAssessmentInfo assessment, GlobalRuntimeContext scriptContext, bool hideTransition) {
        ShowPanelMode switchMode = hideTransition ? ShowPanelMode.ShowInstantly : ShowPanelMode.Inferior;

        switch (assessment.TaskType) {
            case Stimuli.PL.PLTaskType.ABTask:
                SetWindowState(WindowState.PL_ABTask, switchMode,
                    initializationCallback: scene => scene.GetMonoBehaviour<ABTaskEngine>().BeginTask(assessment, scriptContext));
                break;
            case Stimuli.PL.PLTaskType.YesNoTask:
                SetWindowState(WindowState.PL_YesNoTask, switchMode,
                    initializationCallback: scene => scene.GetMonoBehaviour<PL.YesNoTaskEngine>().BeginTask(assessment, scriptContext));
                break;
            case Stimuli.PL.PLTaskType.PeripheryTask:
                SetWindowState(WindowState.PL_PeripheryTask, switchMode,
                    initializationCallback: scene => scene.GetMonoBehaviour<PeripheryTaskEngine>().BeginTask(assessment, scriptContext));
                break;
            case Stimuli.PL.PLTaskType.TLTask:
                SetWindowState(WindowState.PL_TLTask, switchMode,
                    initializationCallback: scene => scene.GetMonoBehaviour<TLTaskEngine>().BeginTask(assessment, scriptContext));
                break;
            case Stimuli.PL.PLTaskType.LandoltCTask:
                SetWindowState(WindowState.PL_LandoltCTask, switchMode,
                    initializationCallback: scene => scene.GetMonoBehaviour<LandoltCTaskEngine>().BeginTask(assessment, scriptContext));
                break;
            default:
                Debug.LogError($"Unexpected TaskType: {assessment.TaskType}");
                InitiateErrorBreak($"Unexpected PLTaskType ({assessment.TaskType}) for Task: {assessment.Name}", 6, false, true, scriptContext);
                break;
        }
    }
    
    public void InitiateAmbientMonitoring(AmbientNoiseStageInfo ambientNoiseStageInfo, GlobalRuntimeContext scriptContext) {
        SetWindowState(WindowState.Pod_AmbientNoiseMonitoring, ShowPanelMode.Inferior,
            initializationCallback: scene => scene.GetMonoBehaviour<AmbientNoiseMonitorPanelUI>().ShowAmbientNoiseMonitoring(ambientNoiseStageInfo, scriptContext));
    }
    /// <summary>
    /// Shares the monitoring scene and panel type with InitiateAmbientMonitoring. Only the stage
    /// info passed to the panel differs.
    /// </summary>
    public void InitiateAmbientMonitoringFollowup(AmbientNoiseFollowupStageInfo ambientNoiseFollowupStageInfo, GlobalRuntimeContext scriptContext) {
        SetWindowState(WindowState.Pod_AmbientNoiseMonitoringFollowup, ShowPanelMode.Inferior,
            initializationCallback: scene => scene.GetMonoBehaviour<AmbientNoiseMonitorPanelUI>().ShowAmbientNoiseMonitoring(ambientNoiseFollowupStageInfo, scriptContext));
    }
    
    /// <summary>
    /// Reuses the Instructions screen with a fixed "Session Completed" header. It takes no stage
    /// data or script context.
    /// </summary>
    public void InitiateLockdown(string message, bool showQuitButton) {
        SetWindowState(WindowState.Instructions, ShowPanelMode.Inferior,
            initializationCallback: scene => scene.GetMonoBehaviour<InstructionsPanelUI>().ShowLockdown("Session Completed", message, showQuitButton));
    }

    /// <summary>
    /// Forwards beforeSceneLoadCallback, which SetWindow calls with the resolved scene name just
    /// before loading the break scene.
    /// </summary>
    public void InitiateBreak(BreakStageInfo breakStageInfo, GlobalRuntimeContext scriptContext, Action<string> beforeSceneLoadCallback = null) {
        SetWindowState(WindowState.Break, ShowPanelMode.Inferior, beforeSceneLoadCallback: beforeSceneLoadCallback,
            initializationCallback: scene => scene.GetMonoBehaviour<BreakPanelUI>().StartBreak(breakStageInfo, scriptContext));
    }

    /// <summary>
    /// The break is requested before the log line is written. Its callback runs only after the
    /// scene has loaded, which is later than this log line.
    /// </summary>
    public void InitiateErrorBreak(string breakText, int breakDuration, bool automaticallyEnd, bool allowSkip, GlobalRuntimeContext scriptContext) {
        SetWindowState(WindowState.Break, ShowPanelMode.Inferior,
            initializationCallback: scene => scene.GetMonoBehaviour<BreakPanelUI>().StartBreak(breakText, breakDuration, automaticallyEnd, allowSkip, scriptContext));
        Debug.LogError($"Error break initiated with message: {breakText}");
    }
    
    public void InitiatePodInitialization(Stimuli.Pod.PodInitializationStageInfo podInitializationStageInfo, GlobalRuntimeContext scriptContext) {
        SetWindowState(WindowState.PodInitialization, ShowPanelMode.Inferior,
            initializationCallback: scene => scene.GetMonoBehaviour<PodInitializationPanelUI>().StartPodInitialization(podInitializationStageInfo, scriptContext));
    }

    public void InitiateInput(InputStageInfo inputStageInfo, GlobalRuntimeContext scriptContext) {
        SetWindowState(WindowState.Input, ShowPanelMode.Inferior,
            initializationCallback: scene => scene.GetMonoBehaviour<InputPanelUI>().StartInput(inputStageInfo, scriptContext));
    }

    public void InitiateReport(ReportStageInfo reportStageInfo, GlobalRuntimeContext scriptContext) {
		SetWindowState(WindowState.Report, ShowPanelMode.Inferior,
			initializationCallback: scene => scene.GetMonoBehaviour<ReportPanelUI>().ShowReport(reportStageInfo, scriptContext));
    }

    /// <summary>
    /// Freezes the current screen into the copy panel, places it at its resting position, and asks
    /// for VSync while the animation runs. Each caller then starts a copy lerp, and that lerp's
    /// completion releases the request.
    /// </summary>
    void StartCopyPanel() {
        copyPanel.TakeSnapshot();
        copyPanel.FocusAcquired();

        copyPanel.RectTransform.localPosition = Vector2.zero;
        
        FramerateManager.instance.RequestVSync(FramerateManager.RequestHierarchy.Animation);
    }

    /// <summary>
    /// Replays the screen-change slide without a scene change. The current look is captured first,
    /// then betweenSwipeAction changes the real panel behind the copy. The panel slides in while
    /// the copy leaves. newPanelInferior picks the direction the way Inferior versus Superior do in
    /// SetWindow, and afterSwipeAction goes to the panel's lerp as its completion action.
    /// </summary>
    public void SimulatePanelSwipe(ModePanel panel, Action betweenSwipeAction = null, Action<ModePanel> afterSwipeAction = null, bool newPanelInferior = true) {
        StartCopyPanel();
        if (betweenSwipeAction != null)
            betweenSwipeAction();
        
        copyPanel.LerpHandler.Activate(flipTime,
                                        new ModePanelTranslator(Direction.Backward, panelAxis, newPanelInferior
                                                                    ? Orientation.Negative
                                                                    : Orientation.Positive), null,
                                        b => {
                                            FramerateManager.instance.ReleaseVSync(FramerateManager.RequestHierarchy.Animation);
                                            b.FocusLost();
                                        });

        ModePanelTranslator translator = new ModePanelTranslator(Direction.Forward, panelAxis,
                                                                  newPanelInferior ? Orientation.Positive : Orientation.Negative);
        panel.LerpHandler.Activate(flipTime, translator, null, afterSwipeAction);
        translator.CallAction(0);
    }
    
    /// <summary>
    /// These push helpers open an editor over the current screen and keep that screen on the stack
    /// for a later pop. They load the given data once the editor scene is ready.
    /// </summary>
    public void PushSharedAssessmentToEditor(AssessmentInfo assessment) {
		PushWindowState(WindowState.Assessments, scene => scene.GetMonoBehaviour<AssessmentSettingsUI>().LoadAssessmentInfo(assessment));
    }
    
    public void PushLocalAssessmentToEditor(LocalAssessmentStageInfo localAssessmentStageInfo) {
	    PushWindowState(WindowState.Assessments, scene => scene.GetMonoBehaviour<AssessmentSettingsUI>().LoadLocalAssessmentInfo(localAssessmentStageInfo));
    }
    
    public void PushLocalPLAssessmentToEditor(Stimuli.PL.LocalPLAssessmentStageInfo localPLAssessmentStageInfo) {
        PushWindowState(WindowState.PL_Assessments, scene => scene.GetMonoBehaviour<PLAssessmentSettingsUI>().LoadLocalAssessmentInfo(localPLAssessmentStageInfo));
    }
    
    public void PushControlledStageInfoToEditor(ControlledStageInfo controlledStageInfo) {
	    PushWindowState(WindowState.ControlledEditor,
		    scene => scene.GetMonoBehaviour<ControlledSettingsUI>().LoadControlledStageInfo(controlledStageInfo));
    }

    /// <summary>
    /// Hands references to the menu panels that need them, and runs each time a scene is shown,
    /// whether loaded or reused. States not listed, including every task state, get nothing here
    /// and rely on their initialization callback instead.
    /// </summary>
    void PreAwakeSceneInitialization(WindowState windowState, Scene scene) {
	    switch (windowState) {
            case WindowState.Settings:
                scene.GetMonoBehaviour<SettingsInnerPanel>().Initialize(this, statusPanel);
                break;
            case WindowState.Title:
                scene.GetMonoBehaviour<TitleScreenUI>().Initialize(this);
                break;
            case WindowState.Assessments:
                scene.GetMonoBehaviour<AssessmentSettingsUI>().Initialize(this);
                break;
            case WindowState.Battery:
                scene.GetMonoBehaviour<BatteryCustomizationUI>().Initialize(this);
                break;
            case WindowState.Manage:
                scene.GetMonoBehaviour<ManagePanelUI>().Initialize(this);
                break;
            case WindowState.ViewReports:
                scene.GetMonoBehaviour<ViewReportsPanelUI>().Initialize(this);
                break;
		    case WindowState.Instructions:
			    scene.GetMonoBehaviour<InstructionsPanelUI>().Initialize(statusPanel);
                break;
		   case WindowState.PL_Assessments:
            scene.GetMonoBehaviour<PLAssessmentSettingsUI>().Initialize(this);
			    break;
		   case WindowState.PL_Luminance:
			    scene.GetMonoBehaviour<LuminanceCalibrationUI>().Initialize(this);
			    break;
		   case WindowState.Pod_ViewCalibration:
			    scene.GetMonoBehaviour<ViewPodCalibrationPanel>().Initialize(this);
			    break;
		    case WindowState.ControlledEditor:
			    scene.GetMonoBehaviour<ControlledSettingsUI>().Initialize(this);
			    break;
            // Listed with no work, which gives the same result as any unlisted state.
            case WindowState.Break:
            case WindowState.Input:
            case WindowState.Survey:
                break;
	    }
    }
    
    /// <summary>
    /// Fixed mapping from window state to scene name. Some states share a scene, such as the two
    /// gamified Recollect states, the two PolyRules states and both ambient-noise states. Unlisted
    /// states, including Hub and MAX, throw, which ends the SetWindow coroutine unless a sceneName
    /// was supplied.
    /// </summary>
    string GetScene(WindowState windowState) {
            switch (windowState) {
                case WindowState.Title:
                    return "TitleScene";
                case WindowState.Settings:
                    return "SettingsMenuScene";
                case WindowState.Battery:
                    return "BatteryEditorScene";
                case WindowState.Assessments:
                    return "AssessmentEditorScene";
                case WindowState.Manage:
                    return "ManageEditorScene";
                case WindowState.ViewReports:
                    return "ViewReportsScene";
                case WindowState.Instructions:
                    return "InstructionsScene";
                case WindowState.SoundLevelWarning:
                    return "SoundLevelWarningScene";
                case WindowState.Input:
                    return "InputScene";
                case WindowState.Break:
                    return "BreakScene";
                case WindowState.Report:
                    return "ReportScene";
                case WindowState.PodInitialization:
                    return "PodInitializationScene";
				case WindowState.Visualization:
					return "VisualizationScene";
                case WindowState.QAAQTask:
                    return "QAAQTaskScene";
                case WindowState.QCCQTask:
                    return "QCCQTaskScene";
                case WindowState.SRTask:
                    return "CRMGridTaskScene";
                case WindowState.REABXTask:
                    return "SwipeTaskScene";
                case WindowState.DialTask:
                    return "DialTaskScene";
                case WindowState.DSITask:
                    return "DichoticSentencesTaskScene";
                case WindowState.DigitSequenceTask:
                    return "DigitSequenceTaskScene";
                case WindowState.YesNoTask:
                    return "YesNoTaskScene";
                case WindowState.OpenInvervalTask:
                    return "OpenIntervalTaskScene";
                case WindowState.CustomSelectionTask:
                    return "CustomSelectionTaskScene";
                case WindowState.CorsiBlocks:
                    return "CorsiTaskScene";
                case WindowState.MatrixReasoning:
                    return "MatrixReasoningTaskScene";
                case WindowState.DogsAndMonkeys:
                    return "DogsAndMonkeysTaskScene";
                case WindowState.Survey:
                    return "SurveyScene";
                case WindowState.WordListTask:
                    return "WordListScene";
                case WindowState.DrawingTask:
                    return "DrawingScene";
                case WindowState.TrailMakingTask:
                    return "TrailMakingScene";
                case WindowState.QuestionTask:
                    return "QuestionScene";
                case WindowState.PipesTask:
                    return "PipesScene";
                case WindowState.Avdat:
                    return "AvdatScene";
                case WindowState.ReadingSpeed:
                    return "ReadingSpeedScene";
                case WindowState.SpaceRace:
                    return "SpaceRaceScene";
                case WindowState.SpaceRaceTutorial:
                    return "SpaceRaceTutorialScene";
                case WindowState.CancellationTask:
                    // Several task states map to scene names that differ from the state name, so
                    // the string here, not the enum, must match the scene Unity loads.
                    return "D2";
                case WindowState.LetterNumberTask:
                    return "LetterNumberSpan";
                case WindowState.FlankerTask:
                    return "Flanker";
                case WindowState.NBackTask:
                    return "nearTransferTask";
                case WindowState.RuleSwitchTask:
                    return "RuleSwitch";
                case WindowState.PL_Assessments:
                    return "PLAssessmentEditorScene";
                case WindowState.PL_ABTask:
                    return "PLABTaskScene";
                case WindowState.PL_YesNoTask:
                    return "PLYesNoTaskScene";
                case WindowState.PL_PeripheryTask:
                    return "PLPeripheryTaskScene";
                case WindowState.PL_TLTask:
                    return "PLTLTaskScene";
                case WindowState.PL_LandoltCTask:
                    return "PLLandoltCTaskScene";
                case WindowState.PL_VisualCalibration:
                    return "PLVisualCalibrationScene";
                case WindowState.PL_Luminance:
                    return "PLLuminanceScene";
                
                case WindowState.Pod_ViewCalibration:
                    return "PodViewCalibrationScene";
                case WindowState.PasatPlusTask:
                    return "PASATPlusScene";
                    
                // MURI Tasks
                case WindowState.MuriHubTask:
                    return "MuriHubTaskScene";
                    
                // DMCC Tasks
                case WindowState.DmccAxCptTask:
                    return "DmccAxCptTaskScene";
                case WindowState.DmccCuedTaskSwitchingTask:
                    return "DmccCuedTaskSwitchingTaskScene";
                case WindowState.DmccSternbergTask:
                    return "DmccSternbergTaskScene";
                case WindowState.DmccStroopTask:
                    return "DmccStroopTaskScene";
                
                // JALTANEX Tasks
                case WindowState.DalbeViaTask:
                    return "DalbeViaTaskScene";
                case WindowState.LanneVoTask:
                    return "LanneVoTaskScene";
                case WindowState.VelveTorTask:
                    return "VelveTorTaskScene";
                
                // BACK2 Tasks
                case WindowState.Back2Task:
                    return "Back2TaskScene";
                
                // MURI MULTI Tasks
                case WindowState.MuriMultiTask:
                    return "MuriMultiTaskScene";
                
                //Starter
                case WindowState.CoreGiltTask:
                    return "CoreGiltTaskScene";
                
                case WindowState.CoreEVTTask:
                    return "CoreEVTTaskScene";
                    
                case WindowState.NewMuriStarterTask:
                    return "NewMuriStarterTaskScene";
                    
                // MURI Tasks
                case WindowState.NewMuriHubTask:
                    return "NewMuriHubTaskScene";
                    
                case WindowState.NewDmccAxCptTask:
                    return "NewDmccAxCptTaskScene";
                case WindowState.NewDmccCuedTaskSwitchingTask:
                    return "NewDmccCuedTaskSwitchingTaskScene";
                case WindowState.NewDmccSternbergTask:
                    return "NewDmccSternbergTaskScene";
                case WindowState.NewDmccStroopTask:
                    return "NewDmccStroopTaskScene";
                
                // JALTANEX Tasks
                case WindowState.NewDalbeViaTask:
                    return "NewDalbeViaTaskScene";
                case WindowState.NewLanneVoTask:
                    return "NewLanneVoTaskScene";
                case WindowState.NewVelveTorTask:
                    return "NewVelveTorTaskScene";
                
                // BACK2 Tasks
                case WindowState.NewBack2Task:
                    return "NewBack2TaskScene";
                
                // MURI MULTI Tasks
                case WindowState.NewMuriMultiTask:
                    return "NewMuriMultiTaskScene";
                case WindowState.MatchToSampleTask:
                    return "MatchToSampleTaskScene";
                case WindowState.CoreKnowledgeBuilderTask:
                    return "CoreKnowledgeBuilderTaskScene";
                
                case WindowState.CoreSpanTask:
                    return "CoreSpanLetterNumberTaskScene";

                case WindowState.CoreNBackTask:
                    return "CoreNBackTaskScene";
                    
                case WindowState.MNReadTask:
                    return "MNReadTaskScene";
                case WindowState.NewMNReadTask:
                    return "NewMNReadTaskScene";
                    
                case WindowState.ChegssTask:
                    return "ChegssTaskScene";
                
                case WindowState.EFMatHubTask:
                    return "EFMatHubTaskScene";
                case WindowState.EFMatFlankerTask:
                    return "EFMatFlankerTaskScene";
                case WindowState.EFMatCountermandingTask:
                    return "EFMatCountermandingTaskScene";
                case WindowState.EFMatRuleSwitchTask:
                    return "EFMatRuleSwitchTaskScene";
                case WindowState.EFMatCancellationTask:
                    return "EFMatCancellationTaskScene";
                case WindowState.EFMatMagnitudeTask:
                    return "EFMatMagnitudeTaskScene";
                case WindowState.EFMatStroopTask:
                    return "EFMatStroopTaskScene";
                case WindowState.EFMatCorsiTask:
                    return "EFMatCorsiTaskScene";
                case WindowState.EFMatCorsiDistractorTask:
                    return "EFMatCorsiDistractorTaskScene";
                case WindowState.EFMatNumberLineTask:
                    return "EFMatNumberLineTaskScene";
                case WindowState.EFMatPasatTask:
                    return "EFMatPasatTaskScene";
                case WindowState.EFMatFluencyTask:
                    return "EFMatFluencyTaskScene";
                
                // Video Task
                case WindowState.VideoTask:
                    return "VideoTask";

                // Simple Stimulus Response Task
                case WindowState.SimpleStimulusResponseTask:
                    return "SimpleStimulusResponseTaskScene";

                case WindowState.MotTask:
                    return "MotTaskScene";
                case WindowState.UfovTask:
                    return "UfovTaskScene";
                    
                // Recollect: shared Span and N-Back
                case WindowState.RecollectSpanTask:
                    return "RecollectSpanTaskScene";
                case WindowState.RecollectSpanGamifiedTask:
                    // Both gamified Recollect states load this one shared scene.
                    return "RecollectSharedGamifiedTaskScene";
                case WindowState.RecollectNBackGamifiedTask:
                    return "RecollectSharedGamifiedTaskScene";
                    
                case WindowState.GaborContourTask:
                    return "VisionContourTaskScene";
		        case WindowState.GaborContourTutorial:
			        return "VisionContourTutorialScene";
                case WindowState.VisionResultsScreen:
                    return "VisionResultsScene";
                    
                case WindowState.ER40Task:
                    return "ER40Scene";
                    
                
                case WindowState.Pod_YesNoTask:
                    return "PodYesNoTaskScene";
                case WindowState.Pod_OpenIntervalTask:
                    return "PodOpenIntervalTaskScene";
                case WindowState.Pod_CustomSelectionTask:
                    return "PodCustomSelectionTaskScene";
                case WindowState.Pod_AmbientNoiseMonitoring:
                    return "PodAmbientNoiseMonitoringScene";
                case WindowState.Pod_AmbientNoiseMonitoringFollowup:
                    return "PodAmbientNoiseMonitoringScene";
                case WindowState.ControlledEditor:
                    return "ControlledEditorScene";
                    
                // NIH Toolbox Cognition tasks
                case WindowState.SunAndMoonTask:
                    // These states map to short scene names that do not follow the state names.
                    return "TaskSwitch2";
                case WindowState.UFOTask:
                    return "SAAT";
                case WindowState.TriangleTraceTask:
                    return "TNT";
                case WindowState.KnowledgeBuildersTask:
                    return "KnowledgeBuildersScene";
                case WindowState.TestAudio:
                    return "TestAudioScene";
                case WindowState.DirectionTask:
                    return "DirectionTaskScene";
                case WindowState.VoiceTask:
                    return "VoiceTaskScene";
                case WindowState.ForagingTask:
                    return "ForagingTaskScene";
                case WindowState.AdhdProgressionDummyTask:
                    return "AdhdProgressionDummyTaskScene";
                case WindowState.PolyRulesTask:
                    return "PolyRulesTaskScene";
                case WindowState.PolyRulesGamifiedTask:
                    return "PolyRulesTaskScene";
                case WindowState.GoNoGoTask:
	                return "GoNoGoTaskScene";
                case WindowState.GoNoGoGamifiedTask:
	                return "GoNoGoGamifiedTaskScene";
                case WindowState.CoreTutorialTask:
                    return "CoreTutorialTaskScene";
                case WindowState.CoreTro:
                    return "CoreTroScene";
                
                case WindowState.MARTTask:
                    return "MARTTaskScene";
                case WindowState.SMETTask:
	                return "SMETTaskScene";
                
                /* Spatial Orienting Measure */
                case WindowState.SOMListeningTask:
					return "SOMListeningTaskScene";
                case WindowState.SOMProgressionDummyTask:
					return "SOMProgressionDummyTaskScene";
                case WindowState.SkinningTask:
					return "SkinningTaskScene";
                case WindowState.XRPsysBaseTask:
					return "XRPsysBaseTaskScene";
                case WindowState.XRPsysAcuityTask:
					return "XRPsysAcuityTaskScene";
                case WindowState.XRPsysPerimetryTask:
					return "XRPsysPerimetryTaskScene";
                case WindowState.XRPsysMNReadTask:
					return "XRPsysMNReadTaskScene";
                case WindowState.XRPsysGlobalMotionTask:
					return "XRPsysGlobalMotionTaskScene";
                case WindowState.XRPsysCSFTask:
					return "XRPsysCSFTaskScene";
                case WindowState.XRPsysFixationStabilityTask:
					return "XRPsysFixationStabilityTaskScene";
                case WindowState.XRPsysTrailMakingTask:
					return "XRPsysTrailMakingTaskScene";
                case WindowState.RdkTesterTask:
                    return "RDKTestScene";
                
                case WindowState.TrackHub:
                    // Read at each lookup, so it follows whatever ProtocolManager reports at that
                    // moment.
                    return ProtocolManager.TrackHubSceneName;
                default:
                    // Also reached for MAX and for every state without a case, such as Hub,
                    // GamifiedDirectionTask or GamifiedVoiceTask, unless an explicit scene name
                    // bypassed this lookup.
                    throw new Exception($"WindowState Unsupported: {windowState}");
            }
        }
}
