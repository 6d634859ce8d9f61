/*
 * Mutable record that pairs a Double Time value with an EnumMachineState. It also holds optional
 * NbPart and Override integers, which are nullable, and an alarms string. Instances are collected
 * in MachineStateResume.
 */
using System;
using SolroTro.OEE.DataModel;

namespace SolroTro.OEE.Client.DataModel
{
    public class MachineStateDuration
    {
        #region Fields
        private Double m_Time;
        private EnumMachineState m_MachineState;
        private Nullable<Int32> m_NbPart;
        private Nullable<Int32> m_Override;
        private String m_AlarmsString;
        #endregion

        #region Constructors
        /// <summary>
        /// Nulls for _NbPart and _Override are allowed and kept as null; no values are checked.
        /// </summary>
        public MachineStateDuration(Double _Time, EnumMachineState _MachineState, Nullable<Int32> _NbPart, Nullable<Int32> _Override, String _AlarmsString)
        {
            m_Time = _Time;
            m_MachineState = _MachineState;
            m_NbPart = _NbPart;
            m_Override = _Override;
            m_AlarmsString = _AlarmsString;
        }
        #endregion

        #region Accessors

        public Double Time
        {
            get { return m_Time; }
            set { m_Time = value; }
        }

        public EnumMachineState MachineState
        {
            get { return m_MachineState; }
            set { m_MachineState = value; }
        }

        /// <summary>
        /// Null means no value was supplied, which differs from zero.
        /// </summary>
        public Nullable<Int32> NbPart
        {
            get { return m_NbPart; }
            set { m_NbPart = value; }
        }

        public Nullable<Int32> Override
        {
            get { return m_Override; }
            set { m_Override = value; }
        }

        public String AlarmsString
        {
            get { return m_AlarmsString; }
            set { m_AlarmsString = value; }
        }
        #endregion

        #region Converters
        public override string ToString()
        {
            // Only Time and the state appear in the text. NbPart, Override and AlarmsString are
            // left out, so two instances that differ only in those fields print the same.
            return m_Time.ToString() + " " + m_MachineState.ToString();
        }
        #endregion
    }
}
