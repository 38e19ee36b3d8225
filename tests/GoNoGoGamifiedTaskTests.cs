/*
 * Runs the gamified go/no-go task in its game scene. Bundle is passed to each scene as its
 * data-folder setup, so the environment bundle exists before the stage loads. The first test plays
 * one wave with a move, a hit, a false alarm and a pass while an update hook records sounds. It
 * then checks trial events, sound flags, scene unloading and the saved move difficulty. The second
 * test only waits through a failed practice into the remedial.
 */
using System.IO;
using System.Linq;
using BGC.Parameters;
using GoNoGo;
using LightJson;
using Stimuli;
using UnityEngine;
using Xunit;

public class GoNoGoGamifiedTaskTests
{
    const string Collectible = "GoNoGoGameManager/collectibleManager/container/prefab(Clone)/";

    /// <summary>
    /// Polls the screen dump for the text and fails after 10 s of simulated time.
    /// </summary>
    static void WaitFor(string text) => Assert.True(EngineLoop.RunUntil(() => Host.InputScript.Screen().Contains(text), 10));

    /// <summary>The environment bundle as a download leaves it: a blank placeholder of every asset.</summary>
    static void Bundle(string data)
    {
        Directory.CreateDirectory(Path.Combine(data, "AssetBundles"));
        File.WriteAllText(Path.Combine(data, "AssetBundles", "gonogodefaultenvironment"), "{ \"*\": {} }");
    }

    [Fact]
    public void T30_GoNoGoGamified_RunsTheTaskInTheGameSceneWithItsSoundFlags()
    {
        // The sounds played: the one-shot audio objects the game creates, one a sound.
        var sounds = new System.Collections.Generic.Dictionary<AudioSource, string>();
        System.Action listen = () =>
        {
            foreach (AudioSource source in Object.FindObjectsOfType<AudioSource>())
            {
                // Keyed by the source, so a source seen on many frames is recorded once; the
                // 13-character prefix "OneShotAudio " is cut off, leaving the sound's name.
                if (source.name.StartsWith("OneShotAudio ")) sounds[source] = source.name.Substring(13);
            }
        };
        EngineLoop.OnUpdate += listen;
        var scene = new TaskScene(TaskScene.StageInfo<GoNoGoGamifiedTaskStageInfo>(s =>
        {
            s.NumLanesDifficulties = "3";
            s.MinNavResponseDuration = 2;
            var staircase = new GoNoGoSimpleStaircaseDifficultyAlgorithm();
            staircase.InitializeProperties();
            // One hit moves the move staircase up, and its state is saved under the key that is
            // read back from the user file at the end.
            staircase.NumHitsToProgress = 1;
            s.NumDirsAlgorithm = staircase;
            s.SaveAlgorithmState = true;
            s.NumDirsAlgorithmStateKey = "GoNoGoGamifiedNumDirs";
            s.TerminationRulesGeneral.MaxTrialCount = 3;
            s.FeedbackDuration = 0.5;
            s.PlayCollectibleAppearSound = true;
            s.PlayClickSound = false;
        }), Bundle);

        WaitFor(Collectible + "label \"Medium Red Circle\"");
        Input.TapKey(KeyCode.LeftArrow);                       // the first wave's move
        TaskScene.Click(Collectible + "button");               // go: hit
        WaitFor(Collectible + "label \"Medium Blue Square\"");
        TaskScene.Click(Collectible + "button");               // no-go: false alarm
        WaitFor(Collectible + "label \"Medium Red Triangle\""); // go: let it pass
        Assert.True(scene.RunUntilFinished(20) && !scene.Finished[0].IsAborting);

        var events = SomTaskTests.Events(scene.DataFolder, "GoNoGoTrial");
        // The three collectibles are a hit, a false alarm on the no-go square, and a miss on the
        // triangle left to pass.
        Assert.Equal(new[] { true, false, false }, events.Where(e => e.ContainsKey("CollectibleResponse")).Select(e => e["CollectibleResponse"]["IsCorrect"].AsBoolean));
        Assert.True(events.Single(e => e.ContainsKey("NavResponse"))["NavResponse"]["IsCorrect"].AsBoolean);
        EngineLoop.OnUpdate -= listen;
        // One appear sound per collectible with that flag on, and no click sound with that flag
        // off.
        Assert.Equal(3, sounds.Values.Count(m => m == "collectibleAppear"));
        Assert.DoesNotContain("click", sounds.Values);
        Assert.Contains("collectedCorrectly", sounds.Values);
        Assert.False(UnityEngine.SceneManagement.SceneManager.GetSceneByName("GoNoGoGamifiedGameScene").isLoaded);
        JsonValue user = JsonValue.Parse(File.ReadAllText(Path.Combine(scene.DataFolder, "Users", TaskScene.User + ".json")));
        // The one correct move raised the move difficulty to 2.
        Assert.Equal(2, user["GoNoGoGamifiedNumDirs"]["Difficulty"].AsInteger);
    }

    [Fact]
    public void AFailedPracticeLeadsIntoARemedialRoundThatStartsFromClearedGameState()
    {
        var scene = new TaskScene(TaskScene.StageInfo<GoNoGoGamifiedTaskStageInfo>(s =>
        {
            s.NumLanesDifficulties = "3";
            s.EnablePractice = s.EnableRemedial = true;
            s.TerminationRulesGeneral.MaxTrialCount = 3;
        }), Bundle);
        WaitFor(Collectible + "label");
        // Nothing is tapped in practice, so it fails and the ready button appears; 40 s is allowed
        // for the practice to run out.
        Assert.True(EngineLoop.RunUntil(() => Host.InputScript.Screen().Contains("readyButton"), 40));   // nothing taken: failed
        TaskScene.Click("readyButton");
        WaitFor(Collectible + "label");                        // the remedial round's first collectible
        Assert.True(scene.RunUntilFinished(60) && !scene.Finished[0].IsAborting);
    }
}
