/*
 * Holds one alarm as a serializable entity: its AlarmId, Message, Type and Path, plus two
 * collections of link objects that tie it to machine-state summaries and to alarm machine states.
 * Both constructors start those collections as empty lists, so AlarmMachineState.AddAlarm and
 * other callers can add links without a null check. IsReference = true lets the DataContract
 * serializer handle the cycles that the links' back-references form.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using ServiceInterfaceAlarm = SolroTro.ServiceInterface.DataModel.Alarm;

namespace SolroTro.OEE.DataModel.State
{
    [DataContract(IsReference = true)]
    public class Alarm : IEntity
    {
        #region Proprieties
        [DataMember]
        public int Id { get; set; }

        [DataMember]
        public IList<AlarmMachineStateSummary> AlarmMachineStateSummaries { get { return m_AlarmMachineStateSummaries; } set { m_AlarmMachineStateSummaries = value; } }
        [DataMember]
        public IList<AlarmMachineStateAlarm> AlarmMachineStateAlarms { get { return m_AlarmMachineStateAlarms; } set { m_AlarmMachineStateAlarms = value; } }

        [DataMember]
        public int AlarmId { get { return m_AlarmId; } set { m_AlarmId = value; } }
        [DataMember]
        public string Message { get { return m_Message; } set { m_Message = value; } }
        [DataMember]
        public ServiceInterfaceAlarm.EnumAlarmType Type { get { return m_Type; } set { m_Type = value; } }
        [DataMember]
        public int Path { get { return m_Path; } set { m_Path = value; } }

        private IList<AlarmMachineStateSummary> m_AlarmMachineStateSummaries;
        private IList<AlarmMachineStateAlarm> m_AlarmMachineStateAlarms;

        private int m_AlarmId;
        private string m_Message;
        private ServiceInterfaceAlarm.EnumAlarmType m_Type;
        private int m_Path;
        #endregion // Proprieties

        #region Constructor
        public Alarm()
        {
            AlarmMachineStateSummaries = new List<AlarmMachineStateSummary>();
            AlarmMachineStateAlarms    = new List<AlarmMachineStateAlarm>();
        }

        /// <summary>
        /// Copies the four descriptive fields from the service-interface alarm and casts AlarmID to
        /// int. A null argument throws on the first member access. Id is left at 0 and both link
        /// collections start empty.
        /// </summary>
        public Alarm(ServiceInterfaceAlarm _Alarm)
        {
            AlarmId = (int)_Alarm.AlarmID;
            Type = _Alarm.Type;
            Path = _Alarm.Path;
            Message = _Alarm.Message;

            AlarmMachineStateSummaries = new List<AlarmMachineStateSummary>();
            AlarmMachineStateAlarms    = new List<AlarmMachineStateAlarm>();
        }
        #endregion // Constructor
    }
}
