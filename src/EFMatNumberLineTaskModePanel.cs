/*
 * Sets up the EFMat number line task for a battery stage. BeginTask applies the skin, stores the
 * serialized stage and scripting context in a new logging meta, calls BeginEFMatTask and shows the
 * quit panel. CreateController configures an EFMatNumberLineTaskController with the current view
 * elements and a config. CreateTaskConfig builds that config from the inherited baseStageInfo, or
 * from defaults when that is not a number line stage.
 */
using BGC;
using BGC.Scripting;
using EFMat;
using EFMatNumberLine;
using UnityEngine;
using Skin;
using Stimuli;

public class EFMatNumberLineTaskModePanel : EFMatTaskModePanel
{
    [UnityEngine.SerializeField]
    protected EFMatNumberLineTaskControllerViewElements controllerViewElements;
    
    /// <summary>
    /// The as cast yields null if Configure returns another controller type.
    /// </summary>
    protected override EFMatGeneralTaskController CreateController()
    {   
        return new EFMatNumberLineTaskController().Configure(new EFMatNumberLineTaskControllerConfig()
        {
            viewElements = controllerViewElements,
            taskConfig = CreateTaskConfig()
        }) as EFMatNumberLineTaskController;       
    }

    
    /// <summary>
    /// Timeouts from the stage are narrowed to float; the number type and the submit button setting
    /// come straight from the stage.
    /// </summary>
    private EFMatNumberLine.EFMatNumberLineTaskConfig CreateTaskConfig() {
        EFMatNumberLineTaskStageInfo stageInfo = baseStageInfo as EFMatNumberLineTaskStageInfo;
        
        if (stageInfo != null) {
            // Copied only when _loggingMeta has been set, which DoBeginTask does.
            if (_loggingMeta != null) _loggingMeta.includeFeedbackTimeInReactionTime = stageInfo.IncludeFeedbackTimeInReactionTime;
            return new EFMatNumberLineTaskConfig {
                taskOnlyType = stageInfo.TaskOnlyType,
                enableTutorial = stageInfo.EnableTutorial,
                enablePractice = stageInfo.EnablePractice,
                enableRemedial = stageInfo.EnableRemedial,
                LoggingMeta = _loggingMeta,
                numberSetLabel = stageInfo.NumberType,
                useSubmit = stageInfo.UseSubmitButton,
                TimingConfig = new EFMatNumberlineTimingConfig {
                    responseTime = (float)stageInfo.ResponseTimeoutTime,
                    highlightTime = (float)stageInfo.HighlightTime,
                    markDisplayTime = (float)stageInfo.MarkDisplayTime
                },
                usingRemedial = stageInfo.UsingRemedial,
                practiceErrorsForRemedial = stageInfo.PracticeErrorsForRemedial
            };
        }
        
        return this.CreateDefaultTaskConfig();
    }
    
    /// <summary>
    /// Defaults: whole numbers, no submit button, 15 s to respond, 0.5 s highlight, 2 s mark
    /// display, and remedial after 1 practice error.
    /// </summary>
    private EFMatNumberLine.EFMatNumberLineTaskConfig CreateDefaultTaskConfig() {
        return new EFMatNumberLineTaskConfig {
            taskOnlyType = EFMatNumberLineTaskConfig.TaskOnlyType.None,
            enableTutorial = true,
            enablePractice = true,
            enableRemedial = true,
            LoggingMeta = _loggingMeta,
            numberSetLabel = EFMatNumberLineDatasetItem.NumberSetLabel.WholeNumbers,
            useSubmit = false,
            TimingConfig = new EFMatNumberlineTimingConfig {
                responseTime = 15f,
                highlightTime = 0.5f,
                markDisplayTime = 2f
            },
            usingRemedial = true,
            practiceErrorsForRemedial = 1
        };
    }
    
    /// <summary>
    /// Public entry point that takes the number line stage type directly. The parameter hides the
    /// inherited baseStageInfo field that CreateTaskConfig reads, and the skin is applied before
    /// the view elements are handed on.
    /// </summary>
    public void BeginTask(EFMatNumberLineTaskStageInfo baseStageInfo, GlobalRuntimeContext scriptContext) {
        Debug.Log("[EFMatNumberLineTaskModePanel] BeginTask\n");
        
        this.ApplySkin(baseStageInfo);

        this._loggingMeta = new EFMatLoggingMeta() {
            serializedBatteryStageInfo = baseStageInfo.Serialize(),
            serializedScriptingContext = scriptContext.Serialize()
        };
       
        BeginEFMatTask(baseStageInfo, scriptContext);
        
        ShowQuitPanel();
    }
    
    /// <summary>
    /// Exits early when the SkinProvider object or component is missing. Otherwise it applies the
    /// stage's skin and replaces the view elements, which become null if the provider's set is not
    /// the number line type.
    /// </summary>
    private void ApplySkin(EFMatNumberLineTaskStageInfo stageInfo)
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

        if (provider == null)
        {
            return;
        }
            
        provider.ApplySkin(stageInfo.SkinType);

        controllerViewElements = provider.GetControllerViewElements() as EFMatNumberLineTaskControllerViewElements;
    }
}
