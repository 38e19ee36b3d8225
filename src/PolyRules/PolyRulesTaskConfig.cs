using CoreSessionTimer;
using LightJson;
using NewMuri;
using PolyRulesGoNoGo.Shared;
using TaskPattern;

namespace PolyRules
{
    /// <summary>
    /// Everything a PolyRules run is built from, filled by the bootstrapper from the stage info:
    /// timing, the dataset and how its trials are generated, how answers are given, when the run
    /// ends, the answer swap animation and the session timer.
    /// </summary>
    public class PolyRulesTaskConfig : ITaskConfig
    {
        public PolyRulesTaskTimingConfig TimingConfig { get; set; }
        public PolyRulesTaskBuilderConfig BuilderConfig { get; set; }

        public string DatasetId { get; set; }
        public DatasetSourceAssetSet DatasetSourceAssetSet { get; set; }
        public JsonValue DatasetSourceJsonOverride { get; set; }
        public ITrialGenerationProperties TrialGenerationProps { get; set; }
        public int MinTrialsBetweenSwaps { get; set; }
        public int MaxTrialsBetweenSwaps { get; set; }

        public PolyRulesInputMethod InputMethod { get; set; }
        public ITerminationRules TerminationRules { get; set; }
        public double SwapDuration { get; set; }
        public double SwapCurveRadius { get; set; }
        public double AccuracyScoringAlpha { get; set; }

        public ISessionTimedTaskProperties SessionTimedTaskProperties { get; set; }
        public bool ShowSessionDebugInfo { get; set; }
        public bool UseTutorial { get; set; }
    }
}
