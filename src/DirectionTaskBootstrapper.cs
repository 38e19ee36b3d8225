/*
 * Sets up a direction task by reading the stage configuration and preparing its adaptive algorithm
 * with any saved state. It then builds the task configuration and controller, and saves the
 * algorithm state when the task ends. InitializeAlgorithm fills stageInfo, which CreateTaskConfig,
 * CheckAlgorithmStatus and OnTaskFinished then read, so it has to run first. When no assessment
 * info is present, a fixed default configuration is used instead.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Algorithm.AdaptiveDifficultyAlgorithm;
using BGC.Parameters;
using DirectionTask;
using DirectionTask.Input;
using LightJson;
using TaskPattern.Algorithm.AdaptiveScan;
using TaskPattern;
using UnityEngine;
using BGC.Parameters.Algorithms;
using _Tasks._EFMat.Shared.GTP;

public class DirectionTaskBootstrapper : GeneralTaskBootstrapper
{
    protected DirectionTaskStageInfo stageInfo;
    
    protected DirectionTaskConfig taskConfig;
    
    /// <summary>
    /// Also stores the result in taskConfig, so subclasses can pass it on after the controller is
    /// built.
    /// </summary>
    protected DirectionTaskConfig CreateTaskConfig()
    {
        if (assessmentInfo != null)
        {
            taskConfig = new DirectionTaskConfig();
            taskConfig.InputMode = stageInfo.InputMode;
            taskConfig.DirectionMode = stageInfo.StimulusDirection.DirectionMode;
            taskConfig.Algorithm = stageInfo.Algorithm;
            taskConfig.StimulusDirection = stageInfo.StimulusDirection;
            taskConfig.EnablePractice = stageInfo.EnablePractice;
            taskConfig.EnableRemedial = stageInfo.EnableRemedial;
            taskConfig.TaskOnly = stageInfo.TaskOnly;
            taskConfig.EnableTutorial = stageInfo.EnableTutorial;
            taskConfig.UseTimeOut = stageInfo.UseTimeOut;
                
            taskConfig.TimingConfig = new DirectionTaskTimingConfig(stageInfo.TrialIntervalMs, stageInfo.TimeOutTime); 
            // These two timing values are set to 5 after construction, replacing whatever the
            // constructor assigned.
            taskConfig.TimingConfig.trialTimeoutTime = 5;
            taskConfig.TimingConfig.cueTime = 5;
            
            taskConfig.AssessmentInfo = assessmentInfo;
            
            taskConfig.BuilderConfig = new DirectionTaskBuilderConfig(stageInfo, assessmentInfo, scriptContext);
        }
        else
        {
            taskConfig = CreateDefaultTaskConfig();
        }
        return taskConfig;
    }

    /// <summary>
    /// Defaults are tap input, up/down directions chosen at random, the adaptive scan algorithm,
    /// practice, remedial and tutorial on, and no timeout. The builder config still receives the
    /// current stageInfo and assessmentInfo.
    /// </summary>
    private DirectionTaskConfig CreateDefaultTaskConfig()
    {
        var config = new DirectionTaskConfig();   
        config.TimingConfig = new DirectionTaskTimingConfig(null, null); 
        config.TimingConfig.trialTimeoutTime = 5;
        config.TimingConfig.cueTime = 5;
        config.InputMode = InputMode.Tap;
        config.DirectionMode = DirectionMode.UpDown;
        config.Algorithm = new AdaptiveScanAlgorithmGtp();
        config.StimulusDirection = new UpDownRandomStimulusDirection();
        
        config.AssessmentInfo = assessmentInfo;
        config.EnablePractice = true;
        config.EnableRemedial = true;
        config.TaskOnly = false;
        config.EnableTutorial = true;
        config.UseTimeOut = false;
        
        config.BuilderConfig = new DirectionTaskBuilderConfig(stageInfo, assessmentInfo, scriptContext);
        return config;
    }

    protected override void InitializeAlgorithm()
    {
        stageInfo = GtpHelper.CastToConcreteType<DirectionTaskStageInfo>(assessmentInfo.TaskConfiguration);
        JsonValue savedState;

        // State is loaded only when saving is on and a reset was not asked for; otherwise the
        // algorithm starts fresh.
        if (stageInfo.SaveAlgorithmState && !stageInfo.ResetAlgorithmState)
        {
            savedState = GetSavedAlgorithmState(stageInfo.AlgorithmKey);
        }
        else
        {
            savedState = default;
        }

        // Initialize runs before restoring, so a loaded state overrides the starting value of 0.5.
        stageInfo.Algorithm.Initialize(0.5);
            
        
        if (!savedState.IsNull && stageInfo.Algorithm is ISerializableAdaptiveDifficultyAlgorithm serializableAdaptiveDifficultyAlgorithm)
        {
            serializableAdaptiveDifficultyAlgorithm.DeserializeState(savedState, true);
        }
    }
    protected override void CheckAlgorithmStatus()
    {
        ((IControlSource)stageInfo.Algorithm).RegisterControlledParameters(new List<ControlledParameterTemplate>());
    }

    protected override ITaskController CreateController()
    {
        return new DirectionTaskController().Configure(new DirectionTaskControllerConfig()
        {
            viewElements = (DirectionTaskControllerViewElements)dch,
            taskConfig = CreateTaskConfig(),
        });
    }

    protected override void OnTaskFinished()
    {
        // Saving depends only on SaveAlgorithmState, so a run with ResetAlgorithmState still
        // stores its new state under AlgorithmKey.
        if (stageInfo.SaveAlgorithmState)
        {
            SaveAlgorithmState(stageInfo.Algorithm, stageInfo.AlgorithmKey);
        }
    }

}
