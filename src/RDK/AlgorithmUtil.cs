using System;

namespace RDK
{
    /// <summary>
    /// Steps shared by the motion algorithms.
    /// </summary>
    public static class AlgorithmUtil
    {
        /// <summary>
        /// A starting age from 1 to the lifetime, so the dots do not all respawn on the same frame.
        /// </summary>
        public static int StaggeredAge(int lifetimeFrames, Random rng)
        {
            return rng.Next(1, Math.Max(1, lifetimeFrames) + 1);
        }

        /// <summary>
        /// Fills indices with 0 to count - 1 and shuffles so that the first subsetSize entries are
        /// a random choice of distinct indices.
        /// </summary>
        public static void RandomSubsetIndices(Span<int> indices, int count, int subsetSize, Random rng)
        {
            for (int i = 0; i < count; i++)
            {
                indices[i] = i;
            }

            // Only the first subsetSize places need a partial Fisher-Yates shuffle.
            int picks = Math.Min(subsetSize, count);
            for (int i = 0; i < picks; i++)
            {
                int j = rng.Next(i, count);
                (indices[i], indices[j]) = (indices[j], indices[i]);
            }
        }

        /// <summary>
        /// Moves the dot along its own direction and ages it. A dot past its lifetime respawns at a
        /// random point with age 1 and, if newDirectionOnRespawn, a new direction within halfRange
        /// radians of (dirX, dirY, dirZ). The boundary handler runs last.
        /// </summary>
        public static void TranslateAndAge(ref DotData dot, float velocityPxFrame, RdkContext ctx,
            bool newDirectionOnRespawn, float dirX, float dirY, float dirZ, float halfRange)
        {
            dot.X += velocityPxFrame * dot.DirX;
            dot.Y += velocityPxFrame * dot.DirY;
            dot.Z += velocityPxFrame * dot.DirZ;

            dot.Age++;
            if (dot.Age > ctx.Derived.LifetimeFrames)
            {
                ctx.Aperture.RandomPointInside(out dot.X, out dot.Y, out dot.Z, ctx.Rng);
                dot.Age = 1;
                if (newDirectionOnRespawn)
                {
                    RdkDirectionUtil.RandomInRange(ctx.Aperture, dirX, dirY, dirZ, halfRange,
                        ctx.Config.DirectionRangeDistribution, out dot.DirX, out dot.DirY, out dot.DirZ, ctx.Rng);
                }
            }

            ctx.Boundary.HandleBoundary(ref dot, ctx);
        }
    }
}
