/*
 * Builder for running the main task on its own. It keeps the assessment builder's setup but uses
 * the task-only task and the "default" dataset built from fixedTrials, and returns null for both
 * the tros and its config, so neither is supplied.
 */
using UnityEngine;
using TaskPattern;
using NewMuri;
using NewMuri.Core;
using CoreTP;
using NewDmccCuedTaskSwitching;

namespace DmccCuedTaskSwitching
{
    public class DmccCuedTaskSwitchingTaskOnlyTaskBuilder : DmccCuedTaskSwitchingAssessmentTaskBuilder
    {
        protected override TaskPattern.GeneralTask UseTask()
        {
            return new DmccCuedTaskSwitchingTaskOnlyTask();
        }

        protected override DmccCuedTaskSwitchingDataset UseDataset(DmccCuedTaskSwitchingDataSource dataSource)
        {
            return dataSource.DatasetWithKey("default");
        }

        protected override ICoreTaskTros UseCoreTaskTros()
        {
            return null;
        }

        protected override ICoreTaskTrosConfig UseCoreTaskTrosConfig()
        {
            return null;
        }
    }
}
