using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using LightJson;
using TaskPattern;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// The event bus (TaskEventManager), the game scene a gamified task runs in (GameSceneManager),
/// and the system settings file (SystemSettings), run on the player loop in simulated time.
/// </summary>
public class EventBusAndGameSceneTests
{
    const string GameScene = "EventBusTestGameScene";

    /// <summary>What a game scene's manager does: listens for the setup events from its Awake.</summary>
    class GameSceneListener : MonoBehaviour
    {
        public static readonly List<string> Events = new List<string>();
        public static Action<bool> Quit;
        public static IGamifiedTaskStageInfo StageInfo;
        public static ITaskConfig Config;

        void Awake()
        {
            TaskEventManager.Instance.Subscribe<IGamifiedTaskStageInfo>(TaskEvent.SetupScene, stageInfo => Events.Add("SetupScene"));
            TaskEventManager.Instance.Subscribe<IGamifiedTaskStageInfo, ITaskConfig>(TaskEvent.SetupTask, (stageInfo, config) =>
            {
                Events.Add("SetupTask");
                StageInfo = stageInfo;
                Config = config;
            });
            TaskEventManager.Instance.Subscribe<Action<bool>>(TaskEvent.SetupQuitCallback, quit =>
            {
                Events.Add("SetupQuitCallback");
                Quit = quit;
            });
        }
    }

    class GameProperties : CommonGamifiedPropertyGroup
    {
        public override string GameSceneName => GameScene;
    }

    class GameStageInfo : IGamifiedTaskStageInfo
    {
        public IGamifiedPropertyGroup GamifiedProperties { get; set; }
    }

    class GameTaskConfig : ITaskConfig { }

    class Controller : ITaskController
    {
        public Action<ITaskController> Done;

        public ITaskController Configure(ITaskControllerConfig controllerConfig) => this;

        public void Begin(Action<ITaskController> controllerDone, Action<ITaskController> beginDone = null)
        {
            GameSceneListener.Events.Add("Begin");
            Done = controllerDone;
            beginDone?.Invoke(this);
        }
    }

    [Fact]
    public void S20_GameSceneManager_LoadsTheGameSceneRaisesTheSetupEventsBeginsTheControllerAndUnloadsOnAbort()
    {
        EngineLoop.Reset();
        TaskEventManager.Instance.ClearEvents();
        GameSceneListener.Events.Clear();
        // Registers the game scene with the engine stand-in as the host's SceneRegistry.Install does.
        Func<string, Action<Scene>> previousBuilder = SceneManager.SceneBuilder;
        SceneManager.SceneBuilder = name => name == GameScene
            ? _ => new GameObject("GameManager").AddComponent<GameSceneListener>()
            : previousBuilder?.Invoke(name);
        try
        {
            var properties = new GameProperties { UnloadGameSceneOnFinish = false };
            var stageInfo = new GameStageInfo { GamifiedProperties = properties };
            var config = new GameTaskConfig();
            var controller = new Controller();
            int finished = 0, aborted = 0;

            // First task: the scene is loaded, set up, and the controller begun after the events.
            GameSceneManager.BeginTask(stageInfo, config, controller, () => finished++, () => aborted++);
            Assert.False(SceneManager.GetSceneByName(GameScene).isLoaded);
            Assert.True(EngineLoop.RunUntil(() => controller.Done != null, 1));
            Scene scene = SceneManager.GetSceneByName(GameScene);
            Assert.True(scene.isLoaded);
            Assert.Equal(scene, SceneManager.GetActiveScene());
            Assert.Equal(new[] { "SetupScene", "SetupTask", "SetupQuitCallback", "Begin" }, GameSceneListener.Events);
            Assert.Same(stageInfo, GameSceneListener.StageInfo);
            Assert.Same(config, GameSceneListener.Config);

            // Finishing with UnloadGameSceneOnFinish off keeps the scene.
            controller.Done(controller);
            EngineLoop.RunFor(0.1f);
            Assert.Equal(1, finished);
            Assert.True(scene.isLoaded);

            // Second task in the same scene: reused, so only the task events come again.
            GameSceneListener.Events.Clear();
            var second = new Controller();
            GameSceneManager.BeginTask(stageInfo, config, second, () => finished++, () => aborted++);
            Assert.Equal(new[] { "SetupTask", "SetupQuitCallback", "Begin" }, GameSceneListener.Events);
            Assert.Equal(scene, SceneManager.GetSceneByName(GameScene));

            // The scene's quit with abort unloads the scene, drops the listeners, then calls onAbort.
            GameSceneListener.Quit(true);
            Assert.Equal(0, aborted);
            EngineLoop.Step();
            Assert.Equal(1, aborted);
            Assert.False(scene.isLoaded);
            Assert.False(SceneManager.GetSceneByName(GameScene).IsValid());
            Assert.Null(GameObject.Find("GameManager"));
            GameSceneListener.Events.Clear();
            TaskEventManager.Instance.TriggerEvent<IGamifiedTaskStageInfo>(TaskEvent.SetupScene, stageInfo);
            Assert.Empty(GameSceneListener.Events);

            // With UnloadGameSceneOnFinish on, a fresh load is set up again and unloaded on finish.
            properties.UnloadGameSceneOnFinish = true;
            var third = new Controller();
            GameSceneManager.BeginTask(stageInfo, config, third, () => finished++, () => aborted++);
            Assert.True(EngineLoop.RunUntil(() => third.Done != null, 1));
            Assert.Equal(new[] { "SetupScene", "SetupTask", "SetupQuitCallback", "Begin" }, GameSceneListener.Events);
            third.Done(third);
            EngineLoop.Step();
            Assert.Equal(2, finished);
            Assert.False(SceneManager.GetSceneByName(GameScene).IsValid());
            Assert.Equal(1, aborted);
        }
        finally
        {
            SceneManager.SceneBuilder = previousBuilder;
        }
    }

    [Fact]
    public void S18_SystemSettings_ReadsAndWritesConfigurationJsonAndHidesBatteries()
    {
        EngineLoop.Reset();
        string dataDir = Path.Combine(Path.GetTempPath(), "systemsettings-test-" + Guid.NewGuid().ToString("N"));
        Application.SetDataPaths(dataDir);
        string configFile = Path.Combine(dataDir, "System", "Configuration.json");
        // The settings are read once a session; the test starts a fresh one.
        FieldInfo initialized = typeof(SystemSettings).GetField("initialized", BindingFlags.Static | BindingFlags.NonPublic);
        try
        {
            // A missing file is written with the defaults.
            initialized.SetValue(null, false);
            SystemSettings.HiddenBatteries.Clear();
            SystemSettings.StandardDataVersion = -1;
            SystemSettings.Initialize();
            JsonObject defaults = JsonValue.Parse(File.ReadAllText(configFile));
            Assert.Empty(defaults["HiddenBatteries"].AsJsonArray);
            Assert.Equal(-1, defaults["StandardsVersion"].AsInteger);

            File.WriteAllText(configFile, "{ \"HiddenBatteries\": [\"Pilot\", \"Legacy\", \"Pilot\"], \"StandardsVersion\": 4 }");
            initialized.SetValue(null, false);
            SystemSettings.Initialize();
            Assert.Equal(new[] { "Legacy", "Pilot" }, SystemSettings.HiddenBatteries.OrderBy(n => n));
            Assert.Equal(4, SystemSettings.StandardDataVersion);

            // Later calls in the session do not read the file again.
            File.WriteAllText(configFile, "{ \"HiddenBatteries\": [\"Other\"] }");
            SystemSettings.Initialize();
            Assert.DoesNotContain("Other", SystemSettings.HiddenBatteries);
            Assert.Equal(4, SystemSettings.StandardDataVersion);

            SystemSettings.HiddenBatteries.Add("Beta");
            SystemSettings.Serialize();
            JsonObject written = JsonValue.Parse(File.ReadAllText(configFile));
            Assert.Equal(new[] { "Beta", "Legacy", "Pilot" }, written["HiddenBatteries"].AsJsonArray.Select(v => v.AsString).OrderBy(n => n));
            Assert.Equal(4, written["StandardsVersion"].AsInteger);
        }
        finally
        {
            SystemSettings.HiddenBatteries.Clear();
            Directory.Delete(dataDir, true);
        }
    }

    [Fact]
    public void TaskEventManagerUnsubscribeStopsDeliveryAndClearEventsDropsEveryListener()
    {
        EngineLoop.Reset();
        TaskEventManager bus = TaskEventManager.Instance;
        bus.ClearEvents();
        Assert.Same(bus, TaskEventManager.Instance);
        Assert.Equal("EventManager", bus.gameObject.name);

        var got = new List<string>();
        Action<int> first = v => got.Add("first " + v);
        Action<int> second = v => got.Add("second " + v);
        Action pause = () => got.Add("pause");
        Action<string, int> custom = (s, v) => got.Add(s + " " + v);
        bus.Subscribe(TaskEvent.AddListenerCustom, first);
        bus.Subscribe(TaskEvent.AddListenerCustom, second);
        bus.Subscribe(TaskEvent.Pause, pause);
        bus.Subscribe("Tapped", custom);

        bus.TriggerEvent(TaskEvent.AddListenerCustom, 1);
        bus.Unsubscribe(TaskEvent.AddListenerCustom, first);
        bus.TriggerEvent(TaskEvent.AddListenerCustom, 2);
        // Enum keys are kept apart from plain string keys of the same name.
        bus.TriggerEvent("Pause");
        bus.TriggerEvent(TaskEvent.Pause);
        bus.TriggerEvent("Tapped", "tapped", 3);
        Assert.Equal(new[] { "first 1", "second 1", "second 2", "pause", "tapped 3" }, got);

        bus.ClearEvents();
        bus.TriggerEvent(TaskEvent.AddListenerCustom, 4);
        bus.TriggerEvent(TaskEvent.Pause);
        bus.TriggerEvent("Tapped", "tapped", 5);
        Assert.Equal(5, got.Count);
    }
}
