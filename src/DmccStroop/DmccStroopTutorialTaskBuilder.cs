/*
 * Builds the tutorial run on the assessment wiring, replacing the task and both views with
 * tutorial versions, using the empty "tutorial" dataset and four tutorial keys in order.
 */
using CoreTP;
using TaskPattern;
using NewMuri.Core;
using NewDmccStroop;


namespace DmccStroop {
	public class DmccStroopTutorialTaskBuilder : DmccStroopAssessmentTaskBuilder {
		
		/// <summary>
		/// Adds nothing to the assessment BaseBuilder, so the tutorial still needs the first
		/// stimulus set and gets an item configurator.
		/// </summary>
		protected override CoreGeneralTaskBuilder BaseBuilder() {
			return base.BaseBuilder();
		}


		protected override GeneralTask UseTask() {
			return new NewMuri.MuriTutorialTask();
		}
		protected override GeneralTaskView UseStimulusView() {
			return new NewMuri.MuriTutorialStimulusView();
		}
		protected override GeneralTaskResponseView UseResponseView() {
			return new NewMuri.MuriTutorialResponseView();
		}
		protected override ICoreTaskTros UseCoreTaskTros() {
			return new NewMuri.MuriTutorialTros();
		}

		protected override ICoreTaskTrosConfig UseCoreTaskTrosConfig() {
			return new NewMuri.MuriTutorialsTrosConfig(){tutorialKeys = new string[]{"stroop-01", "stroop-02", "stroop-03", "stroop-04"}};
		}
		protected override DmccStroopDataset UseDataset(DmccStroopDataSource dataSource) {
			return dataSource.DatasetWithKey("tutorial");
		}
	}

}
