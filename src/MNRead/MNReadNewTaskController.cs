using NewMNRead;

namespace MNRead
{
    /// <summary>
    /// The old MNRead stage's reading task: the MNRead task with the old stage's settings (the
    /// tutorial sentence, the assessment when enabled, the feedback and answer times), on the
    /// built-in sentences at the chart's sizes in logMAR.
    /// </summary>
    public class MNReadNewTaskController : NewMNReadTaskController
    {
        protected override void BuildTasks()
        {
            var config = (MNReadTaskControllerConfig)Config;
            tasksBuilder = new NewMNReadTasks
            {
                ViewElements = config.viewElements?.ReadingElements,
                RunAssessment = config.taskConfig.enableAssessment,
                TaskConfig = new NewMNReadTaskConfig
                {
                    UseTutorial = config.taskConfig.enableTutorial,
                    StimulusDisplayOptions = new NewMNReadLogMARDisplayOption(),
                    TimingConfig = config.taskConfig.TimingConfig
                }
            };
            base.BuildTasks();
        }
    }
}
