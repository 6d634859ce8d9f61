/*
 * Groups the inputs of an optic job: a list of Surface objects plus two Vectord point grids, one
 * main and one for compensation.
 */
using System.Collections.Generic;

namespace MeldeRix
{
    public class OpticGeometry
    {
        private List<Surface> mainSurfaces;
        private List<Vectord> mainPointGrid;
        private List<Vectord> compensationPointGrid;

        public List<Surface> MainSurfaces
        {
            get { return mainSurfaces; }
            set { mainSurfaces = value; }
        }
        public List<Vectord> MainPointGrid
        {
            get { return mainPointGrid; }
            set { mainPointGrid = value; }
        }
        public List<Vectord> CompensationPointGrid
        {
            get { return compensationPointGrid; }
            set {compensationPointGrid = value;}
        }
        /// <summary>
        /// All three lists start empty; the setters replace the stored reference without copying
        /// it.
        /// </summary>
        public OpticGeometry()
        {
            mainSurfaces = new List<Surface>();
            mainPointGrid = new List<Vectord>();
            compensationPointGrid = new List<Vectord>();
        }
    }
}
