/*
 * Checks the RDK motion algorithms frame by frame over 100 dots with seed 7. Start builds the
 * config with signal straight up and a boundary handler that only counts its calls, then lets the
 * algorithm place the dots. Each test clones the dot array before UpdateFrame and compares every
 * dot's position, age and sequence group with its clone. The theories run one rule across several
 * algorithms, and the facts cover the interleaved and lifetime-limited variants.
 */
using System;
using System.Linq;
using RDK;
using UnityEngine;
using Xunit;

/// <summary>
/// Rules of the RDK motion algorithms: signal share and step, interleaving, streak cap, direction
/// range, lifetime respawn, and the derived pixel and frame values.
/// </summary>
public class RdkMotionAlgorithmTests
{
    /// <summary>
    /// Leaves each dot as it is and only counts calls, so positions reflect the motion alone and
    /// the Movshon test can match calls to the dots moved.
    /// </summary>
    private class CountingBoundary : IBoundaryHandler
    {
        public int Calls;
        public void HandleBoundary(ref DotData dot, RdkContext ctx) => Calls++;
    }

    /// <summary>
    /// The 3 sets the interleave groups, so dot i belongs to group i % 3. Any other name, including
    /// "GlobalMotion", falls to the global-motion algorithm.
    /// </summary>
    private static IMotionAlgorithm Create(string name) => name switch
    {
        "Brownian" => new BrownianMotionAlgorithm(),
        "WhiteNoise" => new WhiteNoiseAlgorithm(),
        "MovshonNewsome" => new MovshonNewsomeAlgorithm(3),
        "LimitedLifetime" => new LimitedLifetimeAlgorithm(3),
        _ => new GlobalMotionIntegrationAlgorithm()
    };

    /// <summary>
    /// 100 dots, signal straight up (given unnormalised); fresh ages so no dot respawns early.
    /// </summary>
    private static (RdkContext, DotData[]) Start(IMotionAlgorithm alg, float coherence, float lifetimeMs = 100000f,
        bool freshAges = true, Action<RdkConfig> configure = null)
    {
        // The signal direction (0, 2, 0) has length 2, yet the tests expect steps of exactly v
        // along +Y, so the direction is normalised.
        var config = new RdkConfig
        {
            CoherencePercent = coherence,
            DotLifetimeMs = lifetimeMs,
            DotCountOverride = 100,
            SignalDirection = new Vector3(0f, 2f, 0f),
            Algorithm = alg,
            Boundary = new CountingBoundary()
        };
        // Runs before the context is built, so overrides reach the derived values.
        configure?.Invoke(config);
        var ctx = new RdkContext(config, 7);
        var dots = new DotData[ctx.Derived.DotCount];
        alg.InitializeDots(dots, ctx);
        // Age 1 together with the default lifetime of 100000 ms keeps every dot from respawning
        // during a test. With freshAges false the ages from InitializeDots are kept.
        for (int i = 0; freshAges && i < dots.Length; i++) dots[i].Age = 1;
        return (ctx, dots);
    }

    /// <summary>
    /// Tolerance of 1e-3 px on each axis.
    /// </summary>
    private static bool MovedBy(DotData before, DotData after, float dx, float dy) =>
        Math.Abs(after.X - before.X - dx) < 1e-3f && Math.Abs(after.Y - before.Y - dy) < 1e-3f;

    /// <summary>
    /// The aperture is a circle centred on the origin, and the cast throws if it is not circular.
    /// </summary>
    private static bool Inside(DotData d, RdkContext ctx) =>
        Math.Sqrt(d.X * d.X + d.Y * d.Y) <= ((CircularAperture)ctx.Aperture).Radius + 1e-3;

    [Theory]
    [InlineData("Brownian")]
    [InlineData("WhiteNoise")]
    public void ExactSignalShareStepsAlongSignalDirection(string name)
    {
        IMotionAlgorithm alg = Create(name);
        var (ctx, dots) = Start(alg, 35f);
        float v = ctx.Derived.VelocityPxPerFrame;
        var everSignal = new bool[dots.Length];

        for (int frame = 0; frame < 10; frame++)
        {
            var before = (DotData[])dots.Clone();
            alg.UpdateFrame(dots, frame, ctx);
            // 35% of 100 dots gives exactly 35 signal dots (group 1) in each frame.
            Assert.Equal(35, dots.Count(d => d.SequenceGroup == 1));
            for (int i = 0; i < dots.Length; i++)
            {
                everSignal[i] |= dots[i].SequenceGroup == 1;
                if (dots[i].SequenceGroup == 1)
                    Assert.True(MovedBy(before[i], dots[i], 0f, v));
                else if (name == "Brownian")
                    Assert.True(MovedBy(before[i], dots[i], v * dots[i].DirX, v * dots[i].DirY));
                else
                    Assert.True(Inside(dots[i], ctx));
            }
        }
        // The signal set is drawn again each frame, so far more than 35 dots take a turn.
        Assert.True(everSignal.Count(b => b) > 80);
    }

    [Fact]
    public void MovshonNewsomeUpdatesOneInterleaveGroupPerFrame()
    {
        var alg = new MovshonNewsomeAlgorithm(3);
        var (ctx, dots) = Start(alg, 100f);
        var boundary = (CountingBoundary)ctx.Boundary;
        // Each dot moves once every three frames, so its step is three frames' worth of velocity.
        float step = ctx.Derived.VelocityPxPerFrame * 3;

        for (int frame = 0; frame < 6; frame++)
        {
            var before = (DotData[])dots.Clone();
            boundary.Calls = 0;
            alg.UpdateFrame(dots, frame, ctx);
            for (int i = 0; i < dots.Length; i++)
            {
                Assert.Equal(i % 3, dots[i].SequenceGroup);
                if (i % 3 == frame % 3)
                {
                    Assert.True(MovedBy(before[i], dots[i], 0f, step));
                    Assert.Equal(before[i].Age + 1, dots[i].Age);
                }
                else Assert.Equal(before[i], dots[i]);
            }
            // One boundary call per moved dot. On frame 0 group 0 holds dots 0, 3, …, 99, which
            // gives 34 calls; groups 1 and 2 give 33 each.
            Assert.Equal(dots.Count(d => d.SequenceGroup == frame % 3), boundary.Calls);
        }
    }

    [Theory]
    [InlineData(45f, false)]
    [InlineData(90f, true)]
    public void LimitedLifetimeNeverRepeatsSignalBelowHalfCoherence(float coherence, bool repeatsExpected)
    {
        var alg = new LimitedLifetimeAlgorithm(3);
        var (ctx, dots) = Start(alg, coherence);
        float step = ctx.Derived.VelocityPxPerFrame * 3;
        var lastWasSignal = new bool[dots.Length];
        bool sawRepeat = false;
        int signals = 0;

        for (int frame = 0; frame < 60; frame++)
        {
            var before = (DotData[])dots.Clone();
            alg.UpdateFrame(dots, frame, ctx);
            for (int i = 0; i < dots.Length; i++)
            {
                // Only dots whose group moved this frame are judged.
                if (dots[i].SequenceGroup != frame % 3) continue;
                bool signal = MovedBy(before[i], dots[i], 0f, step);
                signals += signal ? 1 : 0;
                // A repeat is a dot moving as signal on two consecutive updates of its own.
                sawRepeat |= signal && lastWasSignal[i];
                lastWasSignal[i] = signal;
            }
        }

        // Over 60 frames each dot is updated 20 times, 2000 updates in all. More than 100 signals
        // keeps the no-repeat case from passing trivially.
        Assert.True(signals > 100);
        Assert.Equal(repeatsExpected, sawRepeat);
    }

    [Theory]
    [InlineData(DirectionRangeDistribution.Uniform)]
    [InlineData(DirectionRangeDistribution.Gaussian)]
    public void GlobalMotionDirectionsStayWithinHalfTheRange(DirectionRangeDistribution distribution)
    {
        var alg = new GlobalMotionIntegrationAlgorithm();
        // A 3-frame lifetime makes many respawns, each drawing a new direction.
        var (ctx, dots) = Start(alg, 0f, 50f, false,
            c => { c.DirectionRangeDeg = 40f; c.DirectionRangeDistribution = distribution; });
        float v = ctx.Derived.VelocityPxPerFrame;
        float widest = 0f;

        for (int frame = 0; frame < 30; frame++)
        {
            var before = (DotData[])dots.Clone();
            alg.UpdateFrame(dots, frame, ctx);
            for (int i = 0; i < dots.Length; i++)
            {
                // Atan2(DirX, DirY) measures the angle from the +Y signal axis.
                float offDeg = Math.Abs(Mathf.Atan2(dots[i].DirX, dots[i].DirY)) * Mathf.Rad2Deg;
                Assert.True(offDeg <= 20.001f, $"{offDeg} deg off the signal");
                widest = Math.Max(widest, offDeg);
                // Dots at age 1 were just respawned at a new place, so only the others must have
                // stepped along their direction.
                if (dots[i].Age != 1)
                    Assert.True(MovedBy(before[i], dots[i], v * dots[i].DirX, v * dots[i].DirY));
            }
        }
        // A widest angle above 15° shows that directions spread across the range instead of
        // staying near zero.
        Assert.True(widest > 15f);
    }

    [Theory]
    [InlineData("Brownian")]
    [InlineData("WhiteNoise")]
    [InlineData("MovshonNewsome")]
    [InlineData("LimitedLifetime")]
    [InlineData("GlobalMotion")]
    public void DotsPastTheirLifetimeRespawnAtAgeOne(string name)
    {
        IMotionAlgorithm alg = Create(name);
        var (ctx, dots) = Start(alg, 50f, 50f, false);
        int lifetime = ctx.Derived.LifetimeFrames;
        // The test relies on 50 ms making a lifetime of exactly 3 frames.
        Assert.Equal(3, lifetime);
        Assert.All(dots, d => Assert.InRange(d.Age, 1, lifetime));
        int respawns = 0;

        for (int frame = 0; frame < 12; frame++)
        {
            var before = (DotData[])dots.Clone();
            alg.UpdateFrame(dots, frame, ctx);
            for (int i = 0; i < dots.Length; i++)
            {
                // An unchanged age marks a dot whose group did not move this frame.
                if (dots[i].Age == before[i].Age) continue;
                if (before[i].Age == lifetime)
                {
                    Assert.Equal(1, dots[i].Age);
                    Assert.True(Inside(dots[i], ctx));
                    respawns++;
                }
                else Assert.Equal(before[i].Age + 1, dots[i].Age);
            }
        }
        // More than 50 respawns in 12 frames keeps the check from passing with few cases.
        Assert.True(respawns > 50);
    }
}
