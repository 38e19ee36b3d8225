/*
 * Builds a single-task run, reusing the assessment wiring and "default" dataset with a task-only
 * task type.
 */
using CoreTP;
using TaskPattern;
using NewMuri.Core;
using NewDmccStroop;


namespace DmccStroop {
	public class DmccStroopTaskOnlyTaskBuilder : DmccStroopAssessmentTaskBuilder {
		
		protected override GeneralTask UseTask() {
			return new DmccStroopTaskOnlyTask();
		}
		protected override DmccStroopDataset UseDataset(DmccStroopDataSource dataSource) {
			return dataSource.DatasetWithKey("default");
		}


	}

}
