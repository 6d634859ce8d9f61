/*
 * Internal, mutable record of one stop code interval: start, end and an EnumStopCode value. The
 * class has no access modifier, so it is visible only within its own assembly.
 */
using System;
using SolroTro.OEE.DataModel;

namespace SolroTro.OEE.Client.DataModel
{
    class StopCode
    {
        #region Fields
        private DateTime m_StartTime;
        private DateTime m_EndTime;
        private EnumStopCode m_StopCode;
        #endregion

        #region Constructors
        /// <summary>
        /// Stores the arguments as given with no checks, so an end before the start is accepted.
        /// </summary>
        public StopCode(DateTime _StartTime, DateTime _EndTime, EnumStopCode _StopCode)
        {
            m_StartTime = _StartTime;
            m_EndTime = _EndTime;
            m_StopCode = _StopCode;
        }
        #endregion

        #region Accessors

        /// <summary>
        /// The start time of the stopcode
        /// </summary>
        public DateTime StartTime
        {
            get { return m_StartTime; }
            set { m_StartTime = value; }
        }

        /// <summary>
        /// The end time of the stopcode
        /// </summary>
        public DateTime EndTime
        {
            get { return m_EndTime; }
            set { m_EndTime = value; }
        }

        /// <summary>
        /// Despite the name StateType, this property reads and writes the EnumStopCode value
        /// m_StopCode.
        /// </summary>
        public EnumStopCode StateType
        {
            get { return m_StopCode; }
            set { m_StopCode = value; }
        }
        #endregion
        #region Converters
        public override string ToString()
        {
            // Joins start, end and stop code with single spaces; the dates use the current
            // culture's default format.
            return m_StartTime.ToString() + " " + m_EndTime.ToString() + " " + m_StopCode.ToString();
        }
        #endregion

    }
}
