/*
 * Builds and starts a Corsi task controller for a battery stage. DoBeginTask applies the skin,
 * stores the serialized stage and scripting context in a new logging meta object, then calls
 * BeginEFMatTask and shows the quit panel. CreateController picks the simple or complex controller
 * from the stage's IsComplex flag. It configures that controller with the current view elements
 * and a task config. CreateTaskConfig fills that config from the stage info, or from fixed
 * defaults when the inherited baseStageInfo is not a Corsi stage.
 */
using BGC;
using BGC.Scripting;
using EFMat;
using EFMatCorsi;
using TaskPattern;
using UnityEngine;
using Skin;
using Stimuli;

public class EFMatCorsiTaskModePanel : EFMatTaskModePanel
{
    /// <summary>
    /// View elements passed to each controller this panel creates. ApplySkin overwrites them with
    /// the skin provider's set, so a provider that returns another type leaves this null.
    /// </summary>
    [SerializeField]
    protected EFMatCorsiTaskControllerViewElements controllerViewElements;
 
    /// <summary>
    /// Both controller types go through the same Configure call. The result is cast with as, so a
    /// Configure that returns anything other than an EFMatCorsiTaskController makes this method
    /// return null.
    /// </summary>
    protected override EFMatGeneralTaskController CreateController()
    {   
        GeneralTaskController controller;
        
        if (!IsComplex()) {
            controller = new EFMatSimpleCorsiTaskController();
        } else {
            controller = new EFMatComplexCorsiTaskController();
        }
        
        return controller.Configure(new EFMatCorsiTaskControllerConfig()
        {
            viewElements = controllerViewElements,
            taskConfg = CreateTaskConfig()
        }) as EFMatCorsiTaskController;       
    }
    /// <summary>
    /// Returns false both when the stage is not a Corsi stage and when its IsComplex flag is off,
    /// so a missing or foreign stage falls back to the simple controller.
    /// </summary>
    private bool IsComplex() {
        EFMatCorsiTaskStageInfo stageInfo = baseStageInfo as EFMatCorsiTaskStageInfo;
        if (stageInfo == null) {
            return false;
        }
        
        return stageInfo.IsComplex;
    }
    
    /// <summary>
    /// Stage settings are copied field by field, with double-valued timings narrowed to float.
    /// Stimulus type, stimDisplayTime, cue and between-cue times, slide durations and numTrials are
    /// fixed here and are not read from the stage.
    /// </summary>
    private EFMatCorsiTaskConfig CreateTaskConfig() {
        EFMatCorsiTaskStageInfo stageInfo = baseStageInfo as EFMatCorsiTaskStageInfo;
        
        if (stageInfo != null) {
            // Copied only when _loggingMeta has been set, which DoBeginTask does.
            if (_loggingMeta != null) _loggingMeta.includeFeedbackTimeInReactionTime = stageInfo.IncludeFeedbackTimeInReactionTime;
            return new EFMatCorsiTaskConfig {
                taskOnlyType = stageInfo.TaskOnlyType,
                
                enableNewTutorial = stageInfo.EnableNewTutorial,
                enableTutorial = stageInfo.EnableTutorial,
                enablePractice = stageInfo.EnablePractice,
                enableRemedial = stageInfo.EnableRemedial,
                
                fixedPracticeTrials = stageInfo.FixedPracticeTrials,
                fixedRemedialTrials = stageInfo.FixedRemedialTrials,
                
                LoggingMeta = _loggingMeta,
                
                isComplex = stageInfo.IsComplex,
                canSelectDuplicate = stageInfo.CanSelectDuplicate,
                stimType = EFMatCorsiDatasetItem.StimType.SmallGopher,
                usingDragMode = stageInfo.UsingDragMode,
                showComplexPercentage = stageInfo.ShowComplexPercentage,
                TimingConfig = new EFMatCorsiTimingConfig {
                    waitAboveTime = (float)stageInfo.WaitAboveTime,
                    itiDelay = (float)stageInfo.ITIDelay,
                    selectionTime = (float)stageInfo.SelectionTime,
                    demoStartDelay = (float)stageInfo.DemoStartDelay,
                    betweenCueDelay = (float)stageInfo.BetweenCueDelay,
                    stimDisplayTime = 1f,
                    endDemoDelay = (float)stageInfo.EndDemoDelay,
                    feedbackDuration = (float)stageInfo.FeedbackDuration,
                    defaultInstructionsTime = (float)stageInfo.DefaultInstructionsTime,
                    longInstructionsBonusTime = (float)stageInfo.LongInstructionsBonusTime,
                    distractorTimeLimit = (float)stageInfo.DistractorTimeLimit
                },
                flipStimHorizontal = stageInfo.FlipStimHorizontal,
                flipStimVertical = stageInfo.FlipStimVertical,
                
                betweenCueTime = 0.5f,
                cueTime = 1f,
                slideUpDuration = 0.33f,
                slideDownDuration = 0.33f,
                numTrials = 3,
                
                difficultyAlgorithm = stageInfo.Algorithm,
                sequencesType = stageInfo.Sequence,
                
                usingRemedial = stageInfo.UsingRemedial,
                practiceErrorsForRemedial = stageInfo.PracticeErrorsForRemedial
            };
        }
        
        // Reached when baseStageInfo is null or is another stage type.
        return this.CreateDefaultTaskConfig();
    }
        
    
    /// <summary>
    /// Defaults used without a Corsi stage: a lives-based difficulty algorithm with 2 lives,
    /// bounded between difficulties 2 and 10, and the default sequence set. Tutorial, practice and
    /// remedial are on, and remedial starts after 1 practice error.
    /// </summary>
    private EFMatCorsiTaskConfig CreateDefaultTaskConfig() {
        return new EFMatCorsiTaskConfig {
            taskOnlyType = EFMatCorsiTaskConfig.TaskOnlyType.None,
            
            enableNewTutorial = false,
            enableTutorial = true,
            enablePractice = true,
            enableRemedial = true,
            
            LoggingMeta = _loggingMeta,
            
            isComplex = false,
            stimType = EFMatCorsiDatasetItem.StimType.SmallGopher,
            TimingConfig = new EFMatCorsiTimingConfig {
                waitAboveTime = 1f,
                itiDelay = 1f,
                selectionTime = 10f,
                demoStartDelay = 1f,
                betweenCueDelay = 0.5f,
                stimDisplayTime = 1f,
                endDemoDelay = 1f,
                feedbackDuration = 1.5f,
                defaultInstructionsTime = 5,
                longInstructionsBonusTime = 5,
                distractorTimeLimit = 5
            },
            cueTime = 1f,
            betweenCueTime = 0.5f,
            slideUpDuration = 0.33f,
            slideDownDuration = 0.33f,
            numTrials = 3, 
            
            difficultyAlgorithm = new CorsiLivesAlgorithm {
                NumLives = 2,
                MinimumDifficulty = 2,
                MaximumDifficulty = 10,
                MinimumCorrectToAdvance = 1,
                NumConsecutiveIncorrectToLoseLife = 2,
                MinCorrectAtMaxDifficultyToStop = 2
            },
            sequencesType = new DefaultCorsiSequences(),
            
            usingRemedial = true,
            practiceErrorsForRemedial = 1,
            
            flipStimHorizontal = false,
            flipStimVertical = false
        };
    }
    
    /// <summary>
    /// The parameter hides the inherited baseStageInfo field, which IsComplex and CreateTaskConfig
    /// read instead. The direct cast throws InvalidCastException for a non-Corsi stage. Skin and
    /// logging meta are set before BeginEFMatTask, so CreateController and CreateTaskConfig see the
    /// skinned view elements and the new _loggingMeta if they run after this point.
    /// </summary>
    protected override void DoBeginTask(GeneralBatteryStageInfo baseStageInfo) {
        EFMatCorsiTaskStageInfo stageInfo = (EFMatCorsiTaskStageInfo)baseStageInfo;
     
        Debug.Log("[EFMatCorsiTaskModePanel] BeginTask\n");
        
        this.ApplySkin(stageInfo);

        this._loggingMeta = new EFMatLoggingMeta() {
            serializedBatteryStageInfo = stageInfo.Serialize(),
            serializedScriptingContext = scriptContext.Serialize()
        };
       
        BeginEFMatTask(stageInfo, scriptContext);
        
        ShowQuitPanel();
    }
    
    /// <summary>
    /// Looks up a scene object named SkinProvider. If that object or its SkinProvider component is
    /// missing, it returns without changes and keeps the serialized view elements. Otherwise it
    /// applies the stage's skin type and takes the provider's view elements.
    /// </summary>
    private void ApplySkin(EFMatCorsiTaskStageInfo stageInfo)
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

        controllerViewElements = provider.GetControllerViewElements() as EFMatCorsiTaskControllerViewElements;
    }
}
