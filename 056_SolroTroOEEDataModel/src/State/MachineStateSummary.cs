/*
 * Accumulates the seconds spent in each machine state, a part count and a minimal part time over a
 * UTC time span, plus a deduplicated list of alarm links. AddState folds in one MachineStateBase
 * interval, widening the span and routing its duration to the counter for its type, while Add
 * combines two whole summaries into a new one. The Get methods derive planned time, downtime,
 * operating time and output from those counters, and a DowntimeConfiguration chooses which state
 * times count as downtime. All alarm additions go through AddAlarm, which needs
 * AlarmMachineStateSummaries to be a non-null list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using SolroTro.Common.Extensions;

namespace SolroTro.OEE.DataModel.State
{
    [DataContract]
    public class MachineStateSummary : IEntity
    {
        /// <summary>
        /// Every counter starts at zero, the alarm list starts empty and both bounds start at the
        /// current time, so AddState can only widen the span outward from now; an interval that
        /// ended before creation leaves EndDateTime at the creation time.
        /// </summary>
        public MachineStateSummary()
            :this(0,0,0,0,0,0,0,0,new List<AlarmMachineStateSummary>(),DateTime.Now,DateTime.Now) 
        { }

        public MachineStateSummary(
            Int32 _OffTime, 
            Int32 _PowerOnTime, 
            Int32 _WarmUpTime,
            Int32 _SetupTime,
            Int32 _ProductionTime,
            Int32 _AlarmTime,
            Int32 _PartCount,
            Int32 _MinimalPartTime,
            IList<AlarmMachineStateSummary> _AlarmMachineStateSummaries,
            DateTime _StartDateTime,
            DateTime _EndDateTime)
        {
            this.m_OffTime = _OffTime;
            this.m_PowerOnTime = _PowerOnTime;
            this.m_WarmUpTime = _WarmUpTime;
            this.m_SetupTime = _SetupTime;
            this.m_ProductionTime = _ProductionTime;
            this.m_AlarmTime = _AlarmTime;
            this.m_PartCount = _PartCount;
            this.m_MinimalPartTime = _MinimalPartTime;
            // The list is kept by reference, not copied, so AddAlarm later writes into the
            // caller's list.
            this.m_AlarmMachineStateSummaries = _AlarmMachineStateSummaries;
            this.StartDateTime = _StartDateTime;
            this.EndDateTime = _EndDateTime;
        }

        /// <summary>
        /// The state times hold whole seconds, because AddState adds Duration.TotalSeconds
        /// truncated to int.
        /// </summary>
        private Int32 m_OffTime;
        [DataMember]
        public Int32 OffTime 
        {
            get
            {
                return m_OffTime;
            }
            set
            {
                m_OffTime = value;
            }
        }

        private Int32 m_PowerOnTime;
        [DataMember]
        public Int32 PowerOnTime
        {
            get
            {
                return m_PowerOnTime;
            }
            set
            {
                m_PowerOnTime = value;
            }
        }

        private Int32 m_WarmUpTime;
        [DataMember]
        public Int32 WarmUpTime
        {
            get
            {
                return m_WarmUpTime;
            }
            set
            {
                m_WarmUpTime = value;
            }
        }

        private Int32 m_SetupTime;
        [DataMember]
        public Int32 SetupTime
        {
            get
            {
                return m_SetupTime;
            }
            set
            {
                m_SetupTime = value;
            }
        }

        private Int32 m_ProductionTime;
        [DataMember]
        public Int32 ProductionTime
        {
            get
            {
                return m_ProductionTime;
            }
            set
            {
                m_ProductionTime = value;
            }
        }

        private Int32 m_AlarmTime;
        [DataMember]
        public Int32 AlarmTime
        {
            get
            {
                return m_AlarmTime;
            }
            set
            {
                m_AlarmTime = value;
            }
        }

        private Int32 m_PartCount;
        [DataMember]
        public Int32 PartCount
        {
            get
            {
                return m_PartCount;
            }
            set
            {
                m_PartCount = value;
            }
        }

        /// <summary>
        /// AddState keeps the smallest positive value it sees, while Add takes an average weighted
        /// by part count.
        /// </summary>
        private Int32 m_MinimalPartTime;
        [DataMember]
        public Int32 MinimalPartTime
        {
            get
            {
                return m_MinimalPartTime;
            }
            set
            {
                m_MinimalPartTime = value;
            }
        }

        private IList<AlarmMachineStateSummary> m_AlarmMachineStateSummaries;
        [DataMember]
        public IList<AlarmMachineStateSummary> AlarmMachineStateSummaries
        {
            get
            {
                return m_AlarmMachineStateSummaries;
            }
            set
            {
                m_AlarmMachineStateSummaries = value;
            }
        }

        private DateTime m_StartDateTime;
        [DataMember]
        public DateTime StartDateTime
        {
            get
            {
                // Same UTC handling as the state intervals: the setter converts, and the getter
                // only stamps the Kind as Utc.
                return DateTime.SpecifyKind(m_StartDateTime, DateTimeKind.Utc);
            }

            set
            {
                m_StartDateTime = value.ToUniversalTime();
            }
        }

        private DateTime m_EndDateTime;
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

        /// <summary>
        /// Neither Add nor AddState sets this, so a summary built by Add keeps the default DateTime
        /// here.
        /// </summary>
        private DateTime m_LastUpdated;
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

        [DataMember]
        public int Id { get; set; }

        #region Public Methods
        /// <summary>
        /// Delegates to the left operand's Add, so a null left operand throws.
        /// </summary>
        public static MachineStateSummary operator +(MachineStateSummary _Obj1, MachineStateSummary _Obj2)
        {
            return _Obj1.Add(_Obj2);
        }

        public MachineStateSummary Add(MachineStateSummary _OtherMachineStateSummary)
        {
            // Equal Ids count as the same summary and return this unchanged; two
            // default-constructed summaries both have Id 0, so adding them returns the first one
            // alone.
            if (this.Id == _OtherMachineStateSummary.Id)
            {
                return this;
            }

            Int32 lOffTime = this.OffTime + _OtherMachineStateSummary.OffTime;
            Int32 lPowerOnTime = this.PowerOnTime + _OtherMachineStateSummary.PowerOnTime;
            Int32 lWarmUpTime = this.WarmUpTime + _OtherMachineStateSummary.WarmUpTime;
            Int32 lSetupTime = this.SetupTime + _OtherMachineStateSummary.SetupTime;
            Int32 lProductionTime = this.ProductionTime + _OtherMachineStateSummary.ProductionTime;
            Int32 lAlarmTime = this.AlarmTime + _OtherMachineStateSummary.AlarmTime;
            Int32 lPartCount = this.PartCount + _OtherMachineStateSummary.PartCount;
            Int32 lMinimalPartTime = 0;
            if (lPartCount > 0)
            {
                // Weighted average by part count with integer division: 10 parts at 30 and 30
                // parts at 20 give (300 + 600) / 40 = 22, with the 22.5 truncated.
                lMinimalPartTime = ((this.MinimalPartTime * this.PartCount) + (_OtherMachineStateSummary.MinimalPartTime * _OtherMachineStateSummary.PartCount))/lPartCount;
            }
            DateTime lStartDateTime = this.StartDateTime.Min(_OtherMachineStateSummary.StartDateTime);
            DateTime lEndDateTime = this.EndDateTime.Max(_OtherMachineStateSummary.EndDateTime);
            // A fresh alarm list is filled from both sides through AddAlarm, so alarms present in
            // both summaries collapse into one entry; the result keeps this summary's Id.
            MachineStateSummary lReturnValue = new MachineStateSummary(lOffTime, lPowerOnTime, lWarmUpTime, lSetupTime, lProductionTime, lAlarmTime, lPartCount, lMinimalPartTime, new List<AlarmMachineStateSummary>(), lStartDateTime, lEndDateTime)
            {
                Id = this.Id,
            };
            lReturnValue.AddAlarms(this.AlarmMachineStateSummaries);
            lReturnValue.AddAlarms(_OtherMachineStateSummary.AlarmMachineStateSummaries);
            return lReturnValue;
        }

        public void AddAlarm(Alarm _Alarm)
        {
            if (_Alarm == null)
            {
                return;
            }
            // Duplicates are matched on AlarmId and Path together, so the same AlarmId under
            // another Path is added as a separate entry.
            if (AlarmMachineStateSummaries.Any(a => ((a.Alarm.AlarmId == _Alarm.AlarmId) && (a.Alarm.Path == _Alarm.Path)))) // do not add the alarm if it already exists
            {
                return;
            }
            // The new link points back to this summary as its owner.
            AlarmMachineStateSummaries.Add(new AlarmMachineStateSummary(){ MachineStateSummary = this, Alarm = _Alarm });
        }

        public void AddAlarms(IList<Alarm> _Alarms)
        {
            if (_Alarms == null)
            {
                return;
            }
            foreach (var l_Alarm in _Alarms)
            {
                AddAlarm(l_Alarm);
            }
        }

        /// <summary>
        /// This overload unwraps each link to its Alarm, so links taken from another summary still
        /// pass through the deduplication in AddAlarm.
        /// </summary>
        public void AddAlarms(IList<AlarmMachineStateSummary> _Alarms)
        {
            if (_Alarms == null)
            {
                return;
            }
            foreach (var l_Alarm in _Alarms)
            {
                AddAlarm(l_Alarm.Alarm);
            }
        }

        public void AddState(MachineStateBase _MachineStateBase)
        {
            // The span grows to cover the incoming state but never shrinks.
            DateTime lMachineStateStart = _MachineStateBase.StartDateTime;
            if (lMachineStateStart < this.StartDateTime)
            {
                this.StartDateTime = lMachineStateStart;
            }

            DateTime lMachineStateEndS = _MachineStateBase.EndDateTime;
            if (lMachineStateEndS > this.EndDateTime)
            {
                this.EndDateTime = lMachineStateEndS;
            }

            // Dispatch goes by runtime type; a state whose type is not tested here only widens the
            // span and adds to no counter.
            if (_MachineStateBase is AlarmMachineState)
            {
                AlarmMachineState lAlarmMachineState = (AlarmMachineState)_MachineStateBase;
                // The int cast truncates the seconds, so a 90.7 s alarm adds 90; each of its
                // alarms goes through the deduplication in AddAlarm.
                this.AlarmTime = this.AlarmTime + (int)lAlarmMachineState.Duration.TotalSeconds;
                foreach (AlarmMachineStateAlarm lAlarmMachineStateAlarm in lAlarmMachineState.AlarmMachineStateAlarms)
                {
                    this.AddAlarm(lAlarmMachineStateAlarm.Alarm);
                }
            }
            else if (_MachineStateBase is OffMachineState)
            {
                this.OffTime = this.OffTime + (int)_MachineStateBase.Duration.TotalSeconds;
            }
            else if (_MachineStateBase is PowerOnMachineState)
            {
                this.PowerOnTime = this.PowerOnTime + (int)_MachineStateBase.Duration.TotalSeconds;
            }
            else if (_MachineStateBase is ProductionMachineState)
            {
                ProductionMachineState lProductionMachineState = (ProductionMachineState)_MachineStateBase;
                this.ProductionTime = this.ProductionTime + (int)lProductionMachineState.Duration.TotalSeconds;
                this.PartCount = this.PartCount + lProductionMachineState.PartCount;
                // A non-positive current value is replaced outright; after that, only a positive
                // incoming value can lower it, so with a current 12, an incoming 0 keeps 12 and an
                // incoming 9 gives 9.
                if (this.MinimalPartTime <= 0)
                {
                    this.MinimalPartTime = lProductionMachineState.MinimalPartTime;
                }
                else if (lProductionMachineState.MinimalPartTime > 0)
                {
                    this.MinimalPartTime = Math.Min(this.MinimalPartTime, lProductionMachineState.MinimalPartTime);
                }
            }
            else if (_MachineStateBase is SetupMachineState)
            {
                this.SetupTime = this.SetupTime + (int)_MachineStateBase.Duration.TotalSeconds;
            }
            else if (_MachineStateBase is WarmUpMachineState)
            {
                this.WarmUpTime = this.WarmUpTime + (int)_MachineStateBase.Duration.TotalSeconds;
            }
        }

        public override string ToString()
        {
            // The fields are joined by spaces in declaration order, with the dates formatted by
            // the current culture.
            return m_OffTime + " " + m_PowerOnTime + " " + m_WarmUpTime + " " + m_SetupTime + " " + m_ProductionTime + " " + m_AlarmTime + " " + m_PartCount + " " + m_MinimalPartTime + " " + StartDateTime + " " + EndDateTime;
        }


        // Retrieves the planned time
        public Int32 GetPlannedProductionTime()
        {
            // Sum of all six state times in seconds, production included, so it measures the
            // recorded time rather than the span between the bounds.
            return this.OffTime + this.PowerOnTime + this.WarmUpTime + this.SetupTime + this.ProductionTime + this.AlarmTime;
        }

        // Retrieves the actual operation time
        public Int32 GetActualOperationTime(DowntimeConfiguration _DowntimeConfiguration)
        {
            var lPlannedProductionTime = this.GetPlannedProductionTime();
            var lDowntime = this.GetDowntime(_DowntimeConfiguration);
            // With a null configuration the downtime is 0, so the result equals the planned time.
            return lPlannedProductionTime - lDowntime;
        }

        // Retrieves the theoritical output
        public Int32 GetTheoreticalOutput()
        {
            Int32 lReturnValue = 0;
            if (this.MinimalPartTime != 0)
            {
                // ProductionTime divided by MinimalPartTime, which Convert.ToInt32 rounds to the
                // nearest integer with ties to even: 3600 / 7 = 514.3 gives 514, and 25 / 10 = 2.5
                // gives 2.
                lReturnValue = Convert.ToInt32(this.ProductionTime / (this.MinimalPartTime * 1.0));
            }
            return lReturnValue;
        }

        // Retrieves the actual output
        public Int32 GetActualOutput()
        {
            return this.PartCount;
        }

        // Retrieves the downtime
        public Int32 GetDowntime(DowntimeConfiguration _DowntimeConfiguration)
        {
            if (_DowntimeConfiguration == null)
            {
                return 0;
            }
            // Each flag converts to 1 when true and 0 when false, so it masks its state time;
            // production time is never counted. With OffTime 100, AlarmTime 50 and only
            // AlarmTimeEnabled true, the result is 50.
            return Convert.ToInt32(_DowntimeConfiguration.OffTimeEnabled) * this.OffTime +
                   Convert.ToInt32(_DowntimeConfiguration.PoweronTimeEnabled) * this.PowerOnTime + 
                   Convert.ToInt32(_DowntimeConfiguration.WarmupTimeEnabled) * this.WarmUpTime +
                   Convert.ToInt32(_DowntimeConfiguration.SetupTimeEnabled) * this.SetupTime +
                   Convert.ToInt32(_DowntimeConfiguration.AlarmTimeEnabled) * this.AlarmTime;
        }
        #endregion
    }
}
