/*
 * Settings handed to CoreSpanItemConfigurator.Configure; its dataset supplies every next trial.
 */
using TaskPattern;
using UnityEngine;
using UnityEngine.Serialization;

namespace CoreSpan {
    public class CoreSpanItemConfiguratorConfig : ITaskItemConfiguratorConfig {
        public CoreSpanDataset dataset;
        public CoreSpanStimulusSet stimulusSet;
    }
}
