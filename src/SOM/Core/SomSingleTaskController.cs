using System.Collections.Generic;
using SOM.MART;
using TaskPattern;

namespace SOM.Core
{
    /// <summary>
    /// A SOM controller whose BuildTasks puts its one task (or its tutorial) into Tasks; the tasks
    /// run in order once the SOM stage has begun.
    /// </summary>
    public abstract class SomSingleTaskController : SomTaskController
    {
        private MARTTaskRunner tasksRunner;

        protected List<ITask> Tasks { get; set; }

        protected override IEnumerable<ITask> GetTasks() => Tasks;

        protected override void CreateTasksRunner()
        {
            tasksRunner = new MARTTaskRunner { Tasks = Tasks };
        }

        protected override void OnDoBeginAsyncDone()
        {
            tasksRunner.Run(RunnerDone);
            BeginDone();
        }

        /// <summary>
        /// The data source config of the stage's tracks and trial definitions.
        /// </summary>
        protected static SomTaskDataSourceConfig DataSourceConfig(global::Downloadable.DownloadableAssetBundle tracksAssetBundle, LightJson.JsonValue tracksManifestJson, LightJson.JsonValue trialDefinitionsJson, List<string> trials)
        {
            return new SomTaskDataSourceConfig
            {
                TracksAssetBundle = tracksAssetBundle,
                TracksManifestJson = tracksManifestJson,
                TrialDefinitionsJson = trialDefinitionsJson,
                Trials = trials
            };
        }
    }
}
