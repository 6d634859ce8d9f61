using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using Support;

namespace SolroTro.ServiceInterface.DataModel
{
    /// <summary>
    /// Machine alarm or message with its ID, path, text and state; like MachineEvent, only
    /// TimeStamp travels over the wire, and Time converts to and from it.
    /// </summary>
    [DataContract]
    public partial class Alarm : INotifyPropertyChanged, IHistoryElement, ICloneable
    {
        public Alarm() { }

        public enum EnumAlarmType
        {
            ALARM,
            MESSAGE,
            OBNOTEC,
            Sdf
        }

        public enum EnumAlarmState
        {
            UP,
            DOWN,
            Set = UP
        }

        private long alarmID;
        private EnumAlarmType type;
        private EnumAlarmState state;
        private int path;
        private string message;
        private long timeStamp;

        [DataMember]
        public long AlarmID
        {
            get { return this.alarmID; }
            set { this.alarmID = value; this.OnPropertyChanged("AlarmID"); }
        }

        [DataMember]
        public EnumAlarmType Type
        {
            get { return this.type; }
            set { this.type = value; this.OnPropertyChanged("Type"); }
        }

        [DataMember]
        public EnumAlarmState State
        {
            get { return this.state; }
            set { this.state = value; this.OnPropertyChanged("State"); }
        }

        [DataMember]
        public int Path
        {
            get { return this.path; }
            set { this.path = value; this.OnPropertyChanged("Path"); }
        }

        [DataMember]
        public string Message
        {
            get { return this.message; }
            set { this.message = value; this.OnPropertyChanged("Message"); }
        }

        [IgnoreDataMember]
        public DateTime Time
        {
            get { return this.FromTimeStamp(this.TimeStamp); }
            set { this.TimeStamp = this.ToTimeStamp(value); }
        }

        private long ToTimeStamp(DateTime time)
        {
            return (time.Ticks - PackedResourceReader.ReadInt64(52)) / PackedResourceReader.ReadInt32(60);
        }

        private DateTime FromTimeStamp(long stamp)
        {
            return new DateTime(stamp * PackedResourceReader.ReadInt32(64) + PackedResourceReader.ReadInt64(68));
        }

        [DataMember]
        public long TimeStamp
        {
            get { return this.timeStamp; }
            set { this.timeStamp = value; this.OnPropertyChanged("TimeStamp"); }
        }

        /// <summary>
        /// Copy of the values; the copy has no PropertyChanged subscribers.
        /// </summary>
        public object Clone()
        {
            Alarm clone = (Alarm)this.MemberwiseClone();
            clone.PropertyChanged = null;
            return clone;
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
