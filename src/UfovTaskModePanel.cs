/*
 * Runs a UFOV task stage within the EFMat mode panel flow. BeginTask records logging metadata,
 * applies the skin and starts the EFMat task. CreateController wraps the task config and the
 * skinned view elements into a configured UfovTaskController. The task config is built from the
 * stage info's parameters, or from built-in defaults when the stage info is not a UFOV stage.
 */
using BGC.Parameters;
using BGC.Scripting;
using BGC.UI.Panels;
using Skin;
using Stimuli;
using UnityEngine;

public class UfovTaskModePanel : EFMatTaskModePanel
{

    [SerializeField]
    protected Ufov.UfovTaskControllerViewElements controllerViewElements;

    protected override EFMat.EFMatGeneralTaskController CreateController()
    {
        // Configure's result is cast back with `as`, so a different returned type would yield
        // null.
        return new Ufov.UfovTaskController().Configure(new Ufov.UfovTaskControllerConfig() { viewElements = controllerViewElements, taskConfig = CreateTaskConfig() }) as Ufov.UfovTaskController;
    }

    private Ufov.UfovTaskConfig CreateTaskConfig()
    {
        // Reads the inherited baseStageInfo field, not a parameter; any other stage type falls
        // through to the defaults.
        Stimuli.UfovTaskStageInfo _stageInfo = baseStageInfo as Stimuli.UfovTaskStageInfo;
        if (_stageInfo != null)
        {
            // Parameters are resolved against the script context before any of the properties
            // below are read.
            _stageInfo.InitializeParameters(scriptContext);
            Ufov.UfovTaskConfig _taskConfig = new Ufov.UfovTaskConfig()
            {
                LoggingMeta = _loggingMeta,
                taskOnlyType = _stageInfo.TaskOnlyType,

                enablePractice = _stageInfo.EnablePractice,
                enableStarPractice = _stageInfo.EnableStarPractice,
                enableFacePractice = _stageInfo.EnableFacePractice,
                enableRemedial = _stageInfo.EnableRemedial,

                stimulusSetKey = _stageInfo.StimulsSetKey,

                TimingConfig = new Ufov.UfovTimingConfig()
                {
                    trialTimeoutTime = (float)_stageInfo.ResponseTimeoutTime,
                    timedoutFeedbackTime = (float)_stageInfo.TimedOutFeedbackTime,
                    feedbackTime = (float)_stageInfo.FeedbackTime
                },

                fixationDuration = _stageInfo.FixationDuration,
                maskDuration = _stageInfo.MaskDuration,
                presentationDuration = _stageInfo.PresentationDuration,

                sizingConfig = new Ufov.UfovSizingConfig()
                {
                    circularFieldRadius = (float)_stageInfo.CircularFieldRadius,
                    circleFitsScreenSize = _stageInfo.CircleFitsScreenSize,
                    circleResizePadding = _stageInfo.CircleResizePadding,
                    targetSize = (float)_stageInfo.TargetSize,
                    distractorSize = (float)_stageInfo.DistractorSize,
                    centralStimulusSize = (float)_stageInfo.CentralStimulusSize,

                    distractor1Eccentricity = (float)_stageInfo.Distractor1Eccentricity,
                    distractor2Eccentricity = (float)_stageInfo.Distractor2Eccentricity,
                    distractor3Eccentricity = (float)_stageInfo.Distractor3Eccentricity,
                    viewingDistance = (float)_stageInfo.ViewingDistance,
                    physicalHeight = (float)_stageInfo.DeviceHeight,
                    physicalWidth = (float)_stageInfo.DeviceWidth
                },

                enabledButtonOpacity = _stageInfo.EnabledButtonOpacity,
                disabledButtonOpacity = _stageInfo.DisabledButtonOpacity,

                difficultyAlgorithm = _stageInfo.Algorithm,
                difficultyAlgorithmAdditionalTermination = _stageInfo.AdditionalTermination
            };
            // Value sources are set up after the config is made; the config keeps references to
            // the same algorithm and stage info objects.
            Algorithm.ValueSource.ValueSourceExtensions.InitializeValueSources(_stageInfo, _stageInfo.Algorithm);

            return _taskConfig;
        } else
        {
            return CreateDefaultTaskConfig();
        }
    }

    /// <summary>
    /// Fallback config with every stage enabled and fixed durations of 500 ms fixation, 320 ms mask
    /// and 100 ms presentation. Its stimulus set key only resolves if the view elements hold a set
    /// with that key.
    /// </summary>
    private Ufov.UfovTaskConfig CreateDefaultTaskConfig()
    {
        return new Ufov.UfovTaskConfig()
        {
            LoggingMeta = _loggingMeta,
            taskOnlyType = Ufov.UfovTaskConfig.TaskOnlyType.None,

            enablePractice = true,
            enableStarPractice = true,
            enableFacePractice = true,
            enableRemedial = true,

            stimulusSetKey = "example",

            TimingConfig = new Ufov.UfovTimingConfig()
            {
                trialTimeoutTime = 15f,
                timedoutFeedbackTime = 1f,
                feedbackTime = 1f
            },

            fixationDuration = new Algorithm.ValueSource.FixedValueSource() { Value = 500 },
            maskDuration = new Algorithm.ValueSource.FixedValueSource() { Value = 320 },
            presentationDuration = new Algorithm.ValueSource.FixedValueSource() { Value = 100 },

            sizingConfig = new Ufov.UfovSizingConfig()
            {
                circularFieldRadius = 10f,
                targetSize = 1f,
                distractorSize = 1f,
                centralStimulusSize = 1f,
                distractor1Eccentricity = 3f,
                distractor2Eccentricity = 5f,
                distractor3Eccentricity = 7f,
                viewingDistance = 40f,
                physicalHeight = 5.633803f,
                physicalWidth = 9.389671f
    },

            enabledButtonOpacity = 1,
            disabledButtonOpacity = 0.25,

            difficultyAlgorithm = new Stimuli.UfovFixedAlgorithm() { Trials = "2, 3, 4, 5, 6, 7, 8, 9, 10" },
            difficultyAlgorithmAdditionalTermination = new TaskCore.DifficultyAlgorithmNoAdditionalTermination()

        };
    }

    /// <summary>
    /// The logging metadata and skinned view elements are set first, so they are in place when
    /// CreateTaskConfig and CreateController read them.
    /// </summary>
    public void BeginTask(UfovTaskStageInfo baseStageInfo, GlobalRuntimeContext scriptContext)
    {
        _loggingMeta = new EFMat.EFMatLoggingMeta() { serializedBatteryStageInfo = baseStageInfo.Serialize(), serializedScriptingContext = scriptContext.Serialize() };
        ApplySkin(baseStageInfo);
        BeginEFMatTask(baseStageInfo, scriptContext);
        ShowQuitPanel();
    }

    private void ApplySkin(UfovTaskStageInfo stageInfo)
    {
        // The skin provider is found by object name; when it is absent, the serialized
        // controllerViewElements stay in use.
        GameObject skinProviderObject = GameObject.Find("SkinProvider");
        SkinProvider skinProvider = skinProviderObject != null ? skinProviderObject.GetComponent<SkinProvider>() : null;
        if (skinProvider == null)
            return;
        skinProvider.ApplySkin(stageInfo.SkinType);
        // The `as` cast leaves controllerViewElements null if the skin provider returns elements
        // of a different type.
        controllerViewElements = skinProvider.GetControllerViewElements() as Ufov.UfovTaskControllerViewElements;
    }
}
