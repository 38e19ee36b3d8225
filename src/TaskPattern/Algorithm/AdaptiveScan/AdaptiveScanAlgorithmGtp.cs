using System;
using System.Collections.Generic;
using Algorithm.AdaptiveDifficultyAlgorithm;
using BGC.Parameters;
using BGC.Parameters.Algorithms;
using LightJson;

namespace TaskPattern.Algorithm.AdaptiveScan
{
    /// <summary>
    /// The general task pattern's default algorithm: a level between 0 and 1, started by
    /// Initialize, that each correct answer raises and each error lowers by StepSize; the run ends
    /// after MaxTrials trials. Its level and trial count are kept between runs.
    /// </summary>
    [PropertyChoiceTitle("Adaptive Scan", "AdaptiveScan")]
    [IntFieldDisplay("MaxTrials", "Max Trials", 20, 1, int.MaxValue)]
    [DoubleFieldDisplay("StepSize", "Step Size", 0.1, 0, 1)]
    public class AdaptiveScanAlgorithmGtp : CommonPropertyGroup, IBinaryOutcomeAlgorithm, IControlSource, ISerializableAdaptiveDifficultyAlgorithm
    {
        [DisplayInputField("MaxTrials")]
        public int MaxTrials { get; set; } = 20;

        [DisplayInputField("StepSize")]
        public double StepSize { get; set; } = 0.1;

        public double Level { get; private set; }
        public int Trials { get; private set; }

        private readonly List<ControlledParameterTemplate> controlledParameters = new List<ControlledParameterTemplate>();

        public IReadOnlyList<ControlledParameterTemplate> ControlledParameters => controlledParameters;

        public void Initialize(double initialValue)
        {
            Level = Math.Clamp(initialValue, 0, 1);
            Trials = 0;
        }

        public void SubmitTrialResult(bool correct)
        {
            Level = Math.Clamp(Level + (correct ? StepSize : -StepSize), 0, 1);
            Trials++;
        }

        public bool IsDone() => Trials >= MaxTrials;

        public void RegisterControlledParameters(List<ControlledParameterTemplate> parameters)
        {
            controlledParameters.Clear();
            controlledParameters.AddRange(parameters);
        }

        public JsonValue SerializeState() => new JsonObject { ["Level"] = Level, ["Trials"] = Trials };

        /// <summary>
        /// With overwrite, the stored level and trial count replace the current ones; missing
        /// values are kept.
        /// </summary>
        public void DeserializeState(JsonValue state, bool overwrite)
        {
            if (!overwrite || !state.IsJsonObject)
            {
                return;
            }
            JsonObject values = state.AsJsonObject;
            Level = values["Level"].IsNumber ? values["Level"].AsNumber : Level;
            Trials = values["Trials"].IsNumber ? values["Trials"].AsInteger : Trials;
        }
    }
}
