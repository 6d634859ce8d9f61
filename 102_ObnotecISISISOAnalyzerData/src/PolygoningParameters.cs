///-------------------------------------------------------------------------------------------------
/// file:	Data/PolygoningParameters.cs
///
/// summary:	Implements the polygoning parameters class
///-------------------------------------------------------------------------------------------------
using System;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;

namespace Obnotec.ISIS.ISOAnalyzer.Data
{
    /// <summary>
    /// Polygoning Parameters: Spindle-Tool ratio
    /// </summary>
    public partial class PolygoningParameters
    {
        #region Fields

        /// <summary>
        /// The spindle tool deniminator ratio
        /// </summary>
        private Int32 spindleToolDeniminatorRatio;

        /// <summary>
        /// The spindle tool numerator ratio
        /// </summary>
        private Int32 spindleToolNumeratorRatio;

        /// <summary>
        /// The dephasing
        /// </summary>
        private Double dephasing;

        /// <summary>
        /// The master spindle
        /// </summary>
        private MachineStructure.Spindle masterSpindle;

        /// <summary>
        /// The slave spindle
        /// </summary>
        private MachineStructure.Spindle slaveSpindle;

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets Spindle-Tool ratio denominator
        /// </summary>
        ///
        /// <value>
        /// The spindle tool deniminator ratio.
        /// </value>
        public Int32 SpindleToolDeniminatorRatio
        {
            get { return this.spindleToolDeniminatorRatio; }
            set { this.spindleToolDeniminatorRatio = value; }
        }

        /// <summary>
        /// Gets or sets Spindle-Tool ratio numerator
        /// </summary>
        ///
        /// <value>
        /// The spindle tool numerator ratio.
        /// </value>
        public Int32 SpindleToolNumeratorRatio
        {
            get { return this.spindleToolNumeratorRatio; }
            set { this.spindleToolNumeratorRatio = value; }
        }

        /// <summary>
        /// Gets or sets Dephasing angle
        /// </summary>
        ///
        /// <value>
        /// The dephasing.
        /// </value>
        public Double Dephasing
        {
            get { return this.dephasing; }
            set { this.dephasing = value; }
        }

        /// <summary>
        /// Gets or sets Spindle that causes the dephasing
        /// </summary>
        ///
        /// <value>
        /// The master spindle.
        /// </value>
        public MachineStructure.Spindle MasterSpindle
        {
            get { return this.masterSpindle; }
            set { this.masterSpindle = value; }
        }

        /// <summary>
        /// Gets or sets Spindle affected by the dephasing
        /// </summary>
        ///
        /// <value>
        /// The slave spindle.
        /// </value>
        public MachineStructure.Spindle SlaveSpindle
        {
            get { return this.slaveSpindle; }
            set { this.slaveSpindle = value; }
        }
        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="PolygoningParameters"/> class.
        /// </summary>
        ///
        /// <remarks>
        /// If this object is being deserialized, we need to call the constructor explicitly:
        /// http://social.msdn.microsoft.com/Forums/en/csharpgeneral/thread/9d28a480-01db-43e0-8de8-99dfa209b3b1.
        /// </remarks>
        public PolygoningParameters()
        {
            //If this object is being deserialized, we need to call the constructor explicitly:
            //http://social.msdn.microsoft.com/Forums/en/csharpgeneral/thread/9d28a480-01db-43e0-8de8-99dfa209b3b1

            this.SpindleToolDeniminatorRatio = ResourcesTextsUtility.GetInteger(Global.TextKeys.PolygoningParameters_SpindletoolDenominatorratio);
            // The ratio is kept as a separate numerator and denominator, both integers, so a ratio
            // such as 2 over 3 keeps its exact value and no division happens here.
            this.SpindleToolNumeratorRatio = ResourcesTextsUtility.GetInteger(Global.TextKeys.PolygoningParameters_SpindletoolNumeratorratio);
            // Dephasing is the only value here read as a Double, so it can take a fractional
            // angle.
            this.Dephasing = ResourcesTextsUtility.GetDouble(Global.TextKeys.PolygoningParameters_Dephasing);
            // The spindles have no resource default and start as null; code reading MasterSpindle
            // or SlaveSpindle has to handle null until they are set.
            this.MasterSpindle = null;
            // This class has no Clone, so any copy of these parameters shares the same master and
            // slave Spindle objects unless it builds new ones.
            this.SlaveSpindle = null;
        }
        #endregion
    }
}
