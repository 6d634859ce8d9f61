namespace Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure
{
    /// <summary>
    /// Axis data the ISO analyzer (021) reads.
    /// </summary>
    public partial class Axis
    {
        /// <summary>
        /// Axis this one is associated with in the channel's geometry list, if any.
        /// </summary>
        public Axis AssociatedAxis { get; set; }

        /// <summary>
        /// Index of the axis inside the channel's geometry list.
        /// </summary>
        public int AssociatedAxisIndex { get; set; }

        /// <summary>
        /// Name of the axis on the machine's construction sheet.
        /// </summary>
        public string ConstructionSheetName { get; set; }
    }
}
