using LightJson;
using RDK;
using Stimuli;
using UnityEngine;
using XRPsys;

namespace XRPsysGlobalMotion
{
    /// <summary>
    /// The global-motion task: each trial shows the stage's random-dot kinematogram with its signal
    /// moving to the right (the base direction) or to the left (its opposite), the sides shuffled in
    /// batches of the stage's lefts and rights. Before each trial the motion option steps its
    /// parameters into the dot config, so the coherence follows the algorithm's level. The field
    /// stands at the location override, else at a random spot of the grid (in grid coordinates).
    /// </summary>
    public class XRPsysGlobalMotionTaskController : XRPsysTaskController
    {
        private float baseDirectionDegrees;

        private XRPsysGlobalMotionTaskConfig TaskConfig => ((XRPsysGlobalMotionTaskControllerConfig)Config).taskConfig;

        protected override XRPsysTask CreateTask()
        {
            XRPsysGlobalMotionTaskConfig config = TaskConfig;
            Vector3 signal = config.RendererConfig.RdkConfig.SignalDirection;
            baseDirectionDegrees = Mathf.Atan2(signal.y, signal.x) * Mathf.Rad2Deg;
            return NewTask<XRPsysGlobalMotionTaskStageInfo>("XRPsysGlobalMotion", config.InterTrialIntervalMinimum, config.InterTrialIntervalMaximum,
                config.DifficultyAlgorithm, config.UseCorrectIncorrect, ShuffledSides(config.NumLefts, config.NumRights), Stimulus);
        }

        private JsonObject Stimulus(int side)
        {
            XRPsysGlobalMotionTaskConfig config = TaskConfig;
            RdkConfig rdk = config.RendererConfig.RdkConfig;
            config.StepAndApplyMotionParams(rdk);
            float direction = Mathf.Repeat(baseDirectionDegrees + (side == 0 ? 180f : 0f), 360f);
            RdkDirectionUtil.FromDegrees(direction, out float dx, out float dy, out float dz);
            rdk.SignalDirection = new Vector3(dx, dy, dz);

            XRPsysGlobalMotionTaskGridConfig grid = config.GridConfig;
            Vector2 spot = config.UseLocationOverride
                ? new Vector2(config.HorizontalLocation, config.VerticalLocation)
                : new Vector2(RandomSpot(grid.numSpotsHorizontal), RandomSpot(grid.numSpotsVertical));
            return new JsonObject
            {
                { "CoherencePercent", rdk.CoherencePercent },
                { "DirectionDegrees", direction },
                { "DirectionRangeDeg", rdk.DirectionRangeDeg },
                { "MotionAlgorithm", rdk.Algorithm.GetType().Name },
                { "Boundary", rdk.Boundary.GetType().Name },
                { "ApertureRadiusDeg", rdk.ApertureRadiusDeg },
                { "DotCount", new RdkDerived(rdk).DotCount },
                { "DotSizeArcmin", rdk.DotSizeArcmin },
                { "DotSpeedDegPerSec", rdk.DotSpeedDegPerSec },
                { "DotLifetimeMs", rdk.DotLifetimeMs },
                { "DotsDurationMs", rdk.StimulusDurationMs },
                { "SimulationFrameRate", config.RendererConfig.SimulationFrameRate },
                { "AutoRestart", config.RendererConfig.AutoRestart },
                { "Seed", config.RendererConfig.Seed },
                { "Location", new JsonArray(spot.x, spot.y) },
                { "LocationDegrees", new JsonArray(spot.x * grid.HorizontalDegreeSeparation, spot.y * grid.VerticalDegreeSeparation) }
            };
        }

        /// <summary>
        /// A random one of <paramref name="count"/> spots centred on the fixation point; 0 with
        /// fewer than two.
        /// </summary>
        private static float RandomSpot(int count) => count > 1 ? Random.Range(0, count) - (count - 1) / 2f : 0f;
    }
}
