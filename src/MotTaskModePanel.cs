/*
 * Sets up and starts the dot-tracking task that the inherited EFMat panel runs. BeginTask records
 * logging metadata, applies an optional skin that can replace the view elements, then hands
 * control to BeginEFMatTask and shows the quit panel. When a controller is needed,
 * CreateController wraps the view elements and a MotTaskConfig in a controller config. That config
 * is copied from the stage info when the stage info is a MotTaskStageInfo, and is otherwise built
 * from hard-coded defaults. Both paths read _loggingMeta and controllerViewElements, so these must
 * be set before a controller is built.
 */
using UnityEngine;
using BGC.Scripting;
using EFMat;
using BGC.Parameters;
using BGC.UI.Panels;
using Skin;
using Stimuli;
using Mot;
using TaskCore;

public class MotTaskModePanel : EFMatTaskModePanel
{
    /// <summary>
    /// Serialized view elements given to the controller; ApplySkin can overwrite this, including
    /// with null.
    /// </summary>
    [SerializeField] protected MotTaskControllerViewElements controllerViewElements;

	/// <summary>
	/// Configure's result is cast with as, so a Configure result that is not a MotTaskController
	/// gives null here.
	/// </summary>
	override protected EFMatGeneralTaskController CreateController()
	{
        return new MotTaskController().Configure(new MotTaskControllerConfig()
        {
            viewElements = controllerViewElements,
            taskConfig = CreateTaskConfig()
        }) as MotTaskController;
    }

    MotTaskConfig CreateTaskConfig()
    {
        // Reads the inherited baseStageInfo field; null or any other stage-info type falls through
        // to the defaults.
        if (baseStageInfo is MotTaskStageInfo stageInfo)
        {
            // Double-valued stage settings are narrowed to float here. The timed-out feedback time
            // is fixed at 0.5 whatever the stage says, and the circle-fit settings are written
            // both into sizingConfig and onto the config itself.
            return new MotTaskConfig()
            {
                LoggingMeta = _loggingMeta,
                taskOnlyType = stageInfo.TaskOnlyType,
                enablePractice = stageInfo.EnablePractice,
                enableRemedial = stageInfo.EnableRemedial,
                numberOfDots = stageInfo.NumberOfDots,
                cueingTime = stageInfo.CueingTime,
                trackingTime = stageInfo.TrackingTime,
                stimulusSetKey = stageInfo.StimulsSetKey,
                TimingConfig = new MotTimingConfig()
                {
                    trialTimeoutTime = (float) stageInfo.ResponseTimeoutTime,
                    timedoutFeedbackTime = 0.5f,
                    feedbackTime = (float) stageInfo.FeedbackTime,
                },
                RandomDeviationAlgorithm = stageInfo.RandomDeviationAlgorithm,
                dotVelocity = (float) stageInfo.DotVelocity,
                sizingConfig = new MotSizingConfig()
                {
                    circularFieldRadius = (float) stageInfo.CircularFieldRadius,
                    dotRadius = (float) stageInfo.DotRadius,
                    viewingDistance = (float) stageInfo.ViewingDistance,
                    physicalHeight = (float) stageInfo.DeviceHeight,
                    physicalWidth = (float) stageInfo.DeviceWidth,
                    fixationDistance = (float) stageInfo.FixationDistance,
                    dotsDistance = (float) stageInfo.DotsDistance,
                    circleFitsScreenSize = stageInfo.CircleFitsScreenSize,
                    circleResizePadding = stageInfo.CircleResizePadding,
                },
                difficultyAlgorithm = stageInfo.Algorithm,
                difficultyAlgorithmAdditionalTermination = stageInfo.AdditionalTermination,
                targetsPerBlock = stageInfo.TargetsPerBlock,
                nonTargetsPerBlock = stageInfo.NonTargetsPerBlock,
                circleFitsScreenSize = stageInfo.CircleFitsScreenSize,
                circleResizePadding = stageInfo.CircleResizePadding,
            };
        }

        return CreateDefaultTaskConfig();
    }

    /// <summary>
    /// Fallback values: 16 dots, 5 targets and 5 non-targets per block, and a fixed difficulty list
    /// from 2 to 10. The circle-fit fields are not set here, so they keep their type defaults.
    /// </summary>
    MotTaskConfig CreateDefaultTaskConfig()
    { 
        return new MotTaskConfig()
        {
            LoggingMeta = _loggingMeta,
            taskOnlyType = MotTaskConfig.TaskOnlyType.None,
            enablePractice = true,
            enableRemedial = true,
            numberOfDots = 16,
            cueingTime = 2.0d,
            trackingTime = 2.0d,
            stimulusSetKey = "example",
            TimingConfig = new MotTimingConfig() {
                trialTimeoutTime = 15f,
                timedoutFeedbackTime = 0.5f,
                feedbackTime = 1.0f,
            },
            RandomDeviationAlgorithm = new MotLinearRandomDeviation()
            {
                DeviationChance = 0.4,
                MaxDeviation = 0.2
            },
            dotVelocity = 5.0f,
            sizingConfig = new MotSizingConfig()
            {
                circularFieldRadius = 10.0f,
                dotRadius = 0.4f,
                viewingDistance = 40f,
                physicalHeight = 5.633803f,
                physicalWidth = 9.389671f,
                fixationDistance = 2.0f,
                dotsDistance = 1.5f
            },
            difficultyAlgorithm = new MotFixedAlgorithm() { Trials = "2, 3, 4, 5, 6, 7, 8, 9, 10" },
            difficultyAlgorithmAdditionalTermination = new DifficultyAlgorithmNoAdditionalTermination(),
            targetsPerBlock = 5,
            nonTargetsPerBlock = 5
        };
    }

    /// <summary>
    /// The parameter hides the inherited baseStageInfo field inside this method. Serialization uses
    /// the parameter, while CreateTaskConfig later reads the field.
    /// </summary>
    public void BeginTask(MotTaskStageInfo baseStageInfo, GlobalRuntimeContext scriptContext)
    {
        _loggingMeta = new EFMatLoggingMeta()
        {
            serializedBatteryStageInfo = baseStageInfo.Serialize(),
            serializedScriptingContext = scriptContext.Serialize(),
        };

        // The skin is applied before BeginEFMatTask so that any controller created afterwards gets
        // the skinned view elements.
        ApplySkin(baseStageInfo);
        BeginEFMatTask(baseStageInfo, scriptContext);
        ShowQuitPanel();
    }

    void ApplySkin(MotTaskStageInfo stageInfo)
    {
        // GameObject.Find returns null when no object has that name, so GetComponent is only
        // called when the object exists and the check below covers both cases.
        var skinProvider = GameObject.Find("SkinProvider")?.GetComponent<SkinProvider>();
        if (skinProvider == null)
            return;

        skinProvider.ApplySkin(stageInfo.SkinType);
        // The as cast stores null when the provider's elements are not
        // MotTaskControllerViewElements, replacing the serialized reference.
        controllerViewElements = skinProvider.GetControllerViewElements() as MotTaskControllerViewElements;
    }

}
