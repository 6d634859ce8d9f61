/*
 * Models a period in the Alarm machine state that carries the alarms raised during it. Each alarm
 * is attached through an AlarmMachineStateAlarm link whose AlarmMachineState points back here.
 * Alarms enter only through AddAlarm, either directly or through one of the two AddAlarms
 * overloads. AddAlarm skips nulls and skips any alarm whose AlarmId and Path pair is already
 * present. Add and Clone both build a fresh instance and replay the source alarms through
 * AddAlarms. The result therefore gets new link objects of its own, but shares the same Alarm
 * instances.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using SolroTro.Common.Extensions;

namespace SolroTro.OEE.DataModel.State
{
    [DataContract(IsReference = true)]
    public class AlarmMachineState : MachineStateBase
    {
        #region Proprieties
        private IList<AlarmMachineStateAlarm> m_AlarmMachineStateAlarms;

        [DataMember]
        public IList<AlarmMachineStateAlarm> AlarmMachineStateAlarms
        {
            get { return m_AlarmMachineStateAlarms; }
            set { m_AlarmMachineStateAlarms = value; }
        }
        #endregion // Proprieties

        #region Constructor
        /// <summary>
        /// Both timestamps come from separate DateTime.Now calls, so they can differ by a few
        /// ticks. The alarm list starts empty.
        /// </summary>
        public AlarmMachineState()
            : this(System.DateTime.Now, System.DateTime.Now, new List<AlarmMachineStateAlarm>())
        { }

        public AlarmMachineState(System.DateTime _StartDateTime,
                                  System.DateTime _EndDateTime,
                                  IList<AlarmMachineStateAlarm> _AlarmMachineStateAlarms)
            :
            base(_StartDateTime, _EndDateTime)
        {
            // Stores the given list itself, so later AddAlarm calls also change the caller's list.
            m_AlarmMachineStateAlarms = _AlarmMachineStateAlarms;
        }
        #endregion // Constructor

        #region Operator
        public static AlarmMachineState operator +(AlarmMachineState _Obj1, AlarmMachineState _Obj2)
        {
            return (AlarmMachineState)_Obj1.Add(_Obj2);
        }
        #endregion // Operator

        #region MachineStateBase implementation
        /// <summary>
        /// Returns null when the other state is null or not an AlarmMachineState. Otherwise the
        /// result spans from the Min of both starts to the Max of both ends and keeps this
        /// instance's Id and WorkOrderId. For example, 10:00–10:30 plus 10:20–11:00 gives
        /// 10:00–11:00.
        /// </summary>
        public override MachineStateBase Add(MachineStateBase _OtherMachineState)
        {
            var alarmMachineState = _OtherMachineState as AlarmMachineState;
            if (alarmMachineState == null) return null;

            System.DateTime dtMin = StartDateTime.Min(alarmMachineState.StartDateTime);
            System.DateTime dtMax = EndDateTime.Max(alarmMachineState.EndDateTime);

            AlarmMachineState newObj = new AlarmMachineState
                                         {Id = Id, StartDateTime = dtMin, EndDateTime = dtMax, WorkOrderId = WorkOrderId};
            // This side's alarms go in first, so when both sides hold the same AlarmId and Path,
            // the link to this side's Alarm object is the one kept.
            newObj.AddAlarms(AlarmMachineStateAlarms);
            newObj.AddAlarms(alarmMachineState.AlarmMachineStateAlarms);

            return newObj;
        }

        public override MachineStateBase Clip(System.DateTime _StartDateTime, System.DateTime _EndDateTime)
        {
            return (AlarmMachineState)base.Clip(_StartDateTime, _EndDateTime);
        }

        public void AddAlarms(IList<Alarm> _Alarms)
        {
            if (_Alarms == null) return;
            foreach (var a in _Alarms)
            {
                AddAlarm(a);
            }
        }

        public void AddAlarms(IList<AlarmMachineStateAlarm> _Alarms)
        {
            if (_Alarms == null) return;
            foreach (var ams in _Alarms)
            {
                AddAlarm(ams.Alarm);
            }
        }

        public void AddAlarm(Alarm _Alarm)
        {
            if (_Alarm == null) return;
            if (AlarmMachineStateAlarms.Any(a => a.Alarm.AlarmId == _Alarm.AlarmId && a.Alarm.Path == _Alarm.Path)) return;

            AlarmMachineStateAlarms.Add(new AlarmMachineStateAlarm{Alarm = _Alarm, AlarmMachineState = this});
        }

        public override object Clone()
        {
            AlarmMachineState newObj = new AlarmMachineState{StartDateTime = StartDateTime, EndDateTime = EndDateTime, Id = Id, WorkOrderId = WorkOrderId};
            newObj.AddAlarms(AlarmMachineStateAlarms);

            return newObj;
        }

        #region Property
        /// <summary>
        /// Describe the MachineState with a <see cref="ServiceInterface.DataModel.MachineState.EnumMachineState"/>
        /// </summary>
        public override EnumMachineState MachineState
        {
            get { return EnumMachineState.Alarm; }
        }
        #endregion // Property
        #endregion // MachineStateBase implementation
    }
}
