/*
 * Task settings shared by the provider and the builder: data source, selected dataset, first
 * stimulus set, fixed trial list, logging metadata and timing config.
 */
using NewMuri;
using NewMuri.Core;
using TaskPattern;
using UnityEngine;

namespace NewMuriHub
{
    public class MuriHubTaskConfig : CoreTaskConfig, ITaskConfig, ITaskTimingConfigSource, ICoreTaskLoggingMetaSource
    {
        public MuriHubDataSource dataSource;

        public MuriHubDataset dataset;

        public MuriHubStimulusSet stimulusSet;
        public string fixedTrials;
        public ICoreTaskLoggingMeta LoggingMeta { get; set; }
        public ITaskTimingConfig TimingConfig { get; set; }
    }
}
