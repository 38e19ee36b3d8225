using NewMuri.Core;
using TaskPattern;

public static partial class VoiceTask
{
    /// <summary>
    /// Builds the voice tasks (its own, or those a bootstrapper gives it) and runs them in order;
    /// it is done when they are.
    /// </summary>
    public class VoiceTaskController : GeneralTaskController
    {
        public VoiceTaskTasks tasksBuilder;

        private VoiceTaskControllerConfig _config => Config as VoiceTaskControllerConfig;

        protected override void BuildTasks()
        {
            tasksBuilder ??= new VoiceTaskTasks
            {
                ViewElements = _config.viewElements,
                TaskConfig = _config.taskConfig
            };
            tasksBuilder.BuildTasks();
        }

        protected override bool DoBegin()
        {
            new RemedialTaskRunner { Tasks = tasksBuilder.Tasks }.Run(ControllerDone);
            return false;
        }
    }
}
