namespace Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure
{
    /// <summary>The main program's gantt and resource graph names for the axis CNC name, list place and presence.</summary>
    public partial class Axis
    {
        /// <summary>The axis's name on the CNC, under which the resource graph lists it (<see cref="MachineElementBase.Name"/>).</summary>
        public string CNCName
        {
            get { return Name; }
        }

        /// <summary>Axes with a resource graph are the ones the resource graph offers.</summary>
        public bool IsVisualizable
        {
            get { return HasResourceGraph; }
        }

        /// <summary>Place of the axis in the resource lists (0 unless the machine sets it).</summary>
        public int Order { get; set; }

        /// <summary>An axis that stands on the machine (<see cref="IsPresent"/>).</summary>
        public bool IsActive
        {
            get { return IsPresent; }
        }
    }
}
