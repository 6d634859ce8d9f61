namespace Obnotec.TISIS.ISOAnalyzer.Data
{
    public partial class ProgramDefinition
    {
        /// <summary>
        /// The program uses paths (several channel paths within one program).
        /// </summary>
        public bool HasPaths { get; set; }

        /// <summary>
        /// The paths of the program are to be analysed; otherwise the channels ignore them.
        /// </summary>
        public bool AnalyzerPaths { get; set; }

        /// <summary>
        /// Variables and axes that no store or channel declares are accepted instead of reported.
        /// </summary>
        public bool IsPermissive { get; set; }

        /// <summary>
        /// Mode of the program, copied into every channel state at the start of an analysis.
        /// </summary>
        public int ProgramMode { get; set; }
    }
}
