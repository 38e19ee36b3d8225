using TaskPattern;

namespace NewMNRead
{
    /// <summary>
    /// The MNRead tasks: one tutorial sentence when the config asks for it, then the assessment
    /// (unless RunAssessment is off), both on the scene's reading view.
    /// </summary>
    public class NewMNReadTasks : GeneralTaskTasks
    {
        public bool RunAssessment = true;

        private NewMNReadTaskConfig MNReadConfig => (NewMNReadTaskConfig)TaskConfig;

        protected override void CreateTutorialTask()
        {
            if (MNReadConfig.UseTutorial)
            {
                Tasks.Add(Build(new NewMNReadTask { Tutorial = true }));
            }
        }

        protected override void CreateAssessmentTask()
        {
            if (RunAssessment)
            {
                Tasks.Add(Build(new NewMNReadTask()));
            }
        }

        private GeneralTask Build(NewMNReadTask task) => new GeneralTaskBuilder()
            .SetTask(task)
            .SetTaskConfig(MNReadConfig)
            .SetResponseView(new NewMNReadResponseView(), ViewElements)
            .SetResponder(new NewMNReadResponder())
            .SetResponderConfig(new GeneralTaskResponderConfig { timingConfig = MNReadConfig.TimingConfig })
            .SetTrialLogger(new GeneralTaskJsonTrialLogger("MNReadTrial", result => ((NewMNReadTrialResult)result).ToLogObject()))
            .Build(MNReadConfig.BuilderConfig);
    }
}
