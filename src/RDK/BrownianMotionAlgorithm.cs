/*
 * Moves dots frame by frame. Each frame, a fresh random subset sized by the coherence percentage
 * steps along the signal direction, while every other dot takes a new random direction and steps
 * along it. Every dot ages one frame per update and respawns at a random point once past its
 * lifetime. The boundary handler then sees each dot.
 */
using System;

namespace RDK
{
    public class BrownianMotionAlgorithm : IMotionAlgorithm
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
            // Example: 200 dots at 30% coherence gives RoundToInt(60) = 60 signal dots this frame.
            int numSignal = UnityEngine.Mathf.RoundToInt(numDots * ctx.Config.CoherencePercent / 100f);
            float velocityPxFrame = ctx.Derived.VelocityPxPerFrame;
            UnityEngine.Vector3 signalDirection = ctx.Config.SignalDirection.normalized;

            // Counts up to 512 keep the indices on the stack; larger counts use a heap array.
            Span<int> indices = numDots <= 512
                ? stackalloc int[numDots]
                : new int[numDots];
            AlgorithmUtil.RandomSubsetIndices(indices, numDots, numSignal, ctx.Rng);

            for (int i = 0; i < numDots; i++)
            {
                // SequenceGroup is reused as a per-frame signal flag, so it is cleared for every
                // dot before the new subset is marked.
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
                    RdkDirectionUtil.Random(ctx.Aperture, out dots[i].DirX, out dots[i].DirY, out dots[i].DirZ, ctx.Rng);
                    dots[i].X += velocityPxFrame * dots[i].DirX;
                    dots[i].Y += velocityPxFrame * dots[i].DirY;
                    dots[i].Z += velocityPxFrame * dots[i].DirZ;
                }

                dots[i].Age++;
                // A dot older than LifetimeFrames moves to a new random point and restarts at age
                // 1; its direction is not changed here.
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
