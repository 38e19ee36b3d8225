using System;
using System.Collections.Generic;
using System.Linq;
using Algorithm.AdaptiveDifficultyAlgorithm;
using LightJson;
using SOM.Core;
using TaskPattern;

namespace XRPsys
{
    /// <summary>
    /// Runs one XRPsys task, as the subclass's CreateTask sets it up, with its stimulus view, the
    /// arrow-key answers (unless TakesAnswers is false) and its trial log; it is done when the task
    /// is, after TaskFinished.
    /// </summary>
    public abstract class XRPsysTaskController : GeneralTaskController
    {
        private XRPsysTask task;

        protected abstract XRPsysTask CreateTask();

        protected virtual XRPsysStimulusView CreateStimulusView() => new XRPsysStimulusView();

        protected virtual bool TakesAnswers => true;

        protected virtual void TaskFinished()
        {
        }

        protected override void BuildTasks()
        {
            task = CreateTask();
            XRPsysStimulusView stimulusView = CreateStimulusView();
            stimulusView.Timing = task.Timing;
            var builder = new GeneralTaskBuilder()
                .SetTask(task)
                .SetStimulusView(stimulusView, null)
                .SetTrialLogger(new GeneralTaskJsonTrialLogger(task.LogName, result => ((XRPsysTrialResult)result).Record))
                .SetAccumulator(new SomTaskAccumulator());
            if (TakesAnswers)
            {
                builder.SetResponseView(new XRPsysResponseView(), null)
                    .SetResponder(new XRPsysResponder())
                    .SetResponderConfig(new GeneralTaskResponderConfig { timingConfig = task.Timing });
            }
            builder.Build(null);
        }

        protected override bool DoBegin()
        {
            task.Begin(_ =>
            {
                TaskFinished();
                ControllerDone();
            });
            return false;
        }

        /// <summary>
        /// An XRPsys task with the phase times the bootstrapper of <typeparamref name="TStageInfo"/>
        /// registered and the given inter-trial interval range.
        /// </summary>
        protected static XRPsysTask NewTask<TStageInfo>(string logName, int interTrialMinimumMS, int interTrialMaximumMS,
            IAdaptiveDifficultyAlgorithm algorithm, bool useCorrectIncorrect, Func<int> nextSide, Func<int, JsonObject> nextStimulus) => new XRPsysTask
        {
            LogName = logName,
            Timing = XRPsysTimingConfig.FromContext<TStageInfo>(interTrialMinimumMS, interTrialMaximumMS),
            DifficultyAlgorithm = algorithm,
            UseCorrectIncorrect = useCorrectIncorrect,
            NextSide = nextSide,
            NextStimulus = nextStimulus
        };

        /// <summary>
        /// Sides in batches of <paramref name="lefts"/> lefts (0) and <paramref name="rights"/>
        /// rights (1), each batch shuffled; -1 when a batch holds none.
        /// </summary>
        protected static Func<int> ShuffledSides(int lefts, int rights)
        {
            var batch = new Queue<int>();
            return () =>
            {
                if (batch.Count == 0)
                {
                    foreach (int side in Enumerable.Repeat(0, lefts).Concat(Enumerable.Repeat(1, rights)).OrderBy(_ => UnityEngine.Random.value))
                    {
                        batch.Enqueue(side);
                    }
                }
                return batch.Count > 0 ? batch.Dequeue() : -1;
            };
        }
    }
}
