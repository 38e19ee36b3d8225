/*
 * Holds the editable settings of a global motion stage and turns the dot-motion part of them into
 * an RdkConfig. Class attributes declare each field's label, display name, default, bounds and
 * unit. Properties carry DisplayInputField or DisplayInputFieldKey attributes with the same
 * labels, which ties each value to its declaration. Three AppendSelection properties offer the
 * motion algorithm, boundary handling and difficulty algorithm as choices among listed types.
 * BuildConfig needs the motion and boundary choices to be set, and it initializes the motion
 * choice with the difficulty algorithm before applying it. A static migration method rewrites
 * stage JSON for version 2.
 */
using Algorithm.AdaptiveDifficultyAlgorithm;
using BGC.Parameters;
using LightJson;
using RDK;
using System;

namespace Stimuli
{
    // Every label declared in these attributes is matched by a property attribute below with the
    // same string, so a label changed in one place must be changed in the other. StageVersion
    // declares version 2, the same number carried by StageMigration on the method at the end. The
    // "//" remarks between attributes only group them and have no effect.
    [PropertyChoiceTitle("XRPsys: Global Motion", nameof(XRPsysGlobalMotion))]
    [PropertyChoiceInfo("XRPsys Global Motion")]
    [Serialization.Migration.StageVersion(version: 2)]
    [StringFieldDisplay(
        label: "StageLabel",
        name: "Stage Label",
        defaultValue: "Global Motion Task"
    )]
    [IntFieldDisplay(
        label: "InterTrialIntervalMinimum",
        name: "Inter-trial Interval Minimum",
        defaultValue: 1000,
        minValue: 0,
        maxValue: int.MaxValue,
        suffixText: "ms"
    )]
    [IntFieldDisplay(
        label: "InterTrialIntervalMaximum",
        name: "Inter-trial Interval Maximum",
        defaultValue: 3000,
        minValue: 0,
        maxValue: int.MaxValue,
        suffixText: "ms"
    )]
    [IntFieldDisplay(
        label: "DurableFixationTimeMS",
        name: "Durable Fixation Time",
        defaultValue: 500,
        minValue: 0,
        maxValue: int.MaxValue,
        suffixText: "ms"
    )]
    [IntFieldDisplay(
        label: "StimulusDurationMS",
        name: "Stimulus Duration",
        defaultValue: 200,
        minValue: 0,
        maxValue: int.MaxValue,
        suffixText: "ms"
    )]
    [IntFieldDisplay(
        label: "AttentionCueDurationMS",
        name: "Attention Cue Duration",
        defaultValue: 500,
        minValue: 0,
        maxValue: int.MaxValue,
        suffixText: "ms"
    )]
    [IntFieldDisplay(
        label: "PostFixationMS",
        name: "Post Fixation Time",
        defaultValue: 200,
        minValue: 0,
        maxValue: int.MaxValue,
        suffixText: "ms"
    )]
    [IntFieldDisplay(
        label: "FeedbackDuration",
        name: "Feedback Duration",
        defaultValue: 200,
        minValue: 0,
        maxValue: int.MaxValue,
        suffixText: "ms"
    )]
    // parameters for XRPsysGrid
    [IntFieldDisplay(
        label: "NumSpotsVertical",
        name: "Vertical Number of Spots",
        defaultValue: 0,
        minValue: 0,
        maxValue: int.MaxValue,
        suffixText: ""
    )]
    [DoubleFieldDisplay(
        label: "VerticalDegreeSeparation",
        name: "Vertical Spot Separation (in Visual Angle)",
        defaultValue: 0,
        minValue: 0,
        maxValue: double.MaxValue,
        suffixText: "degrees"
    )]

    [IntFieldDisplay(
        label: "NumSpotsHorizontal",
        name: "Horizontal Number of Spots",
        defaultValue: 0,
        minValue: 0,
        maxValue: int.MaxValue,
        suffixText: ""
    )]
    [DoubleFieldDisplay(
        label: "HorizontalDegreeSeparation",
        name: "Horizontal Spot Separation (in Visual Angle)",
        defaultValue: 0,
        minValue: 0,
        maxValue: double.MaxValue,
        suffixText: "degrees"
    )]
    // parameters for OverrideLocationFixation
    [BoolDisplay(
        label: "UseLocationOverride",
        name: "Use Location Override",
        defaultValue: false
    )]
    [DoubleFieldDisplay(
        label: "HorizontalLocation",
        name: "Horizontal Location (in grid coordinates)",
        defaultValue: 0,
        minValue: double.MinValue,
        maxValue: double.MaxValue,
        suffixText: ""
    )]
    [DoubleFieldDisplay(
        label: "VerticalLocation",
        name: "Vertical Location(in grid coordinates)",
        defaultValue: 0,
        minValue: double.MinValue,
        maxValue: double.MaxValue,
        suffixText: ""
    )]

    [BoolDisplay(
        label: "UseCorrectIncorrect",
        name: "Use Correct/Incorrect",
        defaultValue: true
    )]
    // parameters for RandomizedLeftsRights
    [IntFieldDisplay(
        label: "NumLefts",
        name: "Number of Lefts (per shuffled batch)",
        defaultValue: 5,
        minValue: 0,
        maxValue: int.MaxValue,
        suffixText: ""
    )]
    [IntFieldDisplay(
        label: "NumRights",
        name: "Number of Rights (per shuffled batch)",
        defaultValue: 5,
        minValue: 0,
        maxValue: int.MaxValue,
        suffixText: ""
    )]
    // parameters for RdkConfig
    [DoubleFieldDisplay(
        label: "ApertureRadiusDeg",
        name: "Aperture Radius",
        defaultValue: 2.5,
        minValue: 0.1,
        maxValue: 90,
        suffixText: "°"
    )]
    [DoubleFieldDisplay(
        label: "DotDensity",
        name: "Dot Density",
        defaultValue: 3.5,
        minValue: 0.1,
        maxValue: 50,
        suffixText: "dots/deg²"
    )]
    [DoubleFieldDisplay(
        label: "DotSizeArcmin",
        name: "Dot Size",
        defaultValue: 14,
        minValue: 1,
        maxValue: 200,
        suffixText: "arcmin"
    )]
    [DoubleFieldDisplay(
        label: "DotSpeedDegPerSec",
        name: "Dot Speed",
        defaultValue: 5,
        minValue: 0.1,
        maxValue: 100,
        suffixText: "°/s"
    )]
    [DoubleFieldDisplay(
        label: "StimulusDurationMs",
        name: "Stimulus Duration",
        defaultValue: 2000,
        minValue: 100,
        maxValue: 60000,
        suffixText: "ms"
    )]
    [DoubleFieldDisplay(
        label: "DotLifetimeMs",
        name: "Dot Lifetime",
        defaultValue: 250,
        minValue: 10,
        maxValue: 10000,
        suffixText: "ms"
    )]
    [DoubleFieldDisplay(
        label: "BaseDirectionDeg",
        name: "Base Direction",
        defaultValue: 0,
        minValue: 0,
        maxValue: 360,
        suffixText: "°"
    )]
    [IntFieldDisplay(
        label: nameof(SimulationFrameRate),
        name: "Simulation Frame Rate",
        defaultValue: 60,
        minValue: 1,
        maxValue: 240,
        suffixText: "Hz"
    )]
    [BoolDisplay(
        label: nameof(AutoRestart),
        name: "Auto Restart",
        defaultValue: true
    )]
    [IntFieldDisplay(
        label: nameof(Seed),
        name: "Random Seed (-1 = random)",
        defaultValue: -1,
        minValue: -1,
        maxValue: int.MaxValue,
        suffixText: ""
    )]
    public class XRPsysGlobalMotionTaskStageInfo : GeneralBatteryStageInfo
    {
        public override string DisplayStageTypeText => "XRPsys Global Motion Task";
        // Both DisplayText and DisplayName show the inherited StageLabel, whose declared field
        // default is "Global Motion Task".
        public override string DisplayText => StageLabel;
        public override string DisplayName => StageLabel;
        // The dot-motion settings from here through Seed have initializers equal to their
        // attribute defaults. The duration, grid, location and count properties further down have
        // no initializers and start at 0 or false in a new instance.
        [DisplayInputField("ApertureRadiusDeg")]
        public double ApertureRadiusDeg { get; set; } = 2.5;
        [DisplayInputField("DotDensity")]
        public double DotDensity { get; set; } = 3.5;
        [DisplayInputField("DotSizeArcmin")]
        public double DotSizeArcmin { get; set; } = 14.0;
        [DisplayInputField("DotSpeedDegPerSec")]
        public double DotSpeedDegPerSec { get; set; } = 5.0;
        // This double, bounded 100 to 60000 ms, goes into the dot config. The separate int
        // StimulusDurationMS further down is the one published to the context as
        // "StimulusDuration".
        [DisplayInputField("StimulusDurationMs")]
        public double StimulusDurationMs { get; set; } = 2000;
        [DisplayInputField("DotLifetimeMs")]
        public double DotLifetimeMs { get; set; } = 250;
        // Bounded 1 to 240 Hz. The same value goes into both the dot config's FrameRate and the
        // renderer config's SimulationFrameRate.
        [DisplayInputField("SimulationFrameRate")]
        public int SimulationFrameRate { get; set; } = 60;
        [DisplayInputField("AutoRestart")]
        public bool AutoRestart { get; set; } = true;
        // Its floor is -1, the value the field's display name marks as random. Every other value
        // from 0 upward is allowed.
        [DisplayInputField("Seed")]
        public int Seed { get; set; } = -1;
        // inter-trial interval
        [DisplayInputField("InterTrialIntervalMinimum")]
        public int InterTrialIntervalMinimumMS { get; set; }
        // The minimum and maximum are each bounded on their own, so nothing here keeps the maximum
        // at or above the minimum. The defaults are 1000 and 3000 ms.
        [DisplayInputField("InterTrialIntervalMaximum")]
        public int InterTrialIntervalMaximumMS { get; set; }

        // other durations
        [DisplayInputField("DurableFixationTimeMS")]
        public int DurableFixationTimeMS { get; set; }
        [DisplayInputField("StimulusDurationMS")]
        public int StimulusDurationMS { get; set; }
        [DisplayInputField("AttentionCueDurationMS")]
        public int AttentionCueDurationMS { get; set; }
        // This property is linked by the label "PostFixationMS", not by its own name, and is
        // published under yet another key by the bootstrapper.
        [DisplayInputField("PostFixationMS")]
        public int PostFixationBlankMS { get; set; }

        // In milliseconds, as the field's suffix shows, even though the name lacks an MS ending.
        // The default is 200.
        [DisplayInputField("FeedbackDuration")]
        public int FeedbackDuration { get; set; }

        // parameters pertaining to the grid
        [DisplayInputField("NumSpotsVertical")]
        public int NumSpotsVertical { get; set; }
        // The separations are in degrees of visual angle. Spot counts and separations all default
        // to 0.
        [DisplayInputField("VerticalDegreeSeparation")]
        public double VerticalDegreeSeparation { get; set; }
        [DisplayInputField("NumSpotsHorizontal")]
        public int NumSpotsHorizontal { get; set; }
        [DisplayInputField("HorizontalDegreeSeparation")]
        public double HorizontalDegreeSeparation { get; set; }

        // parameters for OverrideLocationFixation
        [DisplayInputField("UseLocationOverride")]
        public bool UseLocationOverride { get; set; }
        // The bounds span the full double range. A value past float range turns into infinity when
        // the bootstrapper casts it.
        [DisplayInputField("HorizontalLocation")]
        public double HorizontalLocation { get; set; }
        [DisplayInputField("VerticalLocation")]
        public double VerticalLocation { get; set; }

        // The field default is true, but without an initializer a new instance holds false until a
        // value is assigned.
        [DisplayInputField("UseCorrectIncorrect")]
        public bool UseCorrectIncorrect { get; set; }

        // parameters for RandomizedLeftsRights
        [DisplayInputField("NumLefts")]
        public int NumLefts { get; set; }
        // Both counts may be 0, and each defaults to 5 per shuffled batch in the field
        // declaration.
        [DisplayInputField("NumRights")]
        public int NumRights { get; set; }
        // tag keys for randomize-eligible parameters
        [DisplayInputFieldKey("ApertureRadiusDeg")]
        public string ApertureRadiusDegKey { get; set; }
        // Like ApertureRadiusDegKey, each Key property is a string tied by label to the value
        // property of the same name. BuildConfig reads only the values, never these keys.
        [DisplayInputFieldKey("DotDensity")]
        public string DotDensityKey { get; set; }
        [DisplayInputFieldKey("DotSizeArcmin")]
        public string DotSizeArcminKey { get; set; }
        [DisplayInputFieldKey("DotSpeedDegPerSec")]
        public string DotSpeedDegPerSecKey { get; set; }
        [DisplayInputFieldKey("StimulusDurationMs")]
        public string StimulusDurationMsKey { get; set; }
        [DisplayInputFieldKey("DotLifetimeMs")]
        public string DotLifetimeMsKey { get; set; }
        // Bounded 0 to 360 degrees, default 0. BuildConfig converts it into the signal direction
        // vector.
        [DisplayInputField("BaseDirectionDeg")]
        public double BaseDirectionDeg { get; set; }
        [DisplayInputFieldKey("BaseDirectionDeg")]
        public string BaseDirectionDegKey { get; set; }
        [DisplayInputFieldKey("SimulationFrameRate")]
        public string SimulationFrameRateKey { get; set; }
        [DisplayInputFieldKey("AutoRestart")]
        public string AutoRestartKey { get; set; }
        [DisplayInputFieldKey("Seed")]
        public string SeedKey { get; set; }

        // motion algorithm options
        [AppendSelection(new[] { typeof(GlobalMotionIntegrationOption),
                                typeof(WhiteNoiseOption),
                                typeof(BrownianMotionOption),
                                typeof(MovshonNewsomeOption),
                                typeof(LimitedLifetimeOption) })]
        public IRdkMotionAlgorithmOption MotionAlgorithm { get; set; }

        // boundary handling options
        [AppendSelection(new[] { typeof(ReRandomizeBoundaryOption),
                                typeof(BoxWrapBoundaryOption),
                                typeof(AngularOffsetWrapBoundaryOption) })]
        public IRdkBoundaryOption BoundaryHandler { get; set; }

        // difficulty progression / selection for the task
        [PropertyGroupTitle("Adaptive Difficulty Algorithm")]
        [AppendSelection(new[] {typeof(GlobalMotionSimpleStaircaseAlgorithm),
                                typeof(GlobalMotionStandardProgressionAlgorithm),
                                typeof(GlobalMotionStandardProgressionMaxErrorsAlgorithm),
                                typeof(GlobalMotionBlockAccuracyAlgorithm),
                                typeof(GlobalMotionLivesDifficultyAlgorithm),
                                typeof(GlobalMotionOnlineWeightedAccuracyAlgorithm),
                                typeof(GlobalMotionRecencyWeightedAccuracyAlgorithm),
                                typeof(GlobalMotionFixedTrialsAlgorithm),
                                typeof(GlobalMotionFixedDifficultyAlgorithm)})]
        public IAdaptiveDifficultyAlgorithm Algorithm { get; set; }
        /// <summary>
        /// constructs an RdkConfig from the local parameters and the given algorithm selection.
        /// </summary>
        public RdkConfig BuildConfig(IAdaptiveDifficultyAlgorithm algorithm)
        {
            // MotionAlgorithm and BoundaryHandler are dereferenced without checks, so both must be
            // chosen before this runs. Each double setting is narrowed to float. The aperture is
            // supplied as a factory that builds a CircularAperture from the value passed to it.
            var cfg = new RdkConfig
            {
                ApertureRadiusDeg = (float)ApertureRadiusDeg,
                DotDensity = (float)DotDensity,
                DotSizeArcmin = (float)DotSizeArcmin,
                DotSpeedDegPerSec = (float)DotSpeedDegPerSec,
                StimulusDurationMs = (float)StimulusDurationMs,
                DotLifetimeMs = (float)DotLifetimeMs,
                FrameRate = SimulationFrameRate,
                Algorithm = MotionAlgorithm.CreateAlgorithm(),
                Boundary = BoundaryHandler.CreateBoundary(),
                CreateAperture = r => new CircularAperture(r)
            };

            // FromDegrees splits the base direction into three components, which become the
            // config's SignalDirection.
            RdkDirectionUtil.FromDegrees((float)BaseDirectionDeg,
                out var dx, out var dy, out var dz);
            cfg.SignalDirection = new UnityEngine.Vector3(dx, dy, dz);

            // The motion option receives the difficulty algorithm first and only then writes into
            // the config. Because ApplyToConfig runs last, any config field it sets overrides the
            // values assigned above.
            MotionAlgorithm.Initialize(algorithm);
            MotionAlgorithm.ApplyToConfig(cfg);

            // The bootstrapper keeps MotionAlgorithm.ApplyToConfig as a delegate, so later calls
            // reuse the option state set up here.
            return cfg;
        }
        // Nothing in this class calls the method. It is marked StageMigration(2), matching the
        // class's StageVersion(2). It returns nothing, so its changes are made to the JsonObject
        // it receives.
        [Serialization.Migration.StageMigration(2)]
        private static void MigrateV1ToV2_MotionAlgorithmValueSources(JsonObject stage)
        {
            RdkMotionAlgorithmMigrations.WrapMotionAlgorithmFieldsAsFixedValueSources(stage);
        }
    }
}
