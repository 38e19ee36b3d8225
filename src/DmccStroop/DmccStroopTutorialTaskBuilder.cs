using CoreTP;
using TaskPattern;
using JALVOTIA.Core;
using BraviRa.Data;


namespace DmccStroop {
	/// <summary>
	/// Tutorial phase; its dataset has zero trials, so screens come from the tutorial keys.
	/// </summary>
	public class DmccStroopTutorialTaskBuilder : DmccStroopAssessmentTaskBuilder {
		
		protected override CoreGeneralTaskBuilder BaseBuilder() {
			var builder = base.BaseBuilder();
			return builder;
		}


		protected override GeneralTask UseTask() {
			return new MURI.MuriTutorialTask();
		}
		protected override GeneralTaskView UseStimulusView() {
			return new MURI.MuriTutorialStimulusView();
		}
		protected override GeneralTaskResponseView UseResponseView() {
			return new MURI.MuriTutorialResponseView();
		}
		protected override ICoreTaskTros UseCoreTaskTros() {
			return new MURI.MuriTutorialTros();
		}

		protected override ICoreTaskTrosConfig UseCoreTaskTrosConfig() {
			// These keys are shown in order.
			return new MURI.MuriTutorialsTrosConfig(){tutorialKeys = new string[]{"stroop-01", "stroop-02", "stroop-03", "stroop-04"}};
		}
		protected override DmccStroopDataset UseDataset(DmccStroopDataSource dataSource) {
			return dataSource.DatasetWithKey("tutorial");
		}
	}

}
