/*
 * Each frame picks a fresh random subset of dots, sized by the coherence percentage, to step along
 * the signal direction. Every other dot jumps to a random point in the aperture, so noise dots
 * have no frame-to-frame path. Ages rise each frame, and dots past their lifetime respawn before
 * the boundary handler runs.
 */
using System;

namespace RDK
{
    public class WhiteNoiseAlgorithm : IMotionAlgorithm
    {
        public void InitializeDots(DotData[] dots, RdkContext ctx)
        {
            for (int i = 0; i < dots.Length; i++)
            {
                ctx.Aperture.RandomPointInside(out dots[i].X, out dots[i].Y, out dots[i].Z, ctx.Rng);
                RdkDirectionUtil.Random(ctx.Aperture, out dots[i].DirX, out dots[i].DirY, out dots[i].DirZ, ctx.Rng);
                dots[i].Age = AlgorithmUtil.StaggeredAge(ctx.Derived.LifetimeFrames, ctx.Rng);
            }
        }

        public void UpdateFrame(DotData[] dots, int frameIndex, RdkContext ctx)
        {
            int numDots = dots.Length;
            // Example: 150 dots at 10% coherence gives 15 signal dots, while 25 dots at 10% gives
            // 2.5, which RoundToInt rounds to 2.
            int numSignal = UnityEngine.Mathf.RoundToInt(numDots * ctx.Config.CoherencePercent / 100f);
            float velocityPxFrame = ctx.Derived.VelocityPxPerFrame;
            UnityEngine.Vector3 signalDirection = ctx.Config.SignalDirection.normalized;

            // Counts up to 512 use stack memory; larger ones allocate an array.
            Span<int> indices = numDots <= 512
                ? stackalloc int[numDots]
                : new int[numDots];
            AlgorithmUtil.RandomSubsetIndices(indices, numDots, numSignal, ctx.Rng);

            for (int i = 0; i < numDots; i++)
            {
                // SequenceGroup is cleared for all dots and then set to 1 for the chosen ones,
                // marking the signal dots for this frame only.
                dots[i].SequenceGroup = 0;
            }

            for (int i = 0; i < numSignal; i++)
            {
                dots[indices[i]].SequenceGroup = 1;
            }

            for (int i = 0; i < numDots; i++)
            {
                if (dots[i].SequenceGroup == 1)
                {
                    dots[i].X += velocityPxFrame * signalDirection.x;
                    dots[i].Y += velocityPxFrame * signalDirection.y;
                    dots[i].Z += velocityPxFrame * signalDirection.z;
                }
                else
                {
                    ctx.Aperture.RandomPointInside(out dots[i].X, out dots[i].Y, out dots[i].Z, ctx.Rng);
                }

                dots[i].Age++;
                if (dots[i].Age > ctx.Derived.LifetimeFrames)
                {
                    ctx.Aperture.RandomPointInside(out dots[i].X, out dots[i].Y, out dots[i].Z, ctx.Rng);
                    dots[i].Age = 1;
                }

                ctx.Boundary.HandleBoundary(ref dots[i], ctx);
            }
        }
    }
}
