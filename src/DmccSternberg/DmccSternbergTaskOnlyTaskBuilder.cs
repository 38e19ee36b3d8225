/*
 * Sets up the task-only Sternberg phase: the assessment builder's setup with the task-only task,
 * and no page component or config where the assessment has its "task" page.
 */
using UnityEngine;

using NewDmccSternberg;

namespace DmccSternberg
{
    public class DmccSternbergTaskOnlyTaskBuilder : DmccSternbergAssessmentTaskBuilder
    {
        protected override TaskPattern.GeneralTask UseTask()
        {
            return new DmccSternbergTaskOnlyTask();
        }

        protected override DmccSternbergDataset UseDataset(DmccSternbergDataSource dataSource)
        {
            // This is the same key the assessment builder uses, so both phases draw the same
            // trials.
            return dataSource.DatasetWithKey("default");
        }

        protected override CoreTP.ICoreTaskTros UseCoreTaskTros()
        {
            return null;
        }

        protected override CoreTP.ICoreTaskTrosConfig UseCoreTaskTrosConfig()
        {
            return null;
        }
    }
}
