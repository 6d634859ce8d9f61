using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.Serialization;
using SolroTro.Common.Extensions;

namespace SolroTro.OEE.DataModel
{
    /// <summary>
    /// Describes an indicator, which contains the information about machine utilization between start and end DateTime objects
    /// </summary>
    [DataContract]
    public class Indicator : IEntity
    {
        #region data members

        private int m_PlannedProductionTime;

        private int m_ActualOperationTime;

        private int m_TheoreticalOutput;

        private int m_ActualOutput;

        private DateTime m_LastUpdated;

        private double m_Availability;

        private double m_Performance;
        private DateTime m_StartDateTime;
        private DateTime m_EndDateTime;

        #endregion

        #region public constructor and methods

        /// <summary>
        /// Default constructor for Indicator
        /// </summary>
        public Indicator()
            : this(0, 0, 0, 0, DateTime.Today, DateTime.Today)
        {

        }

        /// <summary>
        /// Constructs an Indicator with all values.
        /// </summary>
        public Indicator(int _PlannedProductionTime, int _ActualOperationTime, int _TheoreticalOutput, int _ActualOutput, DateTime _StartDateTime, DateTime _EndDateTime)
        {
            // Each setter recomputes availability or performance, and so OEE; the order only
            // changes intermediate results.
            this.PlannedProductionTime = _PlannedProductionTime;
            this.ActualOperationTime = _ActualOperationTime;
            this.TheoreticalOutput = _TheoreticalOutput;
            this.ActualOutput = _ActualOutput;
            this.StartDateTime = _StartDateTime;
            this.EndDateTime = _EndDateTime;
        }

        /// <summary>
        /// Overloading of the operator +, uses the Add function
        /// </summary>
        /// <param name="_Obj1">First object</param>
        /// <param name="_Obj2">Second object</param>
        /// <returns>Returns the combined Indicator</returns>
        public static Indicator operator +(Indicator _Obj1, Indicator _Obj2)
        {
            // Throws if the first operand is null, since Add is called on it.
            return _Obj1.Add(_Obj2);
        }

        /// <summary>
        /// Adds the value of an other Indicator instance to the current Indicator instance's values. The current instance is not modified.
        /// </summary>
        /// <param name="_OtherIndicator"></param>
        /// <returns></returns>
        public Indicator Add(Indicator _OtherIndicator)
        {
            // Counts are summed and may overflow int; the period widens to span both indicators,
            // including any gap between them.
            int plannedProductionTime = this.PlannedProductionTime + _OtherIndicator.PlannedProductionTime;
            int actualOperationTime = this.ActualOperationTime + _OtherIndicator.ActualOperationTime;
            int theoreticalOutput = this.TheoreticalOutput + _OtherIndicator.TheoreticalOutput;
            int actualOutput = this.ActualOutput + _OtherIndicator.ActualOutput;
            DateTime startDateTime = this.StartDateTime.Min(_OtherIndicator.StartDateTime);
            DateTime endDateTime = this.EndDateTime.Max(_OtherIndicator.EndDateTime);

            return new Indicator(plannedProductionTime, actualOperationTime, theoreticalOutput, actualOutput, startDateTime, endDateTime);
        }

        #endregion

        #region private methods

        /// <summary>
        /// Calculator for Availability
        /// </summary>
        private void UpdateAvailability()
        {
            // check for dividing by zero
            if (this.PlannedProductionTime != 0)
                this.Availability = this.ActualOperationTime / (this.PlannedProductionTime * 1.0);
        }

        private void UpdatePerformance()
        {
            // With zero theoretical output, the previous performance stays. For example 120 actual
            // over 100 theoretical gives 1.2, capped at 1.0.
            if (this.TheoreticalOutput != 0)
            {
                double temp = 0.0;
                temp = this.ActualOutput / (this.TheoreticalOutput * 1.0);
                temp = Math.Min(temp, 1.0);
                this.Performance = temp;
            }
        }

        /// <summary>
        /// Calculator for OEE
        /// </summary>
        private void UpdateOEE()
        {
            // For example, availability 0.8 times performance 0.9 gives OEE 0.72.
            this.OEE = this.Availability * this.Performance;
        }

        #endregion

        #region public methods and properties

        /// <summary>
        /// Updates all the actual and computed values of the indicator
        /// </summary>
        public void ComputeOEE()
        {
            // Each update sets its property, and that setter recomputes OEE, so nothing further is
            // needed.
            this.UpdatePerformance();
            this.UpdateAvailability();
        }

        /// <summary>
        /// ToString Function for debugging
        /// </summary>
        /// <returns>Returns a string with all the value</returns>
        public override string ToString()
        {
            return m_PlannedProductionTime.ToString()
                + " " + m_ActualOperationTime.ToString()
                + " " + m_TheoreticalOutput.ToString()
                + " " + m_ActualOutput.ToString()
                + this.StartDateTime.ToString() + " " + this.EndDateTime.ToString();
        }

        #endregion

        #region properties

        public int Id { get; set; }

        /// <summary>
        /// Planned production time of machine (seconds)
        /// </summary>
        [DataMember]
        public int PlannedProductionTime
        {
            get { return m_PlannedProductionTime; }
            set
            {
                m_PlannedProductionTime = value;
                UpdateAvailability();
            }
        }

        /// <summary>
        /// Actual operation time of machine (seconds)
        /// </summary>
        [DataMember]
        public int ActualOperationTime
        {
            get { return m_ActualOperationTime; }
            set
            {
                m_ActualOperationTime = value;
                UpdateAvailability();
            }
        }

        /// <summary>
        /// Theoretical output in pieces
        /// </summary>
        [DataMember]
        public int TheoreticalOutput
        {
            get { return m_TheoreticalOutput; }
            set
            {
                m_TheoreticalOutput = value;
                UpdatePerformance();
            }
        }

        /// <summary>
        /// Actual output in pieces
        /// </summary>
        [DataMember]
        public int ActualOutput
        {
            get { return m_ActualOutput; }
            set
            {
                m_ActualOutput = value;
                UpdatePerformance();
            }
        }

        /// <summary>
        /// Last updated value
        /// </summary>
        [DataMember]
        public DateTime LastUpdated
        {
            get
            {
                return DateTime.SpecifyKind(m_LastUpdated, DateTimeKind.Utc);
            }

            set
            {
                m_LastUpdated = value.ToUniversalTime();
            }
        }

        /// <summary>
        /// Availability of machine
        /// </summary>
        [DataMember]
        [NotMapped]
        public double Availability
        {
            get { return m_Availability; }
            set
            {
                m_Availability = value;
                UpdateOEE();
            }
        }

        /// <summary>
        /// Performance of machine
        /// </summary>
        [DataMember]
        [NotMapped]
        public double Performance
        {
            get { return m_Performance; }
            set
            {
                m_Performance = value;
                UpdateOEE();
            }
        }

        /// <summary>
        /// Overall Equipment Effectiveness of the machine
        /// </summary>
        [DataMember]
        [NotMapped]
        public double OEE { get; private set; }

        [DataMember]
        public DateTime StartDateTime
        {
            get
            {
                return DateTime.SpecifyKind(m_StartDateTime, DateTimeKind.Utc);
            }

            set
            {
                m_StartDateTime = value.ToUniversalTime();
            }
        }

        [DataMember]
        public DateTime EndDateTime
        {
            get
            {
                return DateTime.SpecifyKind(m_EndDateTime, DateTimeKind.Utc);
            }

            set
            {
                m_EndDateTime = value.ToUniversalTime();
            }
        }

        #endregion
    }
}
