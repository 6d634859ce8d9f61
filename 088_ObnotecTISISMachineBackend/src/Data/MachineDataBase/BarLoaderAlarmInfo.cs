using TISIS.MachineBackend.Access.Data;

namespace Obnotec.TISIS.MachineBackend.Data.MachineDataBase
{
    /// <summary>
    /// Defines the Alarm Information for each Module
    /// </summary>
    public partial class BarLoaderAlarmInfo
    {
        /// <summary>
        /// Alarm Active
        /// </summary>
        private PooledSingleValueData<bool> alarm;
        /// <summary>
        /// Alarm message with index and priority
        /// </summary>
        private string messageText;

        /// <summary>
        /// Constructor of the class
        /// </summary>
        public BarLoaderAlarmInfo()
        {
        }

        /// <summary>
        /// Gets or sets the Alarm Active
        /// </summary>
        public PooledSingleValueData<bool> Alarm
        {
            get
            {
                return this.alarm;
            }
            // Alarm holds a reference to the pooled value object; it is null until a value is
            // assigned.
            set
            {
                this.alarm = value;
            }
        }

        /// <summary>
        /// Gets or sets the Alarm message with index and priority
        /// </summary>
        public string MessageText
        {
            get
            {
                return this.messageText;
            }
            set
            {
                this.messageText = value;
            }
        }
    }
}
