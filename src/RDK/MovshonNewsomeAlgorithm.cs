/*
 * Moves dots in interleaved groups: dot i is in group i % interleave, and on each frame only the
 * group equal to frameIndex % interleave is updated. Each updated dot independently becomes signal
 * with probability coherence/100 and steps along the signal direction. Otherwise it is placed at a
 * random point in the aperture. Age rises once per visit, and a dot past its lifetime respawns.
 */
namespace RDK
{
    public class MovshonNewsomeAlgorithm : IMotionAlgorithm
    {
        private readonly int _interleave;

        public MovshonNewsomeAlgorithm(int interleave = 3)
        {
            _interleave = interleave;
        }

        public void InitializeDots(DotData[] dots, RdkContext ctx)
        {
            for (int i = 0; i < dots.Length; i++)
            {
                ctx.Aperture.RandomPointInside(out dots[i].X, out dots[i].Y, out dots[i].Z, ctx.Rng);
                RdkDirectionUtil.Random(ctx.Aperture, out dots[i].DirX, out dots[i].DirY, out dots[i].DirZ, ctx.Rng);
                dots[i].Age = AlgorithmUtil.StaggeredAge(ctx.Derived.LifetimeFrames, ctx.Rng);
                dots[i].SequenceGroup = i % _interleave;
            }
        }

        public void UpdateFrame(DotData[] dots, int frameIndex, RdkContext ctx)
        {
            int activeGroup = frameIndex % _interleave;
            // With interleave 3 a dot moves only every third frame, so its step covers three
            // frames; 2 px per frame becomes 6 px.
            float velocityPxFrame = ctx.Derived.VelocityPxPerFrame * _interleave;
            UnityEngine.Vector3 signalDirection = ctx.Config.SignalDirection.normalized;

            for (int i = 0; i < dots.Length; i++)
            {
                if (dots[i].SequenceGroup != activeGroup)
                {
                    continue;
                }

                // Example: at 25% coherence, a draw below 0.25 makes this dot signal for this
                // visit.
                if (ctx.Rng.NextDouble() < (ctx.Config.CoherencePercent / 100.0))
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
