namespace Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure
{
    /// <summary>Name of a channel, as the analyzer's subprogram call writes it in the program header.</summary>
    public partial class Channel
    {
        /// <summary>Name of the channel.</summary>
        public string Name { get; set; }
    }
}
