/*
 * Updates dots in interleaved groups: dot i is in group i % interleave, and only the group equal
 * to frameIndex % interleave moves each frame. An updated dot is signal with probability
 * coherence/100 and steps along the signal direction; otherwise it jumps to a random point in the
 * aperture. Below 50% coherence, a per-dot streak counter stops a dot from being signal twice in a
 * row. InitializeDots must run before UpdateFrame, because it sizes the streak array to the dot
 * count.
 */
using System;

namespace RDK
{
    public class LimitedLifetimeAlgorithm : IMotionAlgorithm
    {
        private readonly int _interleave;
        /// <summary>
        /// One counter per dot of consecutive signal steps, reset whenever the dot is relocated.
        /// </summary>
        private int[] _signalStreak;

        public LimitedLifetimeAlgorithm(int interleave = 3)
        {
            _interleave = interleave;
        }

        public void InitializeDots(DotData[] dots, RdkContext ctx)
        {
            _signalStreak = new int[dots.Length];
            for (int i = 0; i < dots.Length; i++)
            {
                ctx.Aperture.RandomPointInside(out dots[i].X, out dots[i].Y, out dots[i].Z, ctx.Rng);
                RdkDirectionUtil.Random(ctx.Aperture, out dots[i].DirX, out dots[i].DirY, out dots[i].DirZ, ctx.Rng);
                dots[i].Age = AlgorithmUtil.StaggeredAge(ctx.Derived.LifetimeFrames, ctx.Rng);
                dots[i].SequenceGroup = i % _interleave;
                _signalStreak[i] = 0;
            }
        }

        public void UpdateFrame(DotData[] dots, int frameIndex, RdkContext ctx)
        {
            int activeGroup = frameIndex % _interleave;
            // Scaled by the interleave so each visit covers the frames the group skipped; for
            // example, 2 px per frame with interleave 3 moves 6 px.
            float velocityPxFrame = ctx.Derived.VelocityPxPerFrame * _interleave;
            UnityEngine.Vector3 signalDirection = ctx.Config.SignalDirection.normalized;
            bool limitStreak = ctx.Config.CoherencePercent < 50f;

            for (int i = 0; i < dots.Length; i++)
            {
                if (dots[i].SequenceGroup != activeGroup)
                {
                    continue;
                }

                bool isSignal = ctx.Rng.NextDouble() < (ctx.Config.CoherencePercent / 100.0);

                if (limitStreak && _signalStreak[i] >= 1)
                {
                    isSignal = false;
                }

                if (isSignal)
                {
                    dots[i].X += velocityPxFrame * signalDirection.x;
                    dots[i].Y += velocityPxFrame * signalDirection.y;
                    dots[i].Z += velocityPxFrame * signalDirection.z;
                    _signalStreak[i]++;
                }
                else
                {
                    ctx.Aperture.RandomPointInside(out dots[i].X, out dots[i].Y, out dots[i].Z, ctx.Rng);
                    _signalStreak[i] = 0;
                }

                // Age rises once per visit, that is once every interleave frames, yet it is
                // compared with LifetimeFrames.
                dots[i].Age++;
                if (dots[i].Age > ctx.Derived.LifetimeFrames)
                {
                    ctx.Aperture.RandomPointInside(out dots[i].X, out dots[i].Y, out dots[i].Z, ctx.Rng);
                    dots[i].Age = 1;
                    _signalStreak[i] = 0;
                }

                ctx.Boundary.HandleBoundary(ref dots[i], ctx);
            }
        }
    }
}
