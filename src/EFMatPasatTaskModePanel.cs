/*
 * Specializes the EFMat task panel for the PASAT task by supplying a controller built from the
 * serialized view elements and a task config derived from the stage info. BeginTask applies a skin
 * first, which may replace the view elements. It then records the serialized stage and script
 * context in _loggingMeta before the base BeginEFMatTask creates the controller. CreateTaskConfig
 * reads _loggingMeta, so the logging meta must exist before CreateController runs.
 */
using BGC.Scripting;
using BGC.UI.Panels;
using EFMat;
using EFMatPasat;
using Skin;
using Stimuli;
using TaskPattern;
using TMPro;
using UnityEngine;

public class EFMatPasatTaskModePanel : EFMatTaskModePanel
{
    [SerializeField]
    protected EFMatPasatTaskControllerViewElements controllerViewElements;

    protected override EFMatGeneralTaskController CreateController()
    {
        // controllerViewElements is read at call time, so a skin applied beforehand decides which
        // elements the controller gets.
        var controller = new EFMatPasatTaskController()
        .Configure(new EFMatPasatTaskControllerConfig() 
            {
                viewElements = controllerViewElements,
                taskConfg = CreateTaskConfig()
            }) 
                as EFMatPasatTaskController;
        return controller;
    }


    private EFMatPasatTaskConfig CreateTaskConfig()
    {
        // baseStageInfo is the one stored by BeginEFMatTask; if it is null or not an
        // EFMatPasatTaskStageInfo, the cast gives null and the fixed defaults are used instead.
        var stageInfo = baseStageInfo as EFMatPasatTaskStageInfo;
        if(stageInfo != null)
        {
            // Sets the flag on the shared logging meta object itself, so anything else holding
            // _loggingMeta sees it too.
            _loggingMeta.includeFeedbackTimeInReactionTime = stageInfo.IncludeFeedbackTimeInReactionTime;
            return new EFMatPasatTaskConfig()
            {
                taskOnlyType = stageInfo.TaskOnlyType,
                enableTutorial = stageInfo.EnableTutorial,
                enablePractice = stageInfo.EnablePractice,
                enableRemedial = stageInfo.EnableRemedial,
                
                LoggingMeta = _loggingMeta,

                TimingConfig = new EFMatPasat.EFMatPasatTimingConfig()
                {
                    StimPrepDuration = (float) stageInfo.StimPrepDuration,
                    CueDuration = (float) stageInfo.CueDuration,
                    ResponseTime = (float) stageInfo.ResponseTime,
                    PracticeResponseHighlightTime = (float) stageInfo.PracticeResponseHighlightTime
                },

                usingRemedial = stageInfo.UsingRemedial,
                practiceErrorsForRemedial = stageInfo.PracticeErrorsForRemedial,

                numTrialsPerPracticeBlock = stageInfo.NumPracticeTrials,
                numTrialsPerBlock = stageInfo.NumAssessmentTrials,

                KeyboardConfig = new GeneralTaskResponseKeyboardInputConfig()
                {
                    keyboardInputObject = new GeneralTaskResponseKeyboardInput()
                    {
                        keysEnabled = stageInfo.UsingKeyboardInputs,
                        keyString = stageInfo.KeyboardInputs
                    }
                }
            };
        }
        return CreateDefaultTaskConfig();
    }

    private EFMatPasatTaskConfig CreateDefaultTaskConfig()
    {
        // Defaults are 6 practice trials, 21 assessment trials, prep 1, cue 3, response 30 and
        // highlight 0.5, with one practice error enough for remedial; no keyboard config is set
        // here.
        return new EFMatPasatTaskConfig()
        {
            taskOnlyType = EFMatPasatTaskConfig.TaskOnlyType.None,

            enableTutorial = true,
            enablePractice = true,
            enableRemedial = true,

            LoggingMeta = _loggingMeta,

            TimingConfig = new EFMatPasat.EFMatPasatTimingConfig()
            {
                StimPrepDuration = 1f,
                CueDuration = 3,
                ResponseTime = 30,
                PracticeResponseHighlightTime = .5f,
            },

            usingRemedial = true,
            practiceErrorsForRemedial = 1,

            numTrialsPerPracticeBlock = 6,

            numTrialsPerBlock = 21,
        };
    }

    public void BeginTask(EFMatPasatTaskStageInfo baseStageInfo, GlobalRuntimeContext scriptContext)
    {
        Debug.Log("[EFMatPasatTaskModePanel] BeginTask\n");

        // Runs before the logging meta and controller exist, because ApplySkin can swap the
        // controllerViewElements that CreateController reads.
        ApplySkin(baseStageInfo);

        _loggingMeta = new EFMatLoggingMeta()
        {
            serializedBatteryStageInfo = baseStageInfo.Serialize(),
            serializedScriptingContext = scriptContext.Serialize()
        };
        BeginEFMatTask(baseStageInfo, scriptContext);

        ShowQuitPanel();
    }


    private void ApplySkin(EFMatPasatTaskStageInfo stageInfo)
    {
        var skinObject = GameObject.Find("SkinProvider");
        // Without a SkinProvider object or component, the skin step is skipped and the serialized
        // view elements stay in place.
        if(skinObject == null) return;
        var skinProvider = skinObject.GetComponent<SkinProvider>();
        if(skinProvider == null) return;

        skinProvider.ApplySkin(stageInfo.SkinType);
        // If the provider returns another view-elements type, the as cast leaves
        // controllerViewElements null.
        controllerViewElements = skinProvider.GetControllerViewElements() as EFMatPasatTaskControllerViewElements;
    }
}
