namespace Obnotec.ISIS.ISOAnalyzer.Data
{
    /// <summary>
    /// Limits of the step graph the analyzer builds over the synchronised steps of all channels.
    /// </summary>
    public static class AnalyzerConfig
    {
        /// <summary>
        /// A program with this many steps or fewer gets no step graph.
        /// </summary>
        public static int StepsCompareBefore { get; set; }

        /// <summary>
        /// A step of a linked channel is joined to the node this many positions after the node of
        /// that channel that ends with it.
        /// </summary>
        public static int StepsAnalyzeBefore { get; set; }

        /// <summary>
        /// Number of nodes at the end of the node list that no link may reach.
        /// </summary>
        public static int StepsAnalyzeAfter { get; set; }
    }
}
