/*
 * A synchronization point that, besides the state it shares with every SynchronizationBase,
 * carries an axes name, a call flag and two synchronized channel numbers. The constructor fills
 * the base graph state, and Clone copies the base state through CloneOn and then the four
 * properties of its own.
 */
using System;
using System.Collections.Generic;
using TISIS.ISOAnalyzer.Data;

namespace ISOTextEditor.Synchronizer.MultiChannel
{
    /// <summary>
    /// Switch _Synchronization class
    /// </summary>
    public partial class SwitchSynchronization : SynchronizationBase
    {
        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public SwitchSynchronization()
            : base()
        {
            // New points start with empty link and channel lists, and GraphNodeNumber at -1 marks
            // them as unvisited; SynchronizationLoopFinder only starts a traversal from nodes
            // still at -1.
            LinkedSynchronizations = new List<SynchronizationBase>();
            SynchronizedChannels = new List<int>();
            // Both synchronized channel numbers stay at -1 until a caller assigns them.
            FirstSynchronizedChannel = -1;
            SecondSynchronizedChannel = -1;
            GraphNodeNumber = -1;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Name of axes
        /// </summary>
        public string AxesName
        {
            get;
            set;
        }
        /// <summary>
        /// Call Axes
        /// </summary>
        public bool CallAxes
        {
            get;
            set;
        }
        /// <summary>
        /// First Syc channel
        /// </summary>
        public int FirstSynchronizedChannel
        {
            get;
            set;
        }
        /// <summary>
        /// Second Syc channel
        /// </summary>
        public int SecondSynchronizedChannel
        {
            get;
            set;
        }
        #endregion

        #region ICloneable

        /// <summary>
        /// Clone
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {
            SwitchSynchronization switchSynchronization = new SwitchSynchronization();
            // CloneOn assigns the list properties by reference, so the clone shares
            // LinkedSynchronizations and SynchronizedChannels with this instance. GraphNodeNumber
            // is not copied, so the clone keeps the -1 set by its constructor.
            CloneOn(switchSynchronization);

            switchSynchronization.AxesName = AxesName;
            switchSynchronization.CallAxes = CallAxes;
            switchSynchronization.FirstSynchronizedChannel = FirstSynchronizedChannel;
            switchSynchronization.SecondSynchronizedChannel = SecondSynchronizedChannel;
            return switchSynchronization;
        }

        #endregion
    }
}
