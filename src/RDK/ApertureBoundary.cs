using System;

namespace RDK
{
    /// <summary>
    /// Brings a dot that left a circular aperture back inside: at a random point (ReRandomize),
    /// shifted by the box's width on the axes it crossed (BoxWrap, leaving dots in the box corners
    /// outside the disc as they are), or onto the rim opposite where it left (AngularOffsetWrap).
    /// An aperture that is not circular always re-randomizes.
    /// </summary>
    public class ApertureBoundary : IBoundaryHandler
    {
        public enum Mode
        {
            ReRandomize,
            BoxWrap,
            AngularOffsetWrap
        }

        private readonly Mode mode;

        public ApertureBoundary(Mode mode)
        {
            this.mode = mode;
        }

        public void HandleBoundary(ref DotData dot, RdkContext ctx)
        {
            float radius = (ctx.Aperture as CircularAperture)?.Radius ?? -1f;
            if (radius >= 0 && mode == Mode.BoxWrap)
            {
                dot.X = Wrap(dot.X, radius);
                dot.Y = Wrap(dot.Y, radius);
                return;
            }

            float distance = (float)Math.Sqrt(dot.X * dot.X + dot.Y * dot.Y);
            if (radius >= 0 && distance <= radius)
            {
                return;
            }
            if (radius > 0 && distance > 0 && mode == Mode.AngularOffsetWrap)
            {
                dot.X = -dot.X / distance * radius;
                dot.Y = -dot.Y / distance * radius;
                return;
            }
            ctx.Aperture.RandomPointInside(out dot.X, out dot.Y, out dot.Z, ctx.Rng);
        }

        private static float Wrap(float value, float radius)
        {
            if (value > radius)
            {
                return value - 2 * radius;
            }
            return value < -radius ? value + 2 * radius : value;
        }
    }
}
