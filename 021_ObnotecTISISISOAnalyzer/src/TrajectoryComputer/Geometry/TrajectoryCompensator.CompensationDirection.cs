/*
 * Maps a compensation quadrant number to a three-component direction vector. The vector's
 * components, and the base that quadrants are counted from, are read from embedded data at fixed
 * offsets rather than written in the code. The single static method keeps no state of its own.
 */
namespace Obnotec.TISIS.ISOAnalyzer.TrajectoryComputer.Geometry
{
    using Singletons;

    /// <summary>
    /// Generic and computerized tool-path compensation algorithm for planar contouring
    /// </summary>
    public partial class TrajectoryCompensator
    {
        /// <summary>
        /// Gets the tool compensation direction for the specified quadrant.
        /// </summary>
        /// <param name="_Quadrant">
        /// The specified tool compensation quadrant.
        /// </param>
        /// <returns>
        /// The vector in the requested direction.
        /// </returns>
        public static Vector CompensationDirection(int _Quadrant)
        {
            // Fallback vector, returned unchanged when the quadrant falls outside the eight
            // handled cases, for example below the base or more than seven above it.
            Vector _CompensationDirection = new Vector(a: EmbeddedDataReader.ReadDouble(11804), b: EmbeddedDataReader.ReadDouble(11812), c: EmbeddedDataReader.ReadDouble(11820));

            // The quadrant is made relative to a base read from embedded data, so cases 0 to 7
            // cover the base through base plus 7; a quadrant equal to base plus 3 selects case 3.
            switch (_Quadrant - EmbeddedDataReader.ReadInt32(11828))
            {
                // Each case reads its three components from offsets eight apart, and each case's
                // block starts right after the previous one.
                case 0:
                    _CompensationDirection = new Vector(a: EmbeddedDataReader.ReadDouble(11832), b: EmbeddedDataReader.ReadDouble(11840), c: EmbeddedDataReader.ReadDouble(11848));
                    break;

                case 1:
                    _CompensationDirection = new Vector(a: EmbeddedDataReader.ReadDouble(11856), b: EmbeddedDataReader.ReadDouble(11864), c: EmbeddedDataReader.ReadDouble(11872));
                    break;

                case 2:
                    _CompensationDirection = new Vector(a: EmbeddedDataReader.ReadDouble(11880), b: EmbeddedDataReader.ReadDouble(11888), c: EmbeddedDataReader.ReadDouble(11896));
                    break;

                case 3:
                    _CompensationDirection = new Vector(a: EmbeddedDataReader.ReadDouble(11904), b: EmbeddedDataReader.ReadDouble(11912), c: EmbeddedDataReader.ReadDouble(11920));
                    break;

                case 4:
                    _CompensationDirection = new Vector(a: EmbeddedDataReader.ReadDouble(11928), b: EmbeddedDataReader.ReadDouble(11936), c: EmbeddedDataReader.ReadDouble(11944));
                    break;

                case 5:
                    _CompensationDirection = new Vector(a: EmbeddedDataReader.ReadDouble(11952), b: EmbeddedDataReader.ReadDouble(11960), c: EmbeddedDataReader.ReadDouble(11968));
                    break;

                case 6:
                    _CompensationDirection = new Vector(a: EmbeddedDataReader.ReadDouble(11976), b: EmbeddedDataReader.ReadDouble(11984), c: EmbeddedDataReader.ReadDouble(11992));
                    break;

                case 7:
                    _CompensationDirection = new Vector(a: EmbeddedDataReader.ReadDouble(12000), b: EmbeddedDataReader.ReadDouble(12008), c: EmbeddedDataReader.ReadDouble(12016));
                    break;
            }

            // Every path builds a new Vector, so each call returns a fresh instance.
            return _CompensationDirection;
        }
    }
}
