namespace Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure
{
    /// <summary>The main program's resource graph names for the spindle's CNC name and list place.</summary>
    public partial class Spindle
    {
        public string CNCName
        {
            get { return Name; }
        }

        /// <summary>Place of the spindle in the resource lists (0 unless the machine sets it).</summary>
        public int Order { get; set; }
    }
}
