/*
 * Builds the remedial run on the practice wiring, swapping in the remedial task, the "remedial"
 * dataset and the "remedial" tutorial key.
 */
using CoreTP;
using TaskPattern;
using NewMuri.Core;
using NewDmccStroop;


namespace DmccStroop {
	public class DmccStroopRemedialTaskBuilder : DmccStroopPracticeTaskBuilder {
		
		protected override GeneralTask UseTask() {
			return new DmccStroopRemedialTask();
		}
		/// <summary>
		/// The data source builds this from the same fixed practice list as practice.
		/// </summary>
		protected override DmccStroopDataset UseDataset(DmccStroopDataSource dataSource) {
			return dataSource.DatasetWithKey("remedial");
		}

		protected override ICoreTaskTros UseCoreTaskTros() {
			return new NewMuri.MuriTutorialTros();
		}

		protected override ICoreTaskTrosConfig UseCoreTaskTrosConfig() {
			return new NewMuri.MuriTutorialsTrosConfig(){tutorialKeys = new string[]{"remedial"}};
		}
	}
}
