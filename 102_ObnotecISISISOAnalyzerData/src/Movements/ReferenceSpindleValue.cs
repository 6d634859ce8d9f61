using System;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;

namespace Obnotec.ISIS.ISOAnalyzer.Data.Movements
{
    /// <summary>
    /// Defines a reference spindle and its speed
    /// </summary>
    public class ReferenceSpindleValue : ICloneable
    {
        #region Properties

        /// <summary>
        /// Gets or sets the reference spindle.
        /// </summary>
        /// <value>
        /// The reference spindle.
        /// </value>
        public Spindle ReferenceSpindle { get; set; }

        /// <summary>
        /// Gets or sets the spindle speed.
        /// </summary>
        /// <value>
        /// The spindle speed.
        /// </value>
        public double SpindleSpeed { get; set; }
        /// <summary>
        /// Creates a new object that is a copy of the current instance.
        /// </summary>
        /// <returns>
        /// A new object that is a copy of this instance.
        /// </returns>
        public object Clone()
        {
            // The copy is shallow: both instances point to the same Spindle object, so changing
            // that spindle through either one is seen by the other. Only SpindleSpeed, a double,
            // is copied by value.
            ReferenceSpindleValue result = new ReferenceSpindleValue();
            result.ReferenceSpindle = this.ReferenceSpindle;
            // Callers must cast the returned object back to ReferenceSpindleValue, since Clone
            // returns object.
            result.SpindleSpeed = this.SpindleSpeed;
            return result;
        }
        #endregion
    }
}
