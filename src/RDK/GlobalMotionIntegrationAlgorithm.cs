/*
 * Gives each dot a starting position, staggered age, and a direction drawn within a range around
 * the signal direction. Per-frame motion and ageing are delegated to AlgorithmUtil.TranslateAndAge
 * with the same range.
 */
namespace RDK
{
    public class GlobalMotionIntegrationAlgorithm : IMotionAlgorithm
    {
        public void InitializeDots(DotData[] dots, RdkContext ctx)
        {
            UnityEngine.Vector3 signalDirection = ctx.Config.SignalDirection.normalized;
            // Half the configured range in radians: 40 degrees gives 20 degrees, about 0.349 rad,
            // on each side of the signal direction.
            float halfRange = ctx.Config.DirectionRangeDeg * 0.5f * UnityEngine.Mathf.Deg2Rad;

            for (int i = 0; i < dots.Length; i++)
            {
                ctx.Aperture.RandomPointInside(out dots[i].X, out dots[i].Y, out dots[i].Z, ctx.Rng);
                RdkDirectionUtil.RandomInRange(ctx.Aperture, signalDirection.x, signalDirection.y, signalDirection.z,
                    halfRange, ctx.Config.DirectionRangeDistribution,
                    out dots[i].DirX, out dots[i].DirY, out dots[i].DirZ, ctx.Rng);
                dots[i].Age = AlgorithmUtil.StaggeredAge(ctx.Derived.LifetimeFrames, ctx.Rng);
            }
        }

        public void UpdateFrame(DotData[] dots, int frameIndex, RdkContext ctx)
        {
            // Direction, range and speed are read again from the config on every frame.
            UnityEngine.Vector3 signalDirection = ctx.Config.SignalDirection.normalized;
            float halfRange = ctx.Config.DirectionRangeDeg * 0.5f * UnityEngine.Mathf.Deg2Rad;
            float velocityPxFrame = ctx.Derived.VelocityPxPerFrame;

            for (int i = 0; i < dots.Length; i++)
            {
                AlgorithmUtil.TranslateAndAge(ref dots[i], velocityPxFrame, ctx, true,
                    signalDirection.x, signalDirection.y, signalDirection.z, halfRange);
            }
        }
    }
}
