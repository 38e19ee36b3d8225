/*
 * Extends the base builder by storing the data source, a keyed dataset and the first stimulus set
 * in the task config. It then attaches an item configurator and its config, built from that
 * dataset. The practice, task-only and tutorial builders inherit this wiring and override
 * UseDataset, UseTask or the tutorial keys, and the remedial builder inherits it through practice.
 */
using CoreTP;
using TaskPattern;
using NewMuri.Core;
using NewDmccStroop;


namespace DmccStroop {
	public class DmccStroopAssessmentTaskBuilder : DmccStroopBaseTaskBuilder {

		protected override CoreGeneralTaskBuilder BaseBuilder() {
			var builder = base.BaseBuilder();
			_taskConfig.dataSource = _dataSource;
			_taskConfig.dataset = UseDataset(_taskConfig.dataSource);
			// The view elements must be the Stroop controller type with at least one stimulus set,
			// or the cast or the index throws.
			_taskConfig.stimulusSet = ((DmccStroopTaskControllerViewElements)_viewElements).stimulusSets[0];
			builder.SetTaskConfig(_taskConfig);
			string stimTypeKey = "";
			builder.SetItemConfigurator(ItemConfiguratorWithKey(stimTypeKey));
			builder.SetItemConfiguratorConfig(ItemConfiguratorConfig(_taskConfig.dataset));
			return builder;
		}


		protected override DmccStroopDataset UseDataset(DmccStroopDataSource dataSource) {
			// Uses the "default" key; the data source registers only
			// "default", "practice", "remedial" and "tutorial".
			return dataSource.DatasetWithKey("default");
		}

		protected override ICoreTaskTros UseCoreTaskTros() {
			return new NewMuri.MuriTutorialTros();
		}

		protected override ICoreTaskTrosConfig UseCoreTaskTrosConfig() {
			return new NewMuri.MuriTutorialsTrosConfig(){tutorialKeys = new string[]{"task"}};
		}
	}
}
