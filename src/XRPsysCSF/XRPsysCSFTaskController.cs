using Algorithm.AdaptiveDifficultyAlgorithm;
using LightJson;
using Stimuli;
using XRPsys;

namespace XRPsysCSF
{
    /// <summary>
    /// The contrast-sensitivity task: each trial shows the stage's Gabor patch in its mode, tilted
    /// (static, flickering) or drifting to the left or right, the sides shuffled in batches of the
    /// mode's lefts and rights, at the contrast its source gives for the algorithm's level, at the
    /// patch's grid location. Asked to, it starts at the level the previous CSF task of this
    /// battery run ended at (its threshold); it leaves its own for the next in the battery's context.
    /// </summary>
    public class XRPsysCSFTaskController : XRPsysTaskController
    {
        /// <summary>
        /// The battery context's key of the level the last CSF task of the run ended at.
        /// </summary>
        private const string PreviousThresholdKey = "CSFPreviousThreshold";

        private XRPsysCSFTaskConfig TaskConfig => ((XRPsysCSFTaskControllerConfig)Config).taskConfig;

        protected override XRPsysTask CreateTask()
        {
            XRPsysCSFTaskConfig config = TaskConfig;
            if (config.StartAtPreviousThreshold && GlobalServiceProvider.TryGetResourceFromContext(BatteryManager.ContextId, PreviousThresholdKey, out int previousThreshold))
            {
                config.DifficultyAlgorithm.ApplyAlgorithmInput(new IAdaptiveDifficultyAlgorithm.AdaptiveDifficultyAlgorithmInput(previousThreshold));
            }
            return NewTask<XRPsysCSFTaskStageInfo>("XRPsysCSF", config.InterTrialIntervalMinimum, config.InterTrialIntervalMaximum,
                config.DifficultyAlgorithm, config.UseCorrectIncorrect, ShuffledSides(config.NumLefts, config.NumRights), Stimulus);
        }

        private JsonObject Stimulus(int side)
        {
            XRPsysCSFTaskConfig config = TaskConfig;
            GaborConfig gabor = config.GaborConfig;
            int sign = side == 0 ? -1 : 1;
            var stimulus = new JsonObject
            {
                { "Contrast", config.ContrastValueSource.Step() },
                { "Size", gabor.StimulusSize },
                { "BackgroundLuminance", gabor.BackgroundLuminance },
                { "PeakAmplitude", gabor.PeakAmplitude },
                { "GaussianEnvelope", gabor.GaussianEnvelope },
                { "SpatialFrequency", gabor.SpatialFrequency },
                { "Ramp", gabor.Ramp },
                { "Pedestal", gabor.Pedestal },
                { "LocationDegrees", new JsonArray(gabor.StimLocationX * config.GridConfig.HorizontalDegreeSeparation, gabor.StimLocationY * config.GridConfig.VerticalDegreeSeparation) }
            };
            switch (config.GaborModeBehavior)
            {
                case StaticGaborModeBehavior still:
                    stimulus["Mode"] = "Static";
                    stimulus["TiltDegrees"] = sign * still.TiltDegrees;
                    break;
                case FlickeringGaborModeBehavior flickering:
                    stimulus["Mode"] = "Flickering";
                    stimulus["TiltDegrees"] = sign * flickering.TiltDegrees;
                    stimulus["TemporalFrequency"] = flickering.TemporalFrequency;
                    break;
                case DriftingGaborModeBehavior drifting:
                    stimulus["Mode"] = "Drifting";
                    stimulus["OrientationDegrees"] = drifting.OrientationDegrees;
                    stimulus["TemporalFrequency"] = drifting.TemporalFrequency;
                    break;
            }
            return stimulus;
        }

        protected override void TaskFinished()
        {
            GlobalServiceProvider.AddResourceToContext(BatteryManager.ContextId, PreviousThresholdKey, TaskConfig.DifficultyAlgorithm.Difficulty);
        }
    }
}
