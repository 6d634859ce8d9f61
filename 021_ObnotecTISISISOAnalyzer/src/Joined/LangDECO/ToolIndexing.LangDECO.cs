namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase
{
    /// <summary>
    /// Values the tool-indexing decoder of EvoDECO32ISO_10 (EvoDECO32ISO_10.EmitFunctionParameters.cs) keeps on the indexing that it does not
    /// declare (its P, M and S addresses), and whether the block programmed each.
    /// </summary>
    public partial class ToolIndexing
    {
        public DecodedValue<int> PartCounterNumber { get; set; }
        public DecodedValue<int> MagazineNumber { get; set; }
        public DecodedValue<double> SecondToolOffsetNumber { get; set; }
        public bool HasToolNumber { get; set; }
        public bool HasPartCounterNumber { get; set; }
        public bool HasMagazine { get; set; }
        public bool HasSecondToolOffsetNumber { get; set; }
    }
}
