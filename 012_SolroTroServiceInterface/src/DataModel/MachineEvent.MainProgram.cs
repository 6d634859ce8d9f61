namespace SolroTro.ServiceInterface.DataModel
{
    /// <summary>The event's ID and description under the names the main program's history views give them.</summary>
    public partial class MachineEvent
    {
        public EnumEventId EventID
        {
            get { return this.EventId; }
            set { this.EventId = value; }
        }

        /// <summary>The event's ID (<see cref="EventId"/>), as the event formatter names it.</summary>
        public EnumEventId EventCode
        {
            get { return this.EventId; }
        }

        /// <summary>The event's text (<see cref="Message"/>).</summary>
        public string EventDescription
        {
            get { return this.Message; }
        }
    }
}
