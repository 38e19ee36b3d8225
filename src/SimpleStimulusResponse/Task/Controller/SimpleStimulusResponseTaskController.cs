using System.Collections.Generic;
using NewMuri.Core;
using SimpleStimulusResponse.Task.Task;
using TaskPattern;

namespace SimpleStimulusResponse.Task.Controller
{
    /// <summary>
    /// Runs the phases of a simple stimulus-response stage: the practice set (when the stage uses
    /// it and its data has one), the practice again as remedial after a failed practice (when the
    /// stage asks for remedial), then the assessment; Task Only keeps one phase. It is done when
    /// they are.
    /// </summary>
    public class SimpleStimulusResponseTaskController : GeneralTaskController
    {
        public string BatteryName { get; set; }

        private readonly List<ITask> tasks = new List<ITask>();

        private SimpleStimulusResponseTaskControllerConfig _config => Config as SimpleStimulusResponseTaskControllerConfig;

        protected override void BuildTasks()
        {
            var only = _config.taskConfig.taskOnlyType;
            tasks.Clear();
            if (_config.UsePractice && only != SimpleStimulusResponseTaskConfig.TaskOnlyType.Assessment && _config.taskDataAccessor.PracticeTrials.Count > 0)
            {
                tasks.Add(BuildTask(new SimpleStimulusResponseTask { Phase = "Practice" }));
                if (_config.Remedial)
                {
                    tasks.Add(BuildTask(new SimpleStimulusResponseRemedialTask { Phase = "Remedial" }));
                }
            }
            if (only != SimpleStimulusResponseTaskConfig.TaskOnlyType.Practice)
            {
                tasks.Add(BuildTask(new SimpleStimulusResponseTask { Phase = "Assessment" }));
            }
        }

        private ITask BuildTask(SimpleStimulusResponseTask task)
        {
            task.DataAccessor = _config.taskDataAccessor;
            task.TrialSelector = _config.trialIndexSelector;
            return new GeneralTaskBuilder()
                .SetTask(task)
                .SetTaskConfig(_config.taskConfig)
                .SetResponseView(new SimpleStimulusResponseResponseView(), _config.viewElements)
                .SetResponder(new SimpleStimulusResponseResponder())
                .SetResponderConfig(new GeneralTaskResponderConfig { timingConfig = _config.taskConfig.TimingConfig })
                .Build(null);
        }

        protected override bool DoBegin()
        {
            tasks.ForEach(task => ((SimpleStimulusResponseTask)task).BatteryName = BatteryName);
            new RemedialTaskRunner { Tasks = tasks }.Run(ControllerDone);
            return false;
        }
    }
}
