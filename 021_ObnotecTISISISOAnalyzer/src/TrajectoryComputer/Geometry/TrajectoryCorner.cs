/*
 * Holds one trajectory corner: three integer positions plus, for a first and a second leg, a feed,
 * a direction vector and a length, along with an angle and a factor. The copy constructor copies
 * all eleven fields one by one.
 */
namespace Obnotec.TISIS.ISOAnalyzer.TrajectoryComputer.Geometry
{
    internal class TrajectoryCorner
    {
        public int FirstPosition;
        public int SecondPosition;
        public int ThirdPosition;
        public double FirstFeed;
        public double SecondFeed;
        public Vector FirstDirection;
        public Vector SecondDirection;
        public double Angle;
        public double FirstLength;
        public double SecondLength;
        public double Factor;

        /// <summary>
        /// This constructor leaves every field at its default, so numbers start at zero until set.
        /// </summary>
        public TrajectoryCorner() { }

        /// <summary>
        /// The two Vector fields are assigned directly, with no explicit clone.
        /// </summary>
        public TrajectoryCorner(TrajectoryCorner _TrajectoryCorner)
        {
            FirstPosition = _TrajectoryCorner.FirstPosition;
            SecondPosition = _TrajectoryCorner.SecondPosition;
            ThirdPosition = _TrajectoryCorner.ThirdPosition;
            FirstDirection = _TrajectoryCorner.FirstDirection;
            SecondDirection = _TrajectoryCorner.SecondDirection;
            FirstFeed = _TrajectoryCorner.FirstFeed;
            SecondFeed = _TrajectoryCorner.SecondFeed;
            Angle = _TrajectoryCorner.Angle;
            FirstLength = _TrajectoryCorner.FirstLength;
            SecondLength = _TrajectoryCorner.SecondLength;
            Factor = _TrajectoryCorner.Factor;
        }
    }
}
