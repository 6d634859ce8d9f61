/*
 * Groups the five Meshd surface lists of a sawing job (model, trimming, slotting, stock and check)
 * behind get/set properties.
 */
using System.Collections.Generic;

namespace MeldeRix
{
    public class SawingGeometry
    {
        #region Private Members
        private List<Meshd> modelSurfaces;
        private List<Meshd> trimmingSurfaces;
        private List<Meshd> slottingSurfaces;
        private List<Meshd> stockSurfaces;
        private List<Meshd> checkSurfaces;
        #endregion Private Members

        #region Public Properties
        /// <summary>
        /// Setters store the given list reference, not a copy, so later changes by the caller show
        /// through the getter. Assigning null makes the getter return null.
        /// </summary>
        public List<Meshd> ModelSurfaces
        {
            get { return modelSurfaces; }
            set { modelSurfaces = value; }
        }
        public List<Meshd> TrimmingSurfaces
        {
            get { return trimmingSurfaces; }
            set { trimmingSurfaces = value; }
        }
        public List<Meshd> SlottingSurfaces
        {
            get { return slottingSurfaces; }
            set { slottingSurfaces = value; }
        }
        public List<Meshd> CheckSurfaces
        {
            get { return checkSurfaces; }
            set { checkSurfaces = value; }
        }
        public List<Meshd> StockSurfaces
        {
            get { return stockSurfaces; }
            set { stockSurfaces = value; }
        }
        #endregion Public Properties

        #region Public Methods
        /// <summary>
        /// Starts every list empty, so the getters return usable lists on a fresh object.
        /// </summary>
        public SawingGeometry()
        {
            modelSurfaces = new List<Meshd>();
            trimmingSurfaces = new List<Meshd>();
            slottingSurfaces = new List<Meshd>();
            stockSurfaces = new List<Meshd>();
            checkSurfaces = new List<Meshd>();
        }
        #endregion Public Methods
    }
}
