namespace GoNoGo
{
    /// <summary>
    /// The simple reaction-time data source: the "assessment" dataset and, with practice and
    /// remedial on, one dataset per remedial attempt ("remedial0", "remedial1", ...), each starting
    /// from the first trial.
    /// </summary>
    public class GoNoGoSimpleRTTaskDataSource : GoNoGoTaskDataSource
    {
        protected override void CreateDataSets()
        {
            _datasets = new System.Collections.Generic.Dictionary<string, GoNoGoTaskDataset>();
            if (_config.TaskConfig.EnablePractice && _config.TaskConfig.EnableRemedial)
            {
                int attempts = ((SimpleRTTaskParameters)_config.TaskConfig.TaskParameters).MaxRemedialAttempts;
                for (int i = 0; i < attempts; i++)
                {
                    _datasets.Add("remedial" + i, NewDataset());
                }
            }
            _datasets.Add("assessment", NewDataset());
        }

        private GoNoGoTaskDataset NewDataset()
        {
            return new GoNoGoTaskDataset(new GoNoGoTaskDatasetConfig
            {
                TaskConfig = _config.TaskConfig,
                TrialStimulusConfigs = LoadTrialDataJson(_config.DatasetId)
            }).CreateTrials();
        }
    }
}
