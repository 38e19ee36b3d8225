/*
 * Builds a task-only Back2 run: the assessment build on the "default" dataset, differing only in
 * the task object it creates.
 */
using UnityEngine;
using TaskPattern;
using NewMuri.Core;
using NewBack2;
namespace Back2
{
    public class Back2TaskOnlyTaskBuilder: Back2AssessmentTaskBuilder
    {


		protected override GeneralTask UseTask()
		{
			return new Back2TaskOnlyTask();
		}

   
        protected override Back2Dataset UseDataset(Back2DataSource dataSource)
        {
            return dataSource.DatasetWithKey("default");
        }
    }
}
