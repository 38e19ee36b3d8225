using Algorithm.AdaptiveDifficultyAlgorithm;
using LightJson;
using RecollectGamifiedTask;
using Stimuli;
using UnityEngine;
using Xunit;

/// <summary>
/// T43: the Recollect span and n-back gamified stages run from a battery through their
/// bootstrappers as far as the first commit goes (context resources, sound bundle, algorithm
/// input, config), up to their controllers, which are not in this fragment.
/// </summary>
public class RecollectTaskTests
{
    [Fact]
    public void T43_Recollect_SpanAndNBackGamifiedRunTheirBootstrappersUpToTheAbsentControllers()
    {
        Debug.Logged.Clear();
        var span = new TaskScene(TaskScene.StageInfo<RecollectSpanGamifiedTaskStageInfo>(s => s.StartingDifficulty = 5));
        EngineLoop.RunFor(2);
        Assert.Contains(Debug.Logged, l => l.message.Contains("NotSupportedException: RecollectSpanGamifiedTaskController"));
        var spanStage = (RecollectSpanGamifiedTaskStageInfo)span.Begun[0];
        Assert.Equal(5, spanStage.Algorithm.Difficulty);                     // the stage's starting level applied

        Debug.Logged.Clear();
        RecollectCommonGameProperties.staticSoundBundle.ReleaseBundle(true);
        var nBack = new TaskScene(TaskScene.StageInfo<RecollectNBackGamifiedTaskStageInfo>(s =>
        {
            ((RecollectCommonGameProperties)s.GamifiedProperties).TutorialRemedialLimit = 3;
            s.NumTrials = 12;
        }), data =>
        {
            // The sound bundle as a download leaves it: a silent clip for every sound.
            System.IO.Directory.CreateDirectory(System.IO.Path.Combine(data, "AssetBundles"));
            System.IO.File.WriteAllText(System.IO.Path.Combine(data, "AssetBundles", "recollectsounds"), "{ \"*\": 1 }");
        });
        EngineLoop.RunFor(2);
        Assert.Contains(Debug.Logged, l => l.message.Contains("NotSupportedException: RecollectNBackGamifiedTaskController"));
        Assert.Equal(3, GlobalServiceProvider.GetResourceFromContext<int>(GlobalServiceProvider.GetContextId<RecollectNBackGamifiedTaskStageInfo>(), "tutorialRemedialLimit"));
        Assert.True(RecollectCommonGameProperties.staticSoundBundle.IsLoaded);
        Assert.Empty(nBack.Finished);
    }

    [Fact]
    public void NBackStaircaseEndsAtTheStageTrialCount()
    {
        var staircase = new CoreNBack.CoreNBackSimpleStaircaseAlgorithm();
        BGC.Parameters.PropertyGroupExtensions.InitializeProperties(staircase);
        staircase.TerminationRule.SetTrialCountOverride(3);
        staircase.Initialize();
        Assert.True(staircase.SubmitTrialResult(true));
        Assert.True(staircase.SubmitTrialResult(true));
        Assert.Equal(3, staircase.Difficulty);                                // two hits: up one from 2
        Assert.False(staircase.SubmitTrialResult(false));                    // the third trial ends the run
    }
}
