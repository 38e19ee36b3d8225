/*
 * Builds this stage's single Listening task from the stage's config, or the tutorial variant when
 * TutorialMode is set.
 */
using System.Collections.Generic;
using SOM.Core;
using TaskPattern;

namespace SOM.Listening
{
    /// <summary>
    /// Runs the Listening task (or its tutorial) built from the stage's config, as a SOM stage.
    /// </summary>
    public class SOMListeningTaskController : SomSingleTaskController
    {
        private SOMListeningTaskControllerConfig _config => (SOMListeningTaskControllerConfig)Config;

        protected override System.Guid GetContextId()
        {
            return GlobalServiceProvider.GetContextId<Stimuli.SOMListeningTaskStageInfo>();
        }

        protected override void BuildTasks()
        {
            SOMListeningTaskConfig taskConfig = _config.taskConfig;
            var dataSource = new SOMListeningTaskDataSource();
            // The data source is configured from the tracks bundle, manifest, trial definitions
            // and trials in the task config.
            dataSource.Configure(DataSourceConfig(taskConfig.TracksAssetBundle, taskConfig.TracksManifestJson, taskConfig.TrialDefinitionsJson, taskConfig.Trials));
            SOMListeningTaskBuilder builder = taskConfig.TutorialMode ? new SOMListeningTutorialTaskBuilder() : new SOMListeningTaskBuilder();
            builder.DataSource = dataSource;
            builder.TaskConfig = EFMat.EFMatCloneUtil.ShallowClone(taskConfig);
            builder.ViewElements = _config.viewElements;
            // The stage runs exactly one task.
            Tasks = new List<ITask> { builder.BuildTask() };
        }
    }
}
