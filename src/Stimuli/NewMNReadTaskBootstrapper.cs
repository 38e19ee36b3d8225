/*
 * Prepares and runs the NewMNRead task. Before the controller exists, it registers the stage's
 * task id in the shared context and passes the quit-button setting to the mode panel.
 * CreateController then builds a config from the stage, and when the task ends the stage writes
 * its results into the script context. Each step casts the stage info with as, so a stage of
 * another type becomes a NullReferenceException at its first use.
 */
using BGC.Scripting;
using Algorithm.ValueSource;
using BGC.Audio;
using BGC.IO;
using BGC.Parameters;
using BGC.UI.Panels;
using BGC.Utility;
using MNRead;
using NewMNRead;
using NewMuri.Core;
using TaskPattern;
using Algorithm.AdaptiveDifficultyAlgorithm;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

namespace Stimuli
{
    public class NewMNReadTaskBootstrapper : GeneralTaskBootstrapper
    {
        protected override void BeforeCreateController()
        {
            ApplySkin();
            
            SetContextResources(dci as NewMNReadTaskStageInfo);
            
            (modePanel as NewMNReadTaskModePanel).SetAllowQuit(
                (dci as NewMNReadTaskStageInfo).AllowQuitButton);
        }
        
        protected override ITaskController CreateController() =>
            new NewMNReadTaskController().Configure(
                new NewMNReadTaskControllerConfig()
                {
                    viewElements = dch as NewMNReadTaskControllerViewElements,
                    taskConfig = CreateTaskConfig()
                }) as NewMNReadTaskController;

        protected NewMNReadTaskConfig CreateTaskConfig()
        {
            var newStageInfo = dci as NewMNReadTaskStageInfo;
            // The algorithm is initialized before the value sources receive it, and both happen
            // before Serialize below, so the logged stage snapshot is taken after initialization.
            // The same algorithm object is later passed to the config as DifficultyAlgorithm.
            IAdaptiveDifficultyAlgorithm difficultyAlgorithm = newStageInfo.Algorithm;
            difficultyAlgorithm.Initialize();
            
            newStageInfo.InitializeValueSources(difficultyAlgorithm);

            var partLoggingMeta = new PartLoggingMeta
            {
                serializedBatteryStageInfo = newStageInfo.Serialize(),
                serializedScriptingContext = scriptContext.Serialize()
            };

            // Device sizes and viewing distance are narrowed from double to float with no unit
            // conversion, so width and height stay in inches and distance in centimetres, as the
            // stage entered them. The scotoma setting is always the no-scotoma kind here.
            return new NewMNReadTaskConfig()
            {
                BuilderConfig = new NewMNReadTaskBuilderConfig(newStageInfo, assessmentInfo, scriptContext),
                LoggingMeta = partLoggingMeta,
                UseTutorial = newStageInfo.UseTutorial,
                ButtonLayout = newStageInfo.TaskButtonLayout,
                RawDownloadedTaskData = newStageInfo.TaskData,
                StimulusDisplayOptions = newStageInfo.StimulusDisplayOptions,

                ItemSelector = newStageInfo.ItemSelector,
                PhysicalWidth = (float) newStageInfo.DeviceWidth,
                PhysicalHeight = (float) newStageInfo.DeviceHeight,
                ViewingDistance = (float) newStageInfo.ViewingDistance,
                ScotomaProperties = new XRPsysNoScotomaProperties(),
                
                SizeValueSource = newStageInfo.SizeValueSource,
                DifficultyAlgorithm = newStageInfo.Algorithm,
                TimingConfig = new GeneralTaskTimingConfig()
                {
                    trialTimeoutTime = (float) newStageInfo.ResponseTimeoutTime
                }
            };
        }
        
        protected override void OnTaskFinished()
        {
            SaveOutputs();
        }

        protected void SaveOutputs()
        {
            NewMNReadTaskStageInfo stageInfo = dci as NewMNReadTaskStageInfo;
            stageInfo.PopulateScriptContextOutputs(scriptContext);
        }

        private void ApplySkin()
        {
        }
        
        /// <summary>
        /// The context id comes from the generic type NewMNReadTaskStageInfo, so a derived stage
        /// registers its id under that same context.
        /// </summary>
        protected void SetContextResources(NewMNReadTaskStageInfo stageInfo)
        {
            GlobalServiceProvider.AddResourceToContext(
                GlobalServiceProvider.GetContextId<NewMNReadTaskStageInfo>(), 
                "taskId",
                stageInfo.TaskId);
        }
    }
}
