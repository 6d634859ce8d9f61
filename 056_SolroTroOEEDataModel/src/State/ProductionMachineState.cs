/*
 * Represents a period in the Production machine state that also carries a part count, a minimal
 * part time and feed and spindle override values. Add combines two production periods: the
 * intervals are united, the part counts summed, the smaller minimal part time kept, and both
 * overrides become averages weighted by part count. Clip trims the interval through the base class
 * and then scales the part count by the share of the original duration that remains.
 */
using SolroTro.Common.Extensions;
using System;
using System.Runtime.Serialization;

namespace SolroTro.OEE.DataModel.State
{
    /// <summary>
    /// Represent the <see cref="MachineStateBase"/> when the <see cref="SolroTro.ServiceInterface.DataModel.MachineState.EnumMachineState"/> IsProduction() == TRUE
    /// </summary>
    [DataContract]
    public class ProductionMachineState : MachineStateBase
    {
        #region Proprieties
        [DataMember]
        public int PartCount     { get { return m_PartCount; } set { m_PartCount = value; }}
        [DataMember]
        public int MinimalPartTime { get { return m_MinimalPartTime; } set { m_MinimalPartTime = value; }}
        [DataMember]
        public int FeedOverride      { get { return m_FeedOverride; } set { m_FeedOverride = value; }}
        [DataMember]
        public int SpindleOverride   { get { return m_SpindleOverride; } set { m_SpindleOverride = value; }}

        private int m_PartCount;
        private int m_MinimalPartTime;
        private int m_FeedOverride;
        private int m_SpindleOverride;
        #endregion Proprieties

        #region Constructor
        public ProductionMachineState() : this(System.DateTime.Now, System.DateTime.Now, 0, 0, 0, 0) { }

        public ProductionMachineState(System.DateTime _StartDateTime, 
                                     System.DateTime _EndDateTime,
                                     int _PartCount,
                                     int _MinimalPartTime,
                                     int _FeedOverride,
                                     int _SpindleOverride) : base(_StartDateTime, _EndDateTime)
        {
            m_PartCount = _PartCount;
            m_MinimalPartTime = _MinimalPartTime;
            m_FeedOverride = _FeedOverride;
            m_SpindleOverride = _SpindleOverride;
        }
        #endregion // Constructor

        #region Operator
        public static ProductionMachineState operator +(ProductionMachineState _Obj1, ProductionMachineState _Obj2)
        {
            return (ProductionMachineState)_Obj1.Add(_Obj2);
        }
        #endregion // Operator
        
        /// <summary>
        /// Returns null unless the other state is a ProductionMachineState. For example, 10 parts
        /// at feed 100 plus 30 parts at feed 80 gives 40 parts and a feed of (1000 + 2400) / 40 =
        /// 85.
        /// </summary>
        public override MachineStateBase Add(MachineStateBase _OtherMachineState)
        {
            var productionMachineState = _OtherMachineState as ProductionMachineState;
            if (productionMachineState == null) return null;

            System.DateTime dtMin = StartDateTime.Min(productionMachineState.StartDateTime);
            System.DateTime dtMax = EndDateTime.Max(productionMachineState.EndDateTime);

            int partCount = PartCount + productionMachineState.PartCount;
            int minimalPartTime = Math.Min(MinimalPartTime, productionMachineState.MinimalPartTime);
            int feedOverride = 0;
            int spindleOverride = 0;

            // With no parts on either side the weights sum to 0, so the division is skipped and
            // both overrides stay at 0.
            if (partCount > 0)
            {
                // The weighted sum is divided as a float and then cast to int, which truncates:
                // 3401 / 40 = 85.025 becomes 85.
                feedOverride = (int)(((float)(this.FeedOverride * this.PartCount + productionMachineState.FeedOverride * productionMachineState.PartCount)) / partCount);
                spindleOverride = (int)(((float)(this.SpindleOverride * this.PartCount + productionMachineState.SpindleOverride * productionMachineState.PartCount)) / partCount);
            }

            return new ProductionMachineState(dtMin, dtMax, partCount, minimalPartTime, feedOverride, spindleOverride){Id = Id, WorkOrderId = WorkOrderId};
        }

        public override MachineStateBase Clip(System.DateTime _StartDateTime, System.DateTime _EndDateTime)
        {
            // The cast relies on base.Clip returning a ProductionMachineState; any other type
            // throws InvalidCastException.
            var s = (ProductionMachineState)base.Clip(_StartDateTime, _EndDateTime);

            // This is the length of the clipped interval, compared with the original interval.
            long clipWorkOrderTicks = s.EndDateTime.Ticks - s.StartDateTime.Ticks;
            long macthingWorkOrderDurationTicks = EndDateTime.Ticks - StartDateTime.Ticks;

            // Parts are scaled only when the clipped interval is shorter than the original one, e.g. 10
            // parts over 60 min with a 15 min window gives round(2.5) = 2 with banker's rounding.
            if (clipWorkOrderTicks < macthingWorkOrderDurationTicks)
            {
                // Only PartCount is scaled. MinimalPartTime and both overrides keep their values.
                s.PartCount = (int)Math.Round(s.PartCount * (clipWorkOrderTicks / (double)macthingWorkOrderDurationTicks));
            }

            return s;
        }

        public override object Clone()
        {
            return new ProductionMachineState(StartDateTime, EndDateTime, PartCount, MinimalPartTime, FeedOverride, SpindleOverride) {Id = Id, WorkOrderId = WorkOrderId};
        }

        public override string ToString()
        {
            // Appends part count, minimal part time and feed override after the base text;
            // SpindleOverride is not included.
            return base.ToString() + " " + m_PartCount.ToString() + " " + m_MinimalPartTime.ToString() + " " + m_FeedOverride.ToString();
        }

        #region Property
        /// <summary>
        /// Describe the MachineState with a <see cref="ServiceInterface.DataModel.MachineState.EnumMachineState"/>
        /// </summary>
        public override EnumMachineState MachineState { get { return EnumMachineState.Production; }}
        #endregion // Property
    }
}
