/*
 * Collects the geometry of an impeller job in one object: six lists of Meshd surfaces and three
 * lists of Curve edge lines, each behind a get/set property.
 */
using System.Collections.Generic;

namespace MeldeRix
{
    public class ImpellerGeometry
    {
        /// <summary>
        /// The constructor creates every list empty, so each getter returns a usable list until a
        /// setter stores null.
        /// </summary>
        private List<Meshd> hubSurfaces;
        private List<Meshd> bladeSurfaces;
        private List<Meshd> shroudSurfaces;
        private List<Meshd> checkSurfaces;
        private List<Meshd> check2Surfaces;
        private List<Meshd> filletSurfaces;

        /// <summary>
        /// The edge lines are Curve objects that need disposing, and this class never disposes
        /// them, so that stays with whoever fills the lists.
        /// </summary>
        private List<Curve> leadingEdgeLines;
        private List<Curve> splitterEdgeLines;
        private List<Curve> trailingEdgeLines;

        /// <summary>
        /// Setters store the given list reference, not a copy, so later changes to the caller's
        /// list show through the getter.
        /// </summary>
        public List<Meshd> HubSurfaces
        {
            get { return hubSurfaces; }
            set { hubSurfaces = value; }
        }
        public List<Meshd> BladeSurfaces
        {
            get { return bladeSurfaces; }
            set { bladeSurfaces = value; }
        }
        public List<Meshd> ShroudSurfaces
        {
            get { return shroudSurfaces; }
            set { shroudSurfaces = value; }
        }
        public List<Meshd> CheckSurfaces
        {
            get { return checkSurfaces; }
            set { checkSurfaces = value; }
        }
        public List<Meshd> Check2Surfaces
        {
            get { return check2Surfaces; }
            set { check2Surfaces = value; }
        }
        public List<Meshd> FilletSurfaces
        {
            get { return filletSurfaces; }
            set { filletSurfaces = value; }
        }
        

        public List<Curve> LeadingEdgeLines
        {
            get { return leadingEdgeLines; }
            set { leadingEdgeLines = value; }
        }
        public List<Curve> SplitterEdgeLines
        {
            get { return splitterEdgeLines; }
            set { splitterEdgeLines = value; }
        }
        public List<Curve> TrailingEdgeLines
        {
            get { return trailingEdgeLines; }
            set { trailingEdgeLines = value; }
        }

        /// <summary>
        /// Creates all nine lists as separate empty instances, so filling one never affects
        /// another.
        /// </summary>
        public ImpellerGeometry()
        {
            hubSurfaces = new List<Meshd>();
            bladeSurfaces = new List<Meshd>();
            shroudSurfaces = new List<Meshd>();
            checkSurfaces = new List<Meshd>();
            check2Surfaces = new List<Meshd>();
            filletSurfaces = new List<Meshd>();
            leadingEdgeLines = new List<Curve>();
            splitterEdgeLines = new List<Curve>();
            trailingEdgeLines = new List<Curve>();
        }
    }
}
