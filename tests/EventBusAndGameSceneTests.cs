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
    [Fact]
    public void S20_GameSceneManager_LoadsTheGoNoGoGameSceneSetsItUpAndUnloadsItOnQuit()
    {
        var scene = new TaskScene(TaskScene.StageInfo<Stimuli.GoNoGoGamifiedTaskStageInfo>(s => s.NumLanesDifficulties = "3"), data =>
        {
            Directory.CreateDirectory(Path.Combine(data, "AssetBundles"));
            File.WriteAllText(Path.Combine(data, "AssetBundles", "gonogodefaultenvironment"), "{ \"*\": {} }");
        });

        // The game scene is loaded, made active, and its manager set up through the bus: it shows the first wave.
        Assert.True(EngineLoop.RunUntil(() => Host.InputScript.Screen().Contains("GoNoGoGameManager/collectibleManager/container/prefab(Clone)/label"), 10));
        Assert.Equal("GoNoGoGamifiedGameScene", SceneManager.GetActiveScene().name);
        Assert.True(SceneManager.GetSceneByName("GoNoGoGamifiedTaskScene").isLoaded);

        // Quitting the task unloads the game scene, drops the listeners and aborts the stage.
        TaskScene.Click("quitPanelViewElements/quitButton");
        TaskScene.Click("quitPanelViewElements/confirmButton");
        Assert.True(scene.RunUntilFinished(5) && scene.Finished[0].IsAborting);
        Assert.False(SceneManager.GetSceneByName("GoNoGoGamifiedGameScene").IsValid());
        Assert.Null(GameObject.Find("GoNoGoGameManager"));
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
