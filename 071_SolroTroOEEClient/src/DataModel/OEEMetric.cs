using System;

namespace SolroTro.OEE.Client.DataModel
{
    /// <summary>
    /// Holds already computed OEE figures; nothing here derives OEEValue from the other fields, so
    /// they can disagree if set separately.
    /// </summary>
    public class OEEMetric
    {
        #region Fields
        // Duration of the planned production time
        private Int32 m_PlannedProductionTime;
        // Duration of the actual production
        private Int32 m_ActualProductionTime;
        // Theoritical Output (Max number of parts produced)
        private Int32 m_TheoreticalOutput;
        // Actual Output (number of parts produced)
        private Int32 m_ActualOutput;
        // OEE Value
        private Double m_OEEValue;
        // Start Time of the OEE data
        private DateTime m_StartTime;
        // End Time of the OEE data
        private DateTime m_EndTime;


        #endregion

        #region Constructors
        public OEEMetric(Int32 _PlannedProductionTime, Int32 _ActualProductionTime, Int32 _TheoreticalOutput, Int32 _ActualOutput, Double _OEEValue, DateTime _StartTime, DateTime _EndTime)
        {
            m_PlannedProductionTime = _PlannedProductionTime;
            m_ActualProductionTime = _ActualProductionTime;
            m_TheoreticalOutput = _TheoreticalOutput;
            m_ActualOutput = _ActualOutput;
            m_OEEValue = _OEEValue;
            m_StartTime = _StartTime;
            m_EndTime = _EndTime;
        }
        #endregion

        #region Accessors

        /// <summary>
        /// Duration of the planned production time
        /// </summary>
        public Int32 PlannedProductionTime
        {
            get { return m_PlannedProductionTime; }
            set { m_PlannedProductionTime = value; }
        }

        /// <summary>
        /// Duration of the actual production
        /// </summary>
        public Int32 ActualProductionTime
        {
            get { return m_ActualProductionTime; }
            set { m_ActualProductionTime = value; }
        }

        /// <summary>
        /// Theoritical Output (Max number of parts produced)
        /// </summary>
        public Int32 TheoreticalOutput
        {
            get { return m_TheoreticalOutput; }
            set { m_TheoreticalOutput = value; }
        }

        /// <summary>
        /// Actual Output (number of parts produced)
        /// </summary>
        public Int32 ActualOutput
        {
            get { return m_ActualOutput; }
            set { m_ActualOutput = value; }
        }

        /// <summary>
        /// OEE Value
        /// </summary>
        public Double OEEValue
        {
            get { return m_OEEValue; }
            set { m_OEEValue = value; }
        }

        /// <summary>
        /// Start time
        /// </summary>
        public DateTime StartTime
        {
            get { return m_StartTime; }
            set { m_StartTime = value; }
        }

        /// <summary>
        /// End time
        /// </summary>
        public DateTime EndTime
        {
            get { return m_EndTime; }
            set { m_EndTime = value; }
        }


        #endregion
        #region Converter
        public override string ToString()
        {
            return m_PlannedProductionTime.ToString()+ " " + m_ActualProductionTime.ToString()+ " " + m_TheoreticalOutput.ToString() + " " + m_ActualOutput.ToString() + " " + m_OEEValue.ToString() + " " + m_StartTime.ToString() + " " + m_EndTime.ToString();
        }
        #endregion
    }
}
