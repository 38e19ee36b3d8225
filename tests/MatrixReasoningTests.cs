using System.IO;
using System.Linq;
using System.Reflection;
using BGC.UI.Dialogs;
using Cognitive.MatrixReasoning;
using Downloadable;
using Stimuli;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MatrixReasoningTests
{
    static readonly string Data = Path.Combine(Host.Program.RepoRoot(), "host", "examples", "MatrixReasoningTask", "MatrixData");

    static MatrixReasoningAssets Assets(string assetList, int form, string custom = "")
    {
        EngineLoop.Reset();
        var assets = new GameObject("Assets").AddComponent<MatrixReasoningAssets>();
        assets.PrepareTestData(new DownloadableArchive { URL = Data }, assetList, custom, (MatrixReasoningEngine.ProblemSet)form);
        return assets;
    }

    static Rect RectOf(Sprite s) => s.rect;

    [Fact]
    public void T48_MatrixReasoning_StageOpensItsSceneAndReachesTheAbsentEngine()
    {
        var scene = new TaskScene(TaskScene.StageInfo<MatrixReasoningStageInfo>());
        EngineLoop.RunFor(2);

        Assert.IsType<MatrixReasoningStageInfo>(scene.Begun[0]);
        Assert.Contains(Debug.Logged, l => l.message.Contains("MatrixReasoningEngine is not in this fragment"));
        Assert.NotNull(Object.FindObjectOfType<MatrixPanel>());
    }

    [Fact]
    public void AssetsSliceEachPngIntoAThreeByThreeMatrixAndEightChoicesWithTheZeroBasedAnswer()
    {
        var assets = Assets("assetlist.csv", 1);

        Assert.Equal(2, assets.GetTrialCount());
        Assert.Equal(new[] { 0, 1 }, assets.GetCustomTrialList());
        Assert.Equal((2, 7), (assets.GetAnswerIndex(0), assets.GetAnswerIndex(1)));
        // 178 px cells at a pitch of 190 px; row 0 is the image's top (760 - 178 = 582).
        Assert.Equal(new Rect(190, 582 - 2 * 190, 178, 178), RectOf(assets.GetSprite(0, 1, 2)));
        Assert.Equal(new Rect(3 * 190, 582 - 2 * 190, 178, 178), RectOf(assets.GetChoiceSprite(1, 4)));
        Assert.Equal(new Rect(4 * 190 - 1, 582 - 3 * 190, 178, 178), RectOf(assets.GetChoiceSprite(1, 7)));
        Assert.Equal(760, assets.GetChoiceSprite(1, 7).texture.height);

        // Forms 11 to 20 space their cells 13 px apart (15.5 px between choice rows).
        var form11 = Assets("assetlist.csv", 11, " 1, 0,x");
        Assert.Equal(new Rect(191, 582 - 2 * 191, 178, 178), RectOf(form11.GetSprite(0, 1, 2)));
        Assert.Equal(new Rect(4 * 191 - 1, 582 - 3 * 193.5f, 178, 178), RectOf(form11.GetChoiceSprite(0, 7)));
        Assert.Equal(new[] { 1, 0, int.MaxValue }, form11.GetCustomTrialList());
    }

    [Fact]
    public void AnAssetListedTwiceOrALineWithoutAnAnswerIsLoggedAndSkipped()
    {
        var assets = Assets("assetlist_mistakes.csv", 1);

        Assert.Contains(Debug.Logged, l => l.type == LogType.Error && l.message == "Asset listed twice: form1_item1");
        Assert.Contains(Debug.Logged, l => l.type == LogType.Error && l.message == "Invalid Line: form1_item2");
        Assert.Equal((2, 2, 7), (assets.GetTrialCount(), assets.GetAnswerIndex(0), assets.GetAnswerIndex(1)));
    }

    [Fact]
    public void PanelBuildsRowsOfImagesAndNumbersTheChoiceButtonsAcrossRows()
    {
        EngineLoop.Reset();
        var source = new GameObject("Tutorial").AddComponent<CoreTutorial.GeneralTutorialSceneObjectSource>();
        var matrix = new GameObject("Matrix", typeof(VerticalLayoutGroup)).AddComponent<MatrixPanel>();
        matrix.PreparePanel(3, 3, 100, false, null, source, "MatrixRow");
        var sprite = Assets("assetlist.csv", 1).GetSprite(0, 2, 1);
        matrix.SetImage(1, 2, sprite, 0);
        Assert.Equal(3, matrix.transform.childCount);
        Assert.Same(sprite, matrix.transform.GetChild(1).GetChild(2).GetComponent<MatrixImage>().image.sprite);
        matrix.PreparePanel(1, 3, 100, false, null, source, "MatrixRow");
        EngineLoop.Step();
        Assert.Equal(1, matrix.transform.childCount);

        var prefab = new GameObject("ChoiceButton", typeof(Button), typeof(MatrixImage));
        prefab.GetComponent<MatrixImage>().background = prefab.AddComponent<Image>();
        prefab.GetComponent<MatrixImage>().image = new GameObject("Image", typeof(Image)).GetComponent<Image>();
        var choices = new GameObject("Choices", typeof(VerticalLayoutGroup)).AddComponent<MatrixPanel>();
        choices.PreparePanel(2, 4, 100, true, prefab, source, "ChoiceRow");
        choices.SetUpButtons(new GameObject("Engine").AddComponent<MatrixReasoningEngine>());
        choices.UpdateSelection(5);
        Image background(int row, int column) => choices.transform.GetChild(row).GetChild(column).GetComponent<MatrixImage>().background;
        Assert.True(background(1, 1).enabled);
        Assert.Equal(1, Enumerable.Range(0, 8).Count(i => background(i / 4, i % 4).enabled));
        choices.PracticeHighlight(2, 6);
        Assert.Equal((Color.green, Color.red, false), (background(0, 2).color, background(1, 2).color, background(1, 1).enabled));
    }

    [Fact]
    public void AssessmentTimerCountsDownInMinutesAndSecondsThenClosesTheModalAndCallsBackOnce()
    {
        TaskScene.FreshProgram(Path.Combine(Path.GetTempPath(), "timer-" + System.Guid.NewGuid().ToString("N")));
        SceneManager.LoadScene(Host.SceneRegistry.FirstScene);
        EngineLoop.RunFor(1);
        var text = new GameObject("TimerText", typeof(Text)).GetComponent<Text>();
        var timer = new GameObject("Timer").AddComponent<Cognitive.AssessmentTimer>();
        typeof(Cognitive.AssessmentTimer).GetField("timerText", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(timer, text);
        int called = 0;
        timer.StartTimer(125.4f, () => called++);
        EngineLoop.Step(0.1f);
        Assert.Equal("02:05", text.text);
        ModalDialog.ShowSimpleModal(ModalDialog.Mode.OK, "Paused", "A dialog over the task");
        var dialog = Object.FindObjectOfType<ModalDialog>();
        Assert.NotNull(dialog);

        EngineLoop.RunFor(126);
        Assert.Equal(("00:00", false, false, 1), (text.text, text.gameObject.activeSelf, dialog.gameObject.activeSelf, called));
        Assert.Equal(0, timer.GetRemainingTime(), 1);
    }
}
