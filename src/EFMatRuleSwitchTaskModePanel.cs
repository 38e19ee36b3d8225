/*
 * Runs the rule switch task, reusing the congruency panel's view elements and controller config
 * types. DoBeginTask stores the stage, applies the skin, builds the logging meta, then reads every
 * file under the stage's data archive folder into an EFMatRuleSwitchDataHandler. That handler goes
 * as the data accessor to the CreateController overload, which takes its config from
 * CreateTaskConfig. The controller is started before the quit panel is shown. Without a rule
 * switch stage, CreateTaskConfig falls back to defaults with a standard sequence generator.
 */
using System.IO;
using BGC;
using BGC.Scripting;
using EFMat;
using EFMatCongruency;
using EFMatRuleSwitch;
using UnityEngine;
using Skin;
using Stimuli;

public class EFMatRuleSwitchTaskModePanel : EFMatCongruencyTaskModePanel
{
    /// <summary>
    /// Override without a data accessor, built on the congruency controller config; DoBeginTask in
    /// this class calls the overload below instead.
    /// </summary>
    protected override EFMatGeneralTaskController CreateController()
    {
        EFMatRuleSwitchController controller = new  EFMatRuleSwitchController().Configure(new EFMatCongruencyTaskControllerConfig()
        {
            viewElements = controllerViewElements,
            taskConfg = CreateTaskConfig()
        }) as EFMatRuleSwitchController;

        return controller;   
    }
    
    
    /// <summary>
    /// Declared as the congruency config type but returns the rule switch config. The first log
    /// shows the flag's value before the stage's setting is copied in, or null when _loggingMeta is
    /// unset. Panel scale and the two stimulus offsets are fixed here and are not read from the
    /// stage.
    /// </summary>
    private EFMatCongruency.EFMatCongruencyTaskConfig CreateTaskConfig() {
        EFMatRuleSwitchTaskStageInfo stageInfo = baseStageInfo as EFMatRuleSwitchTaskStageInfo;
        
        Debug.Log(_loggingMeta?.includeFeedbackTimeInReactionTime);

        if (stageInfo != null) {
            // Copied only when _loggingMeta has been set, which DoBeginTask does.
            if (_loggingMeta != null)
                _loggingMeta.includeFeedbackTimeInReactionTime = stageInfo.IncludeFeedbackTimeInReactionTime;

            return new EFMatRuleSwitchTaskConfig {
                LoggingMeta = _loggingMeta,
                taskOnlyType = stageInfo.TaskOnlyType,
                enableNewTutorial = stageInfo.TutorialMode,
                
                enableColorTutorial = stageInfo.EnableColorTutorial,
                enableColorPractice = stageInfo.EnableColorPractice,
                enableColorRemedial = stageInfo.EnableColorRemedial,
                enableColorAssessment = stageInfo.EnableColorAssessment,
                
                enableShapeTutorial = stageInfo.EnableShapeTutorial,
                enableShapePractice = stageInfo.EnableShapePractice,
                enableShapeRemedial = stageInfo.EnableShapeRemedial,
                enableShapeAssessment = stageInfo.EnableShapeAssessment,
                
                enableMixedTutorial = stageInfo.EnableMixedTutorial,
                enableMixedPractice = stageInfo.EnableMixedPractice,
                enableMixedRemedial = stageInfo.EnableMixedRemedial,
                stimType = stageInfo.StimType,
                
                TimingConfig = new EFMatRuleSwitchTimingConfig {
                    responseTime = (float)stageInfo.ResponseTime,
                    feedbackTime = (float)stageInfo.FeedbackTime,
                    itiTime = (float)stageInfo.ITITime,
                    stimDisplayTime = (float)stageInfo.StimDisplayTime,
                    preTaskTime = (float)stageInfo.PreTaskTime
                },
                colorAssessmentSets = stageInfo.ColorAssessmentSets,
                shapeAssessmentSets = stageInfo.ShapeAssessmentSets,
                stimSeparation = stageInfo.StimSeparation,
                
                usingRemedial = stageInfo.UsingRemedial,
                singlePracticeErrorsForRemedial = stageInfo.SinglePracticeErrorsForRemedial,
                mixedPracticeErrorsForRemedial = stageInfo.MixedPracticeErrorsForRemedial,
                sequenceGenerator = stageInfo.Algorithm,
                letterNumberAssessmentSets = stageInfo.LetterNumberAssessmentSets,

                panelScale = 0.7f,
                offsetAX = 0.5f,
                offsetAY = 0.5f,
                offsetBX = -0.5f,
                offsetBY = 0.5f
            };
        }
        
        return this.CreateDefaultTaskConfig();
    }
    
    
    
    /// <summary>
    /// Defaults enable tutorial, practice and remedial for color, shape and mixed blocks, and use
    /// shape stimuli. Remedial starts after 1 single or 2 mixed practice errors. The sequence
    /// generator asks for 8 mixed, 4 color and 4 shape assessment sets, at most 4 repeats of each
    /// type, with shapes first.
    /// </summary>
    private EFMatRuleSwitch.EFMatRuleSwitchTaskConfig CreateDefaultTaskConfig() {
        return new EFMatRuleSwitchTaskConfig {
            LoggingMeta = _loggingMeta,
            taskOnlyType = EFMatRuleSwitchTaskConfig.TaskOnlyType.None,
            enableColorTutorial = true,
            enableColorPractice = true,
            enableColorRemedial = true,
            enableColorAssessment = true,
            enableShapeTutorial = true,
            enableShapePractice = true,
            enableShapeRemedial = true,
            enableShapeAssessment = true,
            enableMixedTutorial = true,
            enableMixedPractice = true,
            enableMixedRemedial = true,
            stimType = EFMatCongruencyDatasetItem.StimType.Shapes,
 
            TimingConfig = new EFMatRuleSwitchTimingConfig {
                responseTime = 15,
                feedbackTime = 1.5f,
                itiTime = 0.5f,
                stimDisplayTime = 1f,
                preTaskTime = 0.5f
            },
            colorAssessmentSets = 5,
            shapeAssessmentSets = 5,
            usingRemedial = true,
            singlePracticeErrorsForRemedial = 1,
            mixedPracticeErrorsForRemedial = 2,
            sequenceGenerator = new EFMatRuleSwitchStandardSequence
            {
                MixedAssessmentSets = 8,
                ColorAssessmentSets = 4,
                ShapeAssessmentSets = 4,
                MaxRepeatProblemType = 4,
                MaxRepeatColorType = 4,
                MaxRepeatShapeType = 4,
                FirstAssessment = EFMatCongruencyDatasetItem.FirstAssessment.Shapes
            },
            letterNumberAssessmentSets = 64,
            
            panelScale = 0.7f,
            offsetAX = 0.5f,
            offsetAY = 0.5f,
            offsetBX = -0.5f,
            offsetBY = 0.5f
        };
    }
    /// <summary>
    /// Like the parameterless CreateController, but built on the rule switch controller config,
    /// which also carries the data accessor.
    /// </summary>
    protected virtual EFMatGeneralTaskController CreateController(IEFMatRuleSwitchDataAccessor extraDataAccessor) 
    {
       EFMatRuleSwitchController controller = new  EFMatRuleSwitchController().Configure(new EFMatRuleSwitchControllerConfig()
        {
            viewElements = controllerViewElements,
            taskConfg = this.CreateTaskConfig(),
            dataAccessor = extraDataAccessor
        }) as EFMatRuleSwitchController;

        return controller;   
    }
    
    /// <summary>
    /// Assigns the field explicitly because CreateTaskConfig reads this.baseStageInfo, not this
    /// parameter.
    /// </summary>
    protected override void DoBeginTask(GeneralBatteryStageInfo baseStageInfo) {
       
        this.baseStageInfo = baseStageInfo;
        EFMatRuleSwitchTaskStageInfo stageInfo = baseStageInfo as EFMatRuleSwitchTaskStageInfo;
        
        this.ApplySkin(stageInfo);
        
        this._loggingMeta = new EFMatLoggingMeta() {
            serializedBatteryStageInfo = baseStageInfo.Serialize(),
            serializedScriptingContext = scriptContext.Serialize()
        };       
        
        // Every file below the folder, in all subdirectories, is read whole into memory and passed
        // with its path relative to the folder: folder data and file data/sets/a.csv give
        // sets/a.csv. Directory.GetFiles throws if the folder does not exist, and Completed is
        // called only after the last file.
        EFMatRuleSwitchDataHandler dataHandler = new EFMatRuleSwitchDataHandler();
        string folder = stageInfo.TaskDataArchive.FolderPath;
        
        foreach (string fullpath in Directory.GetFiles(folder, "*.*", SearchOption.AllDirectories))
        {
            byte[] bytes = File.ReadAllBytes(fullpath);
            var path = Path.GetRelativePath(folder, fullpath);
            
            dataHandler.HandleData(path, bytes);
        }
        
        dataHandler.Completed();
        
        
        // The controller is built only after Completed, so the handler has seen every file before
        // Begin runs.
        this._controller = this.CreateController(dataHandler);

        this._controller.Begin(ControllerDone, null);

        this.ShowQuitPanel();
    }

    /// <summary>
    /// Empty overrides, so focus changes do nothing on this panel.
    /// </summary>
    public override void FocusAcquired() {
        
    }

    public override void FocusLost() {
       
    }
    
    /// <summary>
    /// Returns early when the SkinProvider object or component is missing. Otherwise it applies the
    /// stage's skin and casts the provider's view elements to the congruency type, giving null for
    /// any other type.
    /// </summary>
    private void ApplySkin(EFMatRuleSwitchTaskStageInfo stageInfo)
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

        controllerViewElements = provider.GetControllerViewElements() as EFMatCongruencyTaskControllerViewElements;
    }
}
