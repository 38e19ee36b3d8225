/*
 * Sets up the MNRead task. Before the controller is built it applies the default skin when a
 * SkinProvider object exists. It then builds a controller whose config copies the tutorial,
 * assessment and timing settings out of an MNReadTaskStageInfo. When the task finishes, that same
 * stage info writes its outputs into the script context.
 */
using Skin;
using TaskPattern;
using Stimuli;
using MNRead;
using NewMuri.Core;
using BGC.Parameters;
using System;
using UnityEngine;

public class MNReadBootstrapper : GeneralTaskBootstrapper
{
    private CoreTaskControllerViewElements controllerViewElements;

    protected override void BeforeCreateController()
    {
        //Skin
        ApplySkin();
    }

    protected override ITaskController CreateController()
    {
        return new MNReadNewTaskController().Configure(new MNReadTaskControllerConfig { viewElements = dch as MNReadNewTaskControllerViewElements, taskConfig = CreateTaskConfig() }) as MNReadNewTaskController;
    }
    private MNReadNewTaskConfig CreateTaskConfig()
    {
        // A direct cast, so a value that is not an MNReadTaskStageInfo throws InvalidCastException
        // instead of producing a partial config.
        var typedTaskStageInfo = (MNReadTaskStageInfo)dci;

        var taskConfig = new MNReadNewTaskConfig
        {
            enableTutorial = typedTaskStageInfo.EnableTutorial,
            enableAssessment = typedTaskStageInfo.EnableAssessment,
            TimingConfig = new MNReadNewTimingConfig
            {
                feedbackTime = (float)typedTaskStageInfo.FeedbackTime,
                trialTimeoutTime = (float)typedTaskStageInfo.ResponseTimeoutTime

            }
        };
        return taskConfig;
    }
    //Saving outputs
    protected override void OnTaskFinished()
    {
        SaveOutputs();
    }
    private void SaveOutputs()
    {
        // Reads the same stage info as CreateTaskConfig, so outputs come from the object that
        // configured the task.
        var typedTaskStageInfo = (MNReadTaskStageInfo)dci;
        typedTaskStageInfo.PopulateScriptContextOutputs(scriptContext);

    }

    private void ApplySkin()
    {
        var skin = GameObject.Find("SkinProvider")?.GetComponent<SkinProvider>();
        // Without a SkinProvider object, the whole step is skipped, including the view-elements
        // lookup below.
        if (skin == null)
            return;
        skin.ApplySkin(SkinType.Default);
        controllerViewElements = UnityEngine.Object.FindFirstObjectByType(typeof(MNReadNewTaskControllerViewElements)) as MNReadNewTaskControllerViewElements;
    }
}
