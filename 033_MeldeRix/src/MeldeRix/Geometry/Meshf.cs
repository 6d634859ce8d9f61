using System.Collections.Generic;

namespace MeldeRix
{
    /// <summary>
    /// Triangle mesh of single precision points: every three entries of TriangleIndices index
    /// one triangle in Points, counter-clockwise seen from the front side.
    /// </summary>
    public class Meshf
    {
        private readonly List<Vectorf> points = new List<Vectorf>();
        private readonly List<int> triangleIndices = new List<int>();

        public List<Vectorf> Points
        {
            get { return points; }
        }

        public List<int> TriangleIndices
        {
            get { return triangleIndices; }
        }
    }
}
