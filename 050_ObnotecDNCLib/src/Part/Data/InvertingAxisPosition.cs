/*
 * Holds an axis direction and an invert flag as a change-tracked value. Each setter stores the new
 * value, then passes the property name, old value and new value to the inherited AssignProperty,
 * and Clone builds a fresh instance through those same setters.
 */
using System;
using System.Xml.Serialization;
using Obnotec.TISIS.CommandManager;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;

namespace Obnotec.DNCLib.Part.Data
{
    public partial class InvertingAxisPosition : TrackableBase, ICloneable
    {
        #region Constructor
        /// <summary>
        /// Defaults are written to the fields directly, so AssignProperty is not called during
        /// construction; a new instance is axis X with no inversion.
        /// </summary>
        public InvertingAxisPosition() : base()
        {
            m_AxisDirection = EnumAxisDirection.X;
            m_InvertingPosition = false;
        }

        #endregion

        #region Properties
        private EnumAxisDirection m_AxisDirection;
        public EnumAxisDirection AxisDirection
        {
            get => m_AxisDirection;
            set
            {
                var oldValue = m_AxisDirection;
                m_AxisDirection = value;
                AssignProperty(nameof(AxisDirection), oldValue, value);
            }
        }

        private bool m_InvertingPosition;
        public bool InvertingPosition
        {
            get => m_InvertingPosition;
            set
            {
                var oldValue = m_InvertingPosition;
                m_InvertingPosition = value;
                AssignProperty(nameof(InvertingPosition), oldValue, value);
            }
        }

        #region ICloneable
        /// <summary>
        /// Copies both values through the public setters, so each assignment on the copy is also
        /// passed to AssignProperty.
        /// </summary>
        public object Clone()
        {
            InvertingAxisPosition _clonedObj = new InvertingAxisPosition();
            _clonedObj.AxisDirection = AxisDirection;
            _clonedObj.InvertingPosition = InvertingPosition;
            return _clonedObj;
        }
        #endregion
        #endregion
    }
}
