/*
 * Starts the VR variant of the NewMNRead task, building the controller config from an XRPsys stage
 * so that its scotoma properties reach the task. CreateTaskConfig hides the base method with new
 * rather than overriding it. For that reason CreateController is repeated here, because the base
 * class's copy would still bind to the base CreateTaskConfig.
 */
using BGC.Scripting;
using NewMNRead;
using NewMuri.Core;
using TaskPattern;
using UnityEngine;

namespace Stimuli
{
    public class MNReadVRTaskBootstrapper : NewMNReadTaskBootstrapper
    {
        protected override ITaskController CreateController() =>
            new NewMNReadTaskController().Configure(
                new NewMNReadTaskControllerConfig()
                {
                    viewElements = dch as NewMNReadTaskControllerViewElements,
                    taskConfig = CreateTaskConfig()
                }) as NewMNReadTaskController;

        protected new NewMNReadTaskConfig CreateTaskConfig()
        {
            // If the stage is not an XRPsys stage, this cast yields null and the Serialize call
            // just below throws NullReferenceException.
            var newStageInfo = dci as XRPsysMNReadTaskStageInfo;
            var partLoggingMeta = new PartLoggingMeta
            {
                serializedBatteryStageInfo = newStageInfo.Serialize(),
                serializedScriptingContext = scriptContext.Serialize()
            };

            return new NewMNReadTaskConfig()
            {
                BuilderConfig = new NewMNReadTaskBuilderConfig(newStageInfo, assessmentInfo, scriptContext),
                LoggingMeta = partLoggingMeta,
                UseTutorial = newStageInfo.UseTutorial,
                RawDownloadedTaskData = newStageInfo.TaskData,
                StimulusDisplayOptions = newStageInfo.StimulusDisplayOptions,

                ItemSelector = newStageInfo.ItemSelector,
                VREnabled = newStageInfo != null ? true : false,
                ScotomaProperties = newStageInfo.ScotomaProperties,
                TimingConfig = new GeneralTaskTimingConfig()
                {
                    trialTimeoutTime = (float) newStageInfo.ResponseTimeoutTime
                }
            };
        }
    }
}
