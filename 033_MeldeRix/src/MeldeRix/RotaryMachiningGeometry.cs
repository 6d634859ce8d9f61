/*
 * Groups three Meshd surface lists (wall, hub and shroud) for rotary machining. The constructor
 * starts each list empty, and the setters store the given list reference without copying it.
 */
using System.Collections.Generic;

namespace MeldeRix
{
    public class RotaryMachiningGeometry
    {
        private List<Meshd> wallSurfaces;
        private List<Meshd> hubSurfaces;
        private List<Meshd> shroudSurfaces;

        public List<Meshd> WallSurfaces
        {
            get { return wallSurfaces; }
            set { wallSurfaces = value; }
        }
        public List<Meshd> HubSurfaces
        {
            get { return hubSurfaces; }
            set { hubSurfaces = value; }
        }
        public List<Meshd> ShroudSurfaces
        {
            get { return shroudSurfaces; }
            set { shroudSurfaces = value; }
        }

        public RotaryMachiningGeometry()
        {
            wallSurfaces = new List<Meshd>();
            hubSurfaces = new List<Meshd>();
            shroudSurfaces = new List<Meshd>();
        }
    }
}
