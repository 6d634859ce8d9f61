/*
 * A plain synchronization point with no fields of its own. The constructor prepares empty link and
 * channel lists and marks the node unvisited (-1) for the loop finder, and Clone copies only the
 * base state.
 */
using System;
using System.Collections.Generic;
using TISIS.ISOAnalyzer.Data;

namespace ISOTextEditor.Synchronizer.MultiChannel
{
    /// <summary>
    /// Synchronization
    /// </summary>
    public class Synchronization : SynchronizationBase
    {
        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public Synchronization()
        {
            LinkedSynchronizations = new List<SynchronizationBase>();
            SynchronizedChannels = new List<int>();
            GraphNodeNumber = -1;
        }

        #endregion

        #region ICloneable

        /// <summary>
        /// Clone
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {
            Synchronization synchronization = new Synchronization();
            // The clone shares its list objects with this instance, and its GraphNodeNumber stays
            // -1.
            CloneOn(synchronization);

            return synchronization;
        }

        #endregion
    }
}
