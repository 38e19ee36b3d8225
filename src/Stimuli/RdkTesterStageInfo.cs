using BGC.Parameters;
using RDK;

namespace Stimuli
{
    /// <summary>
    /// A stage that runs one random-dot kinematogram on screen for checking the motion algorithms:
    /// the dot settings, the motion algorithm and the boundary handling, stepped SimulationFrameRate
    /// times a second; with AutoRestart a finished kinematogram starts again. A Seed of -1 draws a
    /// different kinematogram each run. No responses are taken and nothing is logged.
    /// </summary>
    [PropertyChoiceTitle("RDK Tester", "RdkTester")]
    [PropertyChoiceInfo("Shows a random-dot kinematogram")]
    [StringFieldDisplay("StageLabel", "Stage Label", "RDK Tester")]
    [DoubleFieldDisplay("ApertureRadiusDeg", "Aperture Radius", 2.5, 0.1, 90, "°")]
    [DoubleFieldDisplay("DotDensity", "Dot Density", 3.5, 0.1, 50, "dots/deg²")]
    [DoubleFieldDisplay("DotSizeArcmin", "Dot Size", 14, 1, 200, "arcmin")]
    [DoubleFieldDisplay("DotSpeedDegPerSec", "Dot Speed", 5, 0.1, 100, "°/s")]
    [DoubleFieldDisplay("StimulusDurationMs", "Stimulus Duration", 2000, 100, 60000, "ms")]
    [DoubleFieldDisplay("DotLifetimeMs", "Dot Lifetime", 250, 10, 10000, "ms")]
    [DoubleFieldDisplay("BaseDirectionDeg", "Base Direction", 0, 0, 360, "°")]
    [IntFieldDisplay("SimulationFrameRate", "Simulation Frame Rate", 60, 1, 240, "Hz")]
    [BoolDisplay("AutoRestart", "Auto Restart", true)]
    [IntFieldDisplay("Seed", "Random Seed (-1 = random)", -1, -1, int.MaxValue, "")]
    public class RdkTesterStageInfo : GeneralBatteryStageInfo
    {
        public override string DisplayStageTypeText => "RDK Tester";
        public override string DisplayText => StageLabel;
        public override string DisplayName => StageLabel;

        [DisplayInputField("ApertureRadiusDeg")] public double ApertureRadiusDeg { get; set; }
        [DisplayInputField("DotDensity")] public double DotDensity { get; set; }
        [DisplayInputField("DotSizeArcmin")] public double DotSizeArcmin { get; set; }
        [DisplayInputField("DotSpeedDegPerSec")] public double DotSpeedDegPerSec { get; set; }
        [DisplayInputField("StimulusDurationMs")] public double StimulusDurationMs { get; set; }
        [DisplayInputField("DotLifetimeMs")] public double DotLifetimeMs { get; set; }
        [DisplayInputField("BaseDirectionDeg")] public double BaseDirectionDeg { get; set; }
        [DisplayInputField("SimulationFrameRate")] public int SimulationFrameRate { get; set; }
        [DisplayInputField("AutoRestart")] public bool AutoRestart { get; set; }
        [DisplayInputField("Seed")] public int Seed { get; set; }

        [AppendSelection(typeof(GlobalMotionIntegrationOption), typeof(WhiteNoiseOption), typeof(BrownianMotionOption),
            typeof(MovshonNewsomeOption), typeof(LimitedLifetimeOption))]
        public IRdkMotionAlgorithmOption MotionAlgorithm { get; set; }

        [AppendSelection(typeof(ReRandomizeBoundaryOption), typeof(BoxWrapBoundaryOption), typeof(AngularOffsetWrapBoundaryOption))]
        public IRdkBoundaryOption BoundaryHandler { get; set; }

        /// <summary>
        /// A kinematogram config of the stage's settings. The motion algorithm's value sources run
        /// without a difficulty algorithm, and each call steps them once.
        /// </summary>
        public RdkConfig BuildConfig()
        {
            var config = new RdkConfig
            {
                ApertureRadiusDeg = (float)ApertureRadiusDeg,
                DotDensity = (float)DotDensity,
                DotSizeArcmin = (float)DotSizeArcmin,
                DotSpeedDegPerSec = (float)DotSpeedDegPerSec,
                StimulusDurationMs = (float)StimulusDurationMs,
                DotLifetimeMs = (float)DotLifetimeMs,
                FrameRate = SimulationFrameRate,
                Algorithm = MotionAlgorithm.CreateAlgorithm(),
                Boundary = BoundaryHandler.CreateBoundary()
            };
            RdkDirectionUtil.FromDegrees((float)BaseDirectionDeg, out var dx, out var dy, out var dz);
            config.SignalDirection = new UnityEngine.Vector3(dx, dy, dz);
            MotionAlgorithm.Initialize(null);
            MotionAlgorithm.ApplyToConfig(config);
            return config;
        }
    }
}
