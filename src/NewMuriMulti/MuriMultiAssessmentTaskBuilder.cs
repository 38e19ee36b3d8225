/*
 * Builds the main assessment task on top of the inherited base builder. It takes the dataset
 * chosen by UseDataset from the shared data source and the first stimulus set from the view
 * elements, and writes both into the task config. It then hands that config and an item
 * configurator to the builder. The practice, remedial, tutorial and task-only builders reuse this
 * pipeline and override only UseDataset, UseTask, the views or the tutorial hooks.
 */
using NewMuri.Core;
using TaskPattern;
using CoreTP;

namespace NewMuriMulti
{
      public class MuriMultiAssessmentTaskBuilder : MuriMultiBaseTaskBuilder
      {
      /** PROTECTED **/

      protected override CoreGeneralTaskBuilder BaseBuilder()
      {
      CoreGeneralTaskBuilder builder = base.BaseBuilder();

      _taskConfig.dataSource = _dataSource;

      // UseDataset is virtual, so a subclass changes which dataset lands in the config here, and
      // later steps read the result.
      _taskConfig.dataset = UseDataset(_taskConfig.dataSource);
      // The view elements must be a MuriMultiTaskControllerViewElements with at least one stimulus
      // set, or this line throws.
      _taskConfig.stimulusSet = (_viewElements as MuriMultiTaskControllerViewElements).stimulusSets[0];

      builder.SetTaskConfig(_taskConfig);

      string itemConfiguratorKey = "";
      builder.SetItemConfigurator(ItemConfiguratorWithKey(itemConfiguratorKey));
      // Must follow the dataset assignment, because the configurator config is built from the
      // dataset stored above.
      builder.SetItemConfiguratorConfig(ItemConfiguratorConfig(_taskConfig.dataset));

      return builder;
      }

      protected override MuriMultiDataset UseDataset(MuriMultiDataSource dataSource)
      {
      return dataSource.DatasetWithKey(_taskConfig.datasetId);
      }

      protected override ICoreTaskTros UseCoreTaskTros()
      {
      return new NewMuri.MuriTutorialTros();
      }

      protected override ICoreTaskTrosConfig UseCoreTaskTrosConfig()
      {
      var config = new NewMuri.MuriTutorialsTrosConfig();
      config.tutorialKeys = new[] { "task" };
      return config;
      }
      }
      }
