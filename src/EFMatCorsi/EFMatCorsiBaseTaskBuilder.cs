/*
 * Supplies the Corsi-specific parts to the shared EFMatTaskBuilder: the task, trial, trial
 * sequence controller, task, stimulus and response views, trial and summary loggers, and
 * accumulator, each as a new instance on every call. BaseBuilder adds an infinite-sequence
 * algorithm to the builder the base class returns. The view-element, item-configurator and dataset
 * hooks return null here, so derived builders override only what they need, as the remedial
 * builder does for its dataset.
 */
using EFMat;
using TaskPattern;
using UnityEngine;

namespace EFMatCorsi
{
    public class EFMatCorsiBaseTaskBuilder : EFMatTaskBuilder
    {
        /// <summary>
        /// These shadow the base members with typed views of the same objects; each `as` cast
        /// yields null when the object is of another type, so code using them must allow for that.
        /// </summary>
        protected new EFMatCorsiTaskConfig _taskConfig => TaskConfig as EFMatCorsiTaskConfig;
        protected new EFMatCorsiTaskControllerViewElements _viewElements => ViewElements as EFMatCorsiTaskControllerViewElements;
        protected new EFMatCorsiDataSource _dataSource => DataSource as EFMatCorsiDataSource;

        protected override GeneralTaskBuilder BaseBuilder()
        {
            var builder = base.BaseBuilder();
            builder.SetAlgorithm(UseInfiniteSequenceAlgorithm());

            return builder;
        }

        protected override GeneralTask UseTask()
        {
            return new EFMatCorsiTask();
        }

        protected override GeneralTaskView UseTaskView()
        {
            return new EFMatCorsiTaskView();
        }

        protected override ITaskViewElements UseTaskViewElements()
        {
            return null;
        }

        protected override GeneralTaskTrial UseTrial()
        {
            return new EFMatCorsiTaskTrial();
        }

        protected override CoreSequence.GeneralTrialSequenceController UseTrialSequenceController()
        {
            return new EFMatCorsiTrialSequenceController();
        }

        protected override GeneralTaskView UseStimulusView()
        {
            return new EFMatCorsiStimulusView();
        }

        protected override ITaskViewElements UseStimulusViewElements()
        {
            return null;
        }

        protected override GeneralTaskResponseView UseResponseView()
        {
            return new EFMatCorsiResponseView();
        }

        protected override ITaskViewElements UseResponseViewElements()
        {
            return null;
        }

        protected override GeneralTaskTrialLogger UseTrialLogger()
        {
            return new EFMatCorsiTrialLogger();
        }

        protected override GeneralTaskSummaryLogger UseSummaryLogger()
        {
            return new EFMatCorsiSummaryLogger();
        }

        protected override GeneralTaskAccumulator UseAccumulator()
        {
            return new EFMatCorsiAccumulator();
        }

        protected virtual EFMatCorsiDataset UseDataset(EFMatCorsiDataSource dataSource)
        {
            return null;
        }

        protected override ITaskItemConfigurator UseItemConfigurator()
        {
            return null;
        }

        protected override ITaskItemConfiguratorConfig UseTaskItemConfiguratorConfig()
        {
            return null;
        }

        /// <summary>
        /// The key is not read; every call returns a new default configurator.
        /// </summary>
        protected virtual EFMatCorsiItemConfigurator ItemConfiguratorWithKey(string stimTypeKey)
        {
            return new EFMatCorsiItemConfigurator();
        }


        /// <summary>
        /// Wraps the given dataset, which may be null, in a new configurator config.
        /// </summary>
        protected virtual EFMatCorsiItemConfiguratorConfig ItemConfiguratorConfig(EFMatCorsiDataset dataset)
        {
            return new EFMatCorsiItemConfiguratorConfig { dataset = dataset };
        }
    }
}
