namespace Obnotec.ISIS.ISOAnalyzer.Data.Functions
{
    /// <summary>
    /// Named arguments the ISO assistants of the main program read from the attribute
    /// (027 ISOAssistantBase) and hand on to their parameters; no attribute sets them yet.
    /// </summary>
    public partial class MacroParametersAttribute
    {
        public string ShortName { get; set; }

        public string ExtendedPath { get; set; }

        public string CheckText { get; set; }
    }
}
