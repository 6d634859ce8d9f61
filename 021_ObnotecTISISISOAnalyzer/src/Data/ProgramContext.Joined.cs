namespace Obnotec.TISIS.ISOAnalyzer.Data
{
    public partial class ProgramContext
    {
        /// <summary>
        /// The analysed program uses paths (<see cref="ProgramDefinition.HasPaths"/>).
        /// </summary>
        public bool HasPaths { get; set; }
    }
}
