using System.Runtime.Serialization;

namespace SolroTro.ServiceInterface.DataModel
{
    /// <summary>
    /// The alarm's kind of history entry, its code and number and its ID under the names the main
    /// program's alarm and history views give them.
    /// </summary>
    public partial class Alarm
    {
        /// <summary>The history an alarm entry belongs to.</summary>
        public enum EnumObjectType
        {
            ActiveAlarmsHistory,
            SystemAlarmsHistory,
            PreventiveMaintenanceEvent
        }

        private EnumObjectType objectType;
        private long code;
        private long number;

        [DataMember]
        public EnumObjectType ObjectType
        {
            get { return this.objectType; }
            set { this.objectType = value; this.OnPropertyChanged("ObjectType"); }
        }

        /// <summary>The alarm code (9700 marks a description entry).</summary>
        [DataMember]
        public long Code
        {
            get { return this.code; }
            set { this.code = value; this.OnPropertyChanged("Code"); }
        }

        /// <summary>The alarm number shown next to the code.</summary>
        [DataMember]
        public long Number
        {
            get { return this.number; }
            set { this.number = value; this.OnPropertyChanged("Number"); }
        }

        private int errorType;

        /// <summary>The error type the machine reports (7 marks a warning-only entry in the pilot).</summary>
        [DataMember]
        public int ErrorType
        {
            get { return this.errorType; }
            set { this.errorType = value; this.OnPropertyChanged("ErrorType"); }
        }

        /// <summary>The alarm's ID (<see cref="AlarmID"/>).</summary>
        public long ID
        {
            get { return this.AlarmID; }
        }
    }
}
