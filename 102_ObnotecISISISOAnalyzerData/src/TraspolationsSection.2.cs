///-------------------------------------------------------------------------------------------------
/// file:	Data/TraspolationsSection.cs
///
/// summary:	Implements the traspolations section class
///-------------------------------------------------------------------------------------------------
using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data.Global;
using System.Xml.Serialization;

namespace Obnotec.ISIS.ISOAnalyzer.Data
{
    /// <summary>
    /// Indicates how and when the data has to be taken from the oscilloscopy
    /// </summary>
    public class TraspolationsSection : FunctionData
    {
        #region Constants

        #region Versions

        /// <summary>
        /// Version 1: creation.
        /// </summary>
        protected Int32 VERSION_1 = 1;

        /// <summary>
        /// Version 2: In previous versions the spindle count only worked with 4 spindles.
        /// Also, the main spindle was always the spindle number 1 (this can move also to other spindles).
        /// </summary>
        protected Int32 VERSION_2 = 2;
        #endregion

        #endregion

        #region Fields

        /// <summary>
        /// In some cases it can be defined a slope that is taking into account, not between
        /// every pair of encoded movements, but between this movement and the last one that is
        /// farther and differing a difference greater than a specific value
        /// </summary>
        private Boolean slopeFarther;

        /// <summary>
        /// The advanced minimum difference
        /// </summary>
        private Int32 advMinimumDiff;

        /// <summary>
        /// The advanced number sampling period
        /// </summary>
        private Int32 advNumSamplingPeriod;

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets In some cases it can be defined a slope that is taking into account,
        /// not between every pair of encoded movements, but between this movement and the last one that is
        ///  farther and differing a difference greater than a specific value
        /// </summary>
        ///
        /// <value>
        /// True if slope farther, false if not.
        /// </value>
        public Boolean SlopeFarther
        {
            // With this set to true, the slope is taken between the movement and an earlier one
            // that differs by more than AdvMinimumDiff, instead of between each pair of encoded
            // movements.
            get { return this.slopeFarther; }
            set { this.slopeFarther = value; }
        }

        /// <summary>
        /// Gets or sets Minimum value of difference between two slopes. This is used with slope farther
        /// </summary>
        ///
        /// <value>
        /// The advanced minimum difference.
        /// </value>
        public Int32 AdvMinimumDiff
        {
            // This value only matters when SlopeFarther is true.
            get { return this.advMinimumDiff; }
            set { this.advMinimumDiff = value; }
        }

        /// <summary>
        /// Gets or sets Number of sampling periods before the real point to calculate the slope
        /// </summary>
        ///
        /// <value>
        /// The advanced number sampling period.
        /// </value>
        public Int32 AdvNumSamplingPeriod
        {
            // This is a count of sampling periods, so the time it covers depends on the sampling
            // period of the oscilloscopy data.
            get { return this.advNumSamplingPeriod; }
            set { this.advNumSamplingPeriod = value; }
        }
        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="TraspolationsSection"/> class.
        /// </summary>
        ///
        /// <remarks>
        /// If this object is being deserialized, we need to call the constructor explicitly:
        /// http://social.msdn.microsoft.com/Forums/en/csharpgeneral/thread/9d28a480-01db-43e0-8de8-99dfa209b3b1.
        /// </remarks>
        public TraspolationsSection()
        {
        }
        #endregion

        #region Methods

        /// <summary>
        /// Postprocess the deserialization to adapt values for backward compatibility
        /// </summary>
        ///
        /// <param name="version">  The version.</param>
        /// <param name="filestDir">Directory to retrieve all the files of the axes.</param>
        /// <param name="spindles"> List of spindles to be processed.</param>
        public void PostProcessor(Int32 version, string filestDir, List<MachineStructure.Spindle> spindles)
        {
        }
        #endregion

        #region ICloneable Members

        /// <summary>
        /// Creates a new object that is a copy of the current instance.
        /// </summary>
        ///
        /// <returns>
        /// A new object that is a copy of this instance.
        /// </returns>
        public override object Clone()
        {
            TraspolationsSection clone;

            // The constructor sets nothing, so the clone starts with false and zeros before the
            // three settings are copied.
            clone = new TraspolationsSection();
            // Only the three settings of this class are copied; Description is not, so the clone
            // has whatever the constructor leaves there.
            clone.SlopeFarther = this.SlopeFarther;
            clone.AdvMinimumDiff = this.AdvMinimumDiff;
            clone.AdvNumSamplingPeriod = this.AdvNumSamplingPeriod;

            // The copy is typed as object because Clone overrides the base member; callers have to
            // cast it back to TraspolationsSection.
            return clone;
        }
        #endregion
    }
}
