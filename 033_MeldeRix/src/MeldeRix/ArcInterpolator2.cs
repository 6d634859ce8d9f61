using System;

namespace MeldeRix
{
    /// <summary>
    /// Moves a frame along a circular arc from a start frame to an end frame. The position turns
    /// about the axis through the centre along the normal, in the positive sense about the normal
    /// (right-hand rule), from the start position round to the end position; coincident start
    /// and end directions make a full turn. The distance from the axis and the height along it
    /// change linearly with the parameter, and the rotation is interpolated spherically between
    /// the rotations of the two frames.
    /// </summary>
    public class ArcInterpolator2
    {
        private readonly Frame from;

        private readonly Frame to;

        private readonly Vectorf center;

        private readonly Vectorf normal;

        /// <summary>Unit direction from the axis to the start position.</summary>
        private readonly Vectorf startDirection;

        private readonly float startRadius;

        private readonly float endRadius;

        private readonly float startHeight;

        private readonly float endHeight;

        /// <summary>Turn from start to end about the normal, in radians, in (0, 2 pi].</summary>
        private readonly float sweep;

        public ArcInterpolator2(Frame from, Frame to, Vectorf center, Vectorf normal)
        {
            this.from = from;
            this.to = to;
            this.center = new Vectorf(center);
            this.normal = normal.Normalized();
            Vectorf startOffset = from.Position - center;
            Vectorf endOffset = to.Position - center;
            startHeight = startOffset * this.normal;
            endHeight = endOffset * this.normal;
            Vectorf startRadial = startOffset - this.normal * startHeight;
            Vectorf endRadial = endOffset - this.normal * endHeight;
            startRadius = startRadial.Length;
            endRadius = endRadial.Length;
            startDirection = startRadial / startRadius;
            sweep = (float)Math.Atan2((startRadial % endRadial) * this.normal, startRadial * endRadial);
            if (sweep <= 0f)
                sweep += (float)(2.0 * Math.PI);
        }

        /// <summary>Frame at the given parameter: 0 is the start frame's place, 1 the end frame's.</summary>
        public Frame GetFrame(float parameter)
        {
            float angle = sweep * parameter;
            float radius = startRadius + (endRadius - startRadius) * parameter;
            float height = startHeight + (endHeight - startHeight) * parameter;
            // The start direction is perpendicular to the normal, so turning it by the angle is
            // u cos + (n x u) sin.
            Vectorf direction = startDirection * (float)Math.Cos(angle) + (normal % startDirection) * (float)Math.Sin(angle);
            Vectorf position = center + direction * radius + normal * height;
            return new Frame(position, Quaternion.Slerp(from.Rotation, to.Rotation, parameter));
        }
    }
}
