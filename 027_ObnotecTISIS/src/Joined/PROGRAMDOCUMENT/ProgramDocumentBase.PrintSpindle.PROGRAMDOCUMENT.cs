// The per-spindle print option the program document's print dialog reads
// (ProgramDocumentBase.ShowPrintDialog.cs: Application.Options.Get<Spindle>(EnumOption.PrintPerSpindle) == Spindle.Both
// prints in one column). Nested in the document so that the name does not hide the machine structure's
// Spindle elsewhere in the namespace. Both is the one member the code names; its value 1 is declared here
// (not given by the code) so that an option never set (0) does not read as Both.
namespace Obnotec.TISIS.Document
{
    public abstract partial class ProgramDocumentBase
    {
        /// <summary>Which spindles a print covers.</summary>
        public enum Spindle
        {
            Both = 1,
        }
    }
}
