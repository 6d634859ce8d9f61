/*
 * Records one machine event as a numeric event code, a message and a compact long timestamp. Time
 * is a DateTime view that isn't serialized. It converts to and from TimeStamp using offset and
 * scale values read from PackedResourceReader. Setting it goes through the TimeStamp setter, so
 * listeners see a "TimeStamp" change rather than a "Time" one.
 */
using System.ComponentModel;
using System.Runtime.Serialization;
using Support;

namespace SolroTro.ServiceInterface.DataModel
{
    public partial class MachineEvent : INotifyPropertyChanged, IHistoryElement
    {
        public MachineEvent() { }

        /// <summary>
        /// Every member has an explicit value, with Other at -1, so inserting a member doesn't
        /// shift the numbers of the others.
        /// </summary>
        public enum EnumEventId
        {
            Other = -1,
            SystemStartup = 0,
            SystemShutdown = 1,
            ProductionStart = 2,
            ProductionStop = 3,
            ProductionEnd = 4,
            PartCount = 5,
            EmergencyOn = 6,
            EmergencyOff = 7,
            PreventiveMaintenance = 8,
            APLEcho = 9,
            APLFault = 10,
            APLMessage16F7 = 11,
            APLMessage2F00 = 12,
            APLMessage2F01 = 13,
            APLMessage32E7 = 14,
            APLMessageOpSuccessfullyEnded = 15,
            APLStop = 16,
            APLWarning = 17,
            MACHINE_ERROR = 18,
            MACHINE_READY = 19,
            MACHINE_STARTED = 20,
            MACHINE_STOPPED = 21,
            OPERATION_COMPLETE = 22,
            OPERATION_ERROR = 23,
            OPERATION_STARTED = 24,
            OPERATION_STATUS = 25
        }

        private EnumEventId eventId;
        private string message;
        private long timeStamp;
        
        [DataMemberAttribute()]
        public EnumEventId EventId
        {
            get { return this.eventId; }
            set { this.eventId = value; this.OnPropertyChanged("EventId"); }
        }

        [DataMemberAttribute()]
        public string Message
        {
            get { return this.message; }
            set { this.message = value; this.OnPropertyChanged("Message"); }
        }

        [IgnoreDataMember]
        public System.DateTime Time
        {
            get { return this.FromTimeStamp(this.TimeStamp); }
            set { this.TimeStamp = this.ToTimeStamp(value); }
        }

        /// <summary>
        /// Subtracts an Int64 offset from the ticks and divides by an Int32 read from
        /// PackedResourceReader. Integer division truncates toward zero, so leftover ticks below
        /// one unit are dropped (25 / 10 gives 2).
        /// </summary>
        private long ToTimeStamp(System.DateTime time)
        {
            return (time.Ticks - PackedResourceReader.ReadInt64(52)) / PackedResourceReader.ReadInt32(60);
        }

        /// <summary>
        /// Maps back by multiplying by an Int32 and adding an Int64, both read from
        /// PackedResourceReader. The DateTime constructor throws ArgumentOutOfRangeException if the
        /// result falls outside its tick range.
        /// </summary>
        private System.DateTime FromTimeStamp(long stamp)
        {
            return new System.DateTime(stamp * PackedResourceReader.ReadInt32(64) + PackedResourceReader.ReadInt64(68));
        }

        [DataMemberAttribute()]
        public long TimeStamp
        {
            get { return this.timeStamp; }
            set { this.timeStamp = value; this.OnPropertyChanged("TimeStamp"); }
        }

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(string _PropertyName)
        {
            PropertyChangedEventHandler p = this.PropertyChanged;
            if (p != null) p(this, new PropertyChangedEventArgs(_PropertyName));
        }

        #endregion
    }
}
