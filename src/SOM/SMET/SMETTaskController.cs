/*
 * Builds one SMET task for the stage. The data source is configured from the task config's tracks,
 * manifest, trial definitions and trial list. TutorialMode picks the tutorial or plain builder,
 * and Tasks holds the single built task.
 */
using System.Collections.Generic;
using SOM.Core;
using TaskPattern;

namespace SOM.SMET
{
    /// <summary>
    /// Runs the SMET task (or its tutorial) built from the stage's config, as a SOM stage.
    /// </summary>
    public class SMETTaskController : SomSingleTaskController
    {
        private SMETTaskControllerConfig _config => (SMETTaskControllerConfig)Config;

        protected override System.Guid GetContextId()
        {
            return GlobalServiceProvider.GetContextId<Stimuli.SMETTaskStageInfo>();
        }

        protected override void BuildTasks()
        {
            SMETTaskConfig taskConfig = _config.taskConfig;
            var dataSource = new SMETTaskDataSource();
            dataSource.Configure(DataSourceConfig(taskConfig.TracksAssetBundle, taskConfig.TracksManifestJson, taskConfig.TrialDefinitionsJson, taskConfig.Trials));
            // The tutorial builder is a subclass that changes only the trial sequence controller.
            SMETTaskBuilder builder = taskConfig.TutorialMode ? new SMETTutorialTaskBuilder() : new SMETTaskBuilder();
            builder.DataSource = dataSource;
            // BuildTask sets Dataset on this ShallowClone result, not directly on the stage's own
            // config object.
            builder.TaskConfig = EFMat.EFMatCloneUtil.ShallowClone(taskConfig);
            builder.ViewElements = _config.viewElements;
            Tasks = new List<ITask> { builder.BuildTask() };
        }
    }
}
