/*
 * Builds the practice run from the assessment wiring with the "practice" dataset, then sizes a
 * simple sequence algorithm config to that dataset's trial count and passes false for the view's
 * includeProgess flag.
 */
using CoreTP;
using TaskPattern;
using NewMuri.Core;
using NewDmccStroop;


namespace DmccStroop {
	public class DmccStroopPracticeTaskBuilder : DmccStroopAssessmentTaskBuilder {
		
		protected override CoreGeneralTaskBuilder BaseBuilder() {
			var builder = base.BaseBuilder();

			// Relies on base.BaseBuilder having stored the dataset; a null dataset from an unknown
			// key throws here.
			int trialCount = _taskConfig.dataset.Trials.Count;
			builder.SetAlgorithmConfig(UseSimpleSequenceAlgorithmConfig(trialCount));
			builder.SetTaskViewConfig(UseTaskViewConfig(false));
			return builder;
		}

		

		protected override GeneralTask UseTask() {
			return new DmccStroopPracticeTask();
		}
		protected override DmccStroopDataset UseDataset(DmccStroopDataSource dataSource) {
			return dataSource.DatasetWithKey("practice");
		}
		protected override ICoreTaskTros UseCoreTaskTros() {
			return new NewMuri.MuriTutorialTros();
		}

		protected override ICoreTaskTrosConfig UseCoreTaskTrosConfig() {
			return new NewMuri.MuriTutorialsTrosConfig(){tutorialKeys = new string[]{"practice"}};
		}
	}
}
