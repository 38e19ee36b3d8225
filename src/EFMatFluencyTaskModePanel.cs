/*
 * Builds a fluency task controller for a battery stage and can hold back its start until the
 * player picks a keypad hand. CreateTaskConfig fills a config from the stage info or from
 * defaults, keeps it in _usingTaskConfig, and records whether the hand picker is wanted.
 * BeginController then either starts the controller at once or shows EFMatFluencyHandPicker. Its
 * HandPicked event writes the chosen keypad into the stored config and the pad adjuster before
 * starting. Every start removes the mode panel canvas's GraphicRaycaster first.
 */
using BGC;
using BGC.Scripting;
using EFMat;
using EFMatFluency;
using UnityEngine;
using Skin;
using Stimuli;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using GraphicRaycaster = UnityEngine.UI.GraphicRaycaster;

public class EFMatFluencyTaskModePanel : EFMatTaskModePanel
{
    [SerializeField]
    protected EFMatFluencyTaskControllerViewElements controllerViewElements;
    
    [SerializeField]
    private EFMatFluencyHandPicker _handPicker;
    
    [SerializeField]
    private TrialNumberPadSizeAdjuster _trialNumberPadSizeAdjuster;

    [SerializeField]
    private Canvas _modePanelCanvas;

    /// <summary>
    /// Set only from a fluency stage in CreateTaskConfig. On the default-config path it keeps its
    /// earlier value, which is false for a new panel.
    /// </summary>
    private bool _shouldPresentKeypadTypePicker;

    /// <summary>
    /// The config passed to Configure, kept so HandPicked can change its keypadType after
    /// configuration.
    /// </summary>
    private EFMatFluencyTaskConfig _usingTaskConfig;
    
    protected override EFMatGeneralTaskController CreateController()
    {
        return new EFMatFluencyTaskController().Configure(new EFMatFluencyTaskControllerConfig()
        {
            viewElements = controllerViewElements,
            taskConfg = CreateTaskConfig()
        }) as EFMatFluencyTaskController;       
    }
    
    /// <summary>
    /// Cleared first so no earlier config survives a new call. For a fluency stage this method also
    /// sets the picker flag and the pad adjuster's keypad.
    /// </summary>
    private EFMatFluencyTaskConfig CreateTaskConfig() {
        EFMatFluencyTaskStageInfo stageInfo = baseStageInfo as EFMatFluencyTaskStageInfo;
        
        _usingTaskConfig = null;
        if (stageInfo == null) {
            _usingTaskConfig = CreateDefaultTaskConfig();
            return _usingTaskConfig;
        }
        
        _shouldPresentKeypadTypePicker = stageInfo.PresentKeypadTypePicker;
        _trialNumberPadSizeAdjuster.keypadType = stageInfo.KeypadType;

        // StimPrepDuration falls back to 0 and CueDuration to 99999 when their Use flags are
        // anything but true. FixedDataset is cast to FluencyDatasetList by value.
        _usingTaskConfig = new EFMatFluencyTaskConfig {
            taskOnly = stageInfo.TaskOnly,
            enableNewTutorial = stageInfo.TutorialMode,
            enableTutorial = stageInfo.EnableTutorial,
            enablePractice = stageInfo.EnablePractice,
            enableRemedial = stageInfo.EnableRemedial,
            enableAssessment = stageInfo.EnableAssessment,
            skipScreens = EFMatFluencyTaskConfig.SkipScreens.MockTrialIntro,
            LoggingMeta = _loggingMeta,
            TimingConfig = new EFMatFluencyTimingConfig {
                StimPrepDuration = stageInfo.UseStimPrepDuration == true ? (float)stageInfo.StimPrepDuration : 0f,
                CueDuration = stageInfo.UseCueDuration == true ? (float)stageInfo.CueDuration : 99999f,
                ResponseTime = (float)stageInfo.ResponseTime,
                PracticeResponseHighlightTime = (float)stageInfo.PracticeResponseHighlightTime,
                assessmentTimer = stageInfo.AssessmentTimer,
                feedbackTime = (float)stageInfo.FeedbackTime
            },
            usingRemedial = stageInfo.UsingRemedial,
            practiceErrorsForRemedial = stageInfo.PracticeErrorsForRemedial,
            numTrialsPerPracticeBlock = stageInfo.NumPracticeTrials,
            numTrialsPerBlock = stageInfo.NumAssessmentTrials,
            randomSetFirst = stageInfo.RandomSetFirst,
            blockSampleCountPerNumberSet = stageInfo.BlockSampleCountPerNumberSet,
            qmDataset = stageInfo.QMDataset,
            wjDataset = stageInfo.WJDataset,
            additionDataset = stageInfo.AdditionDataset,
            subtractionDataset = stageInfo.SubtractionDataset,
            multiplicationDataset = stageInfo.MultiplicationDataset,
            divisionDataset = stageInfo.DivisionDataset,
            allOperationsDataset = stageInfo.AllOperationsDataset,
            randomFixedDataset = stageInfo.RandomFixedDataset,
            numberSet = stageInfo.NumberSet,
            durationPerSet = stageInfo.DurationPerSet,
            keypadType = stageInfo.KeypadType,
            showTimer = stageInfo.ShowTimer,
            datasetList = (EFMatFluencyTaskConfig.FluencyDatasetList)stageInfo.FixedDataset,
            feedbackSettings = stageInfo.FeedbackSettings
        };
        
        return _usingTaskConfig;
    }
    
    /// <summary>
    /// Defaults for a non-fluency stage: tutorial, practice and remedial on, 6 practice and 21
    /// assessment trials, and a 3 * 60 = 180 second assessment timer.
    /// </summary>
    private EFMatFluencyTaskConfig CreateDefaultTaskConfig() {
        return new EFMatFluencyTaskConfig {
            taskOnly = false,
      
            enableTutorial = true,
            enablePractice = true,
            enableRemedial = true,
            
            LoggingMeta = _loggingMeta,

            skipScreens = EFMatFluencyTaskConfig.SkipScreens.MockTrialIntro,
            
            TimingConfig = new EFMatFluencyTimingConfig {
                StimPrepDuration = 1f,
                CueDuration = 3f,
                ResponseTime = 30f,
                PracticeResponseHighlightTime = 0.5f,
                assessmentTimer = 3 * 60
            },
            usingRemedial = true,
            practiceErrorsForRemedial = 1,
            
            numTrialsPerPracticeBlock = 6,
            numTrialsPerBlock = 21,
            showTimer = true,                
            
            datasetList = EFMatFluencyTaskConfig.FluencyDatasetList.MAX
        };
    }
    
    /// <summary>
    /// Uses as, so a non-fluency stage reaches ApplySkin as null and is skipped there. No quit
    /// panel is shown here.
    /// </summary>
    protected override void DoBeginTask(GeneralBatteryStageInfo baseStageInfo) {
        Debug.Log("[EFMatFluencyTaskModePanel] BeginTask\n");
        
        this.ApplySkin(baseStageInfo as EFMatFluencyTaskStageInfo);

        this._loggingMeta = new EFMatLoggingMeta() {
            serializedBatteryStageInfo = baseStageInfo.Serialize(),
            serializedScriptingContext = scriptContext.Serialize()
        };
       
        BeginEFMatTask(baseStageInfo, scriptContext);
    }
    
    /// <summary>
    /// When the picker is wanted, the controller begins only once HandPicked fires. Each call on
    /// that path adds another subscription to the picker's event.
    /// </summary>
    protected override void BeginController() {
        Debug.Log($"should present hand picker: {_shouldPresentKeypadTypePicker}\n");
        
        if (_shouldPresentKeypadTypePicker == false) {
            this.DoControllerBegin();
            return;
        }
        
        Debug.Log("presenting hand picker\n");
        
        _handPicker.Present();
        _handPicker.HandPicked += HandPicked;
    }
    
    /// <summary>
    /// Overrides the stage's keypad choice in both the stored config and the size adjuster, so the
    /// two agree before the controller begins.
    /// </summary>
    private void HandPicked(EFMatFluencyTaskConfig.KeypadType keypadType) {
        _handPicker.Dismiss();

        this._usingTaskConfig.keypadType = keypadType;
        this._trialNumberPadSizeAdjuster.keypadType = keypadType;

        this.DoControllerBegin();
    }
    
    /// <summary>
    /// Destroying the GraphicRaycaster stops this canvas from taking UI pointer raycasts once Unity
    /// carries out the destroy at the end of the frame. Begin runs with ControllerDone as the
    /// completion callback.
    /// </summary>
    private void DoControllerBegin() {
        Destroy(_modePanelCanvas.GetComponent<GraphicRaycaster>());
        _controller.Begin(ControllerDone, null);
    }
    
    /// <summary>
    /// Returns silently when the SkinProvider object, its component or the stage is missing, so the
    /// serialized view elements stay in use.
    /// </summary>
    private void ApplySkin(EFMatFluencyTaskStageInfo stageInfo)
    {
        //apply skin
        GameObject skinObj = GameObject.Find("SkinProvider");
        SkinProvider provider;
        if (skinObj != null)
        {
            provider = skinObj.GetComponent<SkinProvider>();
        }
        else
        {
            return;
        }

        if (provider == null || stageInfo == null)
        {
            return;
        }
            
        provider.ApplySkin(stageInfo.SkinType);

        controllerViewElements = provider.GetControllerViewElements() as EFMatFluencyTaskControllerViewElements;
    }
}
