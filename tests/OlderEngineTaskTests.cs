/*
 * Runs the Flanker, ER40, Dogs and Monkeys and Core Tro stages and checks their logs and
 * summaries. Each answer loop finds the correct button from what the screen shows: a sprite name,
 * a face looked up in the emotions table, or which picture is active. It then taps the right or
 * wrong button, or waits long enough that the trial goes unanswered. The trials and events are
 * read through SomTaskTests helpers from the scene's data folder, and Summary reads the Data of
 * the single battery event. Core Tro has no answers and is checked for its splash text, image,
 * position and display time.
 */
using System.IO;
using System.Linq;
using LightJson;
using Stimuli;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The Flanker, ER40, Dogs and Monkeys and Core Tro stages, run from their batteries.</summary>
public class OlderEngineTaskTests
{
    /// <summary>
    /// The battery log must hold exactly one event; every summary check reads its Data.
    /// </summary>
    static JsonValue Summary(TaskScene scene) => SomTaskTests.Events(scene.DataFolder, "Battery").Single()["Data"];

    /// <summary>Runs until the button is on the screen and can be tapped.</summary>
    static bool Shown(string path) => EngineLoop.RunUntil(() =>
    {
        // A path that is not on screen makes the lookup throw ArgumentException, which counts as
        // not shown yet and keeps the wait going.
        try { return Host.InputScript.Find(path).GetComponent<Button>().IsInteractable(); }
        catch (System.ArgumentException) { return false; }
    }, 20);

    [Fact]
    public void T51_Flanker_ScoresTheMiddleArrowsDirectionAndLogsTrialsAndSummary()
    {
        // One round per stimulus gives the four trials answered below; keeping the end screen lets
        // its score text be checked before doneButton is tapped.
        var scene = new TaskScene(TaskScene.StageInfo<FlankerStageInfo>(s => { s.AssessmentRoundsPerStim = 1; s.SkipEndScreen = false; }));
        var given = new[] { "right", "wrong", "none", "right" };
        foreach (string answer in given)
        {
            Assert.True(Shown("leftButton"));
            // Only the sprite of items2 decides the correct side; it points left when its name is
            // "arrow_left".
            bool left = Host.InputScript.Find("FlankerEngine/items2").GetComponent<Image>().sprite.name == "arrow_left";
            // If the arrow points left, "right" taps leftButton and "wrong" taps rightButton; a
            // right-pointing arrow swaps the two.
            if (answer != "none") TaskScene.Click(left == (answer == "right") ? "leftButton" : "rightButton");
            else EngineLoop.RunFor(5.1f);
            // The short run lets the answer be taken before the loop waits for the next trial's
            // button.
            EngineLoop.RunFor(0.1f);
        }
        // Of right, wrong, none and right, 2 of the 4 trials are correct.
        Assert.Contains("endText \"Done: 2 of 4 correct.\"", Host.InputScript.Screen());
        TaskScene.Click("doneButton");
        Assert.True(scene.RunUntilFinished(5));

        Assert.False(scene.Finished[0].IsAborting);
        var trials = SomTaskTests.Trials(scene.DataFolder, "FlankerLog");
        Assert.Equal(new[] { true, false, false, true }, trials.Select(t => t["Correct"].AsBoolean));
        Assert.Equal(2, trials.Count(t => t["Congruent"].AsBoolean));
        // The unanswered trial logs an empty Response.
        Assert.Equal("", trials[2]["Response"].AsString);
        // The summary counts 4 trials: 2 correct, 1 wrong and 1 with no response.
        Assert.Equal(new[] { 4, 2, 1, 1 }, new[] { "Trials", "Correct", "Wrong", "NoResponse" }.Select(k => Summary(scene)[k].AsInteger));
    }

    [Fact]
    public void T52_ER40_ScoresTheFacesEmotionAndRepeatsAPracticeWithTooManyErrors()
    {
        // The header line is skipped; column 0 holds the face sprite name and column 1 its
        // emotion.
        var emotionOf = File.ReadAllLines(Path.Combine(Host.Program.RepoRoot(), "src", "Assets", "ER40Scene", "faceEmotions.csv")).Skip(1)
            .Select(l => l.Split(',')).ToDictionary(f => f[0], f => f[1]);
        string[] emotions = { "Happy", "Sad", "Angry", "Fearful", "Neutral" };
        // With no errors allowed, the single wrong practice answer makes the practice run again.
        var scene = new TaskScene(TaskScene.StageInfo<ER40StageInfo>(s => { s.AssessmentRoundsPerStim = 1; s.PracticeNumberOfPossibleErrors = 0; }));
        Assert.True(Shown("startButton"));
        TaskScene.Click("startButton");
        // Practice (one wrong: it runs again, then right), then the assessment.
        var given = new[] { "wrong", "right", "right", "right", "right" }.Concat(Enumerable.Repeat("right", 5))
            .Concat(new[] { "right", "wrong", "none", "right", "right" });
        foreach (string answer in given)
        {
            Assert.True(Shown("emotionButtons0"));
            // The emotion's position in the emotions array is also the number of its button.
            int emotion = System.Array.IndexOf(emotions, emotionOf[Host.InputScript.Find("ER40Engine/face").GetComponent<Image>().sprite.name]);
            // Waiting 15.1 seconds without a tap leaves the trial unanswered.
            if (answer == "none") EngineLoop.RunFor(15.1f);
            else TaskScene.Click("emotionButtons" + (answer == "right" ? emotion : (emotion + 1) % 5));
            EngineLoop.RunFor(0.1f);
        }
        Assert.True(scene.RunUntilFinished(5));

        Assert.False(scene.Finished[0].IsAborting);
        var trials = SomTaskTests.Trials(scene.DataFolder, "ER40Log");
        // The two practice runs of five trials come first, followed by the five assessment trials.
        Assert.Equal(Enumerable.Repeat("Practice", 10).Concat(Enumerable.Repeat("Assessment", 5)), trials.Select(t => t["Phase"].AsString));
        Assert.Equal(given.Select(a => a == "right"), trials.Select(t => t["Correct"].AsBoolean));
        // Sorting the assessment emotions by the array order shows each of the five emotions once.
        Assert.Equal(emotions, trials.Skip(10).Select(t => t["Emotion"].AsString).OrderBy(e => System.Array.IndexOf(emotions, e)));
        // The summary covers only the five assessment trials: 3 right, 1 wrong and 1 unanswered.
        Assert.Equal(new[] { 5, 3, 1, 1 }, new[] { "Trials", "Correct", "Wrong", "NoResponse" }.Select(k => Summary(scene)[k].AsInteger));
    }

    [Fact]
    public void T53_DogsAndMonkeys_ScoresTheSideForEachAnimalThroughItsBlocksAndRepeatsAPracticeShortOfItsMinimum()
    {
        var scene = new TaskScene(TaskScene.StageInfo<DogsAndMonkeysStageInfo>(s =>
        {
            s.ShowEndingScore = true;
            s.NumPracticeRoundsEachSide = s.NumTrainingRoundsEachSide = 1;
            // With one round per side, a practice block has 2 trials, so one wrong answer falls
            // short of 2 right and the block runs again.
            s.NumPracticeMinCorrect = 2;
            s.NumMixedLeftTargetRounds = s.NumMixedRightTargetRounds = s.NumMixedLeftNonTargetRounds = s.NumMixedRightNonTargetRounds = 1;
        }));
        Assert.True(Shown("continueButton"));
        var engine = Object.FindObjectOfType<Cognitive.DogsAndMonkeys.DogsAndMonkeysEngine>();
        // The lookup includes inactive children, since pictures and buttons are hidden between
        // trials and must still be found.
        GameObject Part(string name) => engine.GetComponentsInChildren<Transform>(true).Single(t => t.name == name).gameObject;
        // Dogs practice twice (one wrong, short of 2 right), dogs, monkeys practice, monkeys, mixed practice, mixed.
        string[] given = { "wrong", "right", "right", "right", "right", "none", "right", "right", "wrong", "right",
            "right", "right", "right", "right", "right", "wrong", "right", "right" };
        foreach (string answer in given)
        {
            // A trial is ready either when leftButton takes taps or when a continue button appears
            // between blocks; in the second case that button is tapped first.
            Assert.True(EngineLoop.RunUntil(() => Part("leftButton").GetComponent<Button>().IsInteractable() || Part("continueButton").activeSelf, 20));
            if (Part("continueButton").activeSelf)
            {
                TaskScene.Click("continueButton");
                Assert.True(Shown("leftButton"));
            }
            // Which picture is active gives the side the animal is on.
            bool left = Part("leftPicture").activeSelf;
            bool dog = Part(left ? "leftPicture" : "rightPicture").GetComponent<Image>().sprite.name == "dog";
            // Waiting 3.1 seconds without a tap leaves the trial unanswered.
            if (answer == "none") EngineLoop.RunFor(3.1f);
            else TaskScene.Click(left == dog == (answer == "right") ? "leftButton" : "rightButton");
            EngineLoop.RunFor(0.1f);
        }
        Assert.True(Shown("continueButton"));
        // The score adds up the scored blocks: 1 of 2 for dogs, 1 of 2 for monkeys and 3 of 4 for
        // the mixed block give 5 of 8.
        Assert.Contains("messageText \"Score: 5 of 8\"", Host.InputScript.Screen());
        TaskScene.Click("continueButton");
        Assert.True(scene.RunUntilFinished(5));

        Assert.False(scene.Finished[0].IsAborting);
        var trials = SomTaskTests.Trials(scene.DataFolder, "DogsAndMonkeysLog");
        Assert.Equal(given.Select(a => a == "right"), trials.Select(t => t["Correct"].AsBoolean));
        // The four dogs practice trials include the repeated block, and each practice phase is
        // logged under its own name.
        Assert.Equal(new[] { 4, 2, 2, 2, 4, 4 }, new[] { "DogsPractice", "Dogs", "MonkeysPractice", "Monkeys", "MixedPractice", "Mixed" }
            .Select(p => trials.Count(t => t["Phase"].AsString == p)));
        Assert.Equal(new[] { "dog", "monkey" }, trials.Select(t => t["Animal"].AsString).Distinct().OrderBy(a => a));
        // The dogs block had one right answer and one unanswered trial.
        Assert.Equal(new[] { 2, 1, 0, 1 }, new[] { "Trials", "Correct", "Wrong", "NoResponse" }.Select(k => Summary(scene)["Dogs"][k].AsInteger));
        Assert.Equal(new[] { 4, 3, 1, 0 }, new[] { "Trials", "Correct", "Wrong", "NoResponse" }.Select(k => Summary(scene)["Mixed"][k].AsInteger));
        Assert.Equal(5, Summary(scene)["Score"].AsInteger);
    }

    [Fact]
    public void T54_CoreTro_ShowsTheSplashTextAndOverrideImageUntilTappedAndLogsIt()
    {
        var scene = new TaskScene(TaskScene.StageInfo<CoreTroStageInfo>(s =>
        {
            s.SplashScreenText = "Welcome";
            s.SplashScreenTextSizeScale = 2;
            s.VerticalOffset = 40;
            s.TroImageOverride.URL = Path.Combine(Host.Program.RepoRoot(), "host", "examples", "CoreTroTask", "Images", "welcome.png");
        }));
        Assert.True(Shown("introViewElements/DefaultTapElement"));
        // With a text size scale of 2, the splash text is expected to have a font size of 28.
        Assert.Equal(28, Host.InputScript.Find("splashText").GetComponent<Text>().fontSize);
        var image = Host.InputScript.Find("troImage").GetComponent<Image>();
        // The override image's file name becomes the sprite's texture name, and VerticalOffset 40
        // becomes the image's anchored y.
        Assert.Equal(("welcome", 40f), (image.sprite.texture.name, image.rectTransform.anchoredPosition.y));
        // Running for two seconds before the tap is what makes the ShownFor value of at least 2
        // hold.
        EngineLoop.RunFor(2);
        TaskScene.Click("introViewElements/DefaultTapElement");
        Assert.True(scene.RunUntilFinished(5));

        Assert.False(scene.Finished[0].IsAborting);
        var events = SomTaskTests.Events(scene.DataFolder, "CoreTroLog");
        // The log holds exactly two events: the splash being shown and the tap that continues.
        Assert.Equal(new[] { "Shown", "Continue" }, events.Select(e => e["Event"].AsString));
        Assert.Equal(("Welcome", "welcome"), (events[0]["SplashText"].AsString, events[0]["Image"].AsString));
        Assert.Equal("welcome", Summary(scene)["Image"].AsString);
        Assert.True(Summary(scene)["ShownFor"].AsNumber >= 2);
    }
}
