// The error list (AdvancedProgramingErrorControl) selects the faulty line in the
// editor at index Offset - TextEditorConstants.OFFSETPROGRAM: the error carries the offset of its
// program editor beside its channel and line.
namespace Obnotec.TISIS.ProgramingError
{
    public abstract partial class ProgramingErrorBase
    {
        /// <summary>Offset of the program editor the error belongs to (editor index + OFFSETPROGRAM).</summary>
        public int Offset { get; set; }
    }
}
