/*
 * Link entity joining one Alarm to one AlarmMachineState, with a foreign-key id beside each
 * reference. AlarmMachineState.AddAlarm fills only the two references and leaves AlarmId and
 * AlarmMachineStateId at 0.
 */
using System.Runtime.Serialization;
using SolroTro.OEE.DataModel.StopCode;

namespace SolroTro.OEE.DataModel.State
{
    [DataContract(IsReference = true)]
    public class AlarmMachineStateAlarm : IEntity
    {
        #region Proprieties
        [DataMember]
        public int Id { get; set; }

        [DataMember]
        public int AlarmId { get; set; }
        [DataMember]
        public Alarm Alarm { get; set; }

        [DataMember]
        public int AlarmMachineStateId { get; set; }
        [DataMember]
        public AlarmMachineState AlarmMachineState { get; set; }
        #endregion // Proprieties
    }
}
