/*
 * Mutable record of one machine state interval: its start and end time, an EnumMachineState value,
 * the NbPart and Override integers and an alarms string. All six values are set in the constructor
 * and can be changed through the matching properties. ToString joins them with single spaces for
 * display or logging.
 */
using System;
using SolroTro.OEE.DataModel;

namespace SolroTro.OEE.Client.DataModel
{
    public class MachineState
    {
        #region Fields
        private DateTime m_StartTime;
        private DateTime m_EndTime;
        private EnumMachineState m_StateType;
        private Int32 m_NbPart;
        private Int32 m_Override;
        private String m_AlarmsString;
        #endregion

        #region Constructors
        /// <summary>
        /// Stores the arguments as given with no checks, so an end before the start or a null
        /// alarms string is accepted.
        /// </summary>
        public MachineState(DateTime _StartTime, DateTime _EndTime, EnumMachineState _StateType, Int32 _NbPart, Int32 _Override, String _AlarmsString)
        {
            m_StartTime = _StartTime;
            m_EndTime = _EndTime;
            m_StateType = _StateType;
            m_NbPart = _NbPart;
            m_Override = _Override;
            m_AlarmsString = _AlarmsString;
        }
        #endregion

        #region Accessors

        /// <summary>
        /// The start time of the machine state
        /// </summary>
        public DateTime StartTime
        {
            get { return m_StartTime; }
            set { m_StartTime = value; }
        }

        /// <summary>
        /// The end time of the machine state
        /// </summary>
        public DateTime EndTime
        {
            get { return m_EndTime; }
            set { m_EndTime = value; }
        }

        /// <summary>
        /// Read-write access to the EnumMachineState value given to the constructor.
        /// </summary>
        public EnumMachineState StateType
        {
            get { return m_StateType; }
            set { m_StateType = value;  }
        }

        /// <summary>
        /// NbPart is a plain Int32 here, unlike the nullable field in MachineStateDuration, so it
        /// always holds a number.
        /// </summary>
        public Int32 NbPart
        {
            get { return m_NbPart; }
            set { m_NbPart = value; }
        }

        public Int32 Override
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
            // DateTime and Int32 values use the current culture's default format. A null
            // m_AlarmsString adds nothing, because string concatenation treats null as empty.
            return m_StartTime.ToString() + " " + m_EndTime.ToString() + " " + m_StateType.ToString() + " " + m_NbPart.ToString() + " " + m_Override.ToString() + " " + m_AlarmsString ;
        }
        #endregion

    }
}
