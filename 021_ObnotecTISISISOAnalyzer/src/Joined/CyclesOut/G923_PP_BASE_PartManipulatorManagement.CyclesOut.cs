// Flag the G923 post-processor cycle passes to its parameter readers.
namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    public abstract partial class G923_PP_BASE_PartManipulatorManagement
    {
        /// <summary>
        /// The count of programmed H/O/Q/S/V (and extra) letters is checked by CheckFunctionType before the letters are
        /// read, and every letter is declared optional (IsOptional = true), so the readers take each letter as optional.
        /// </summary>
        protected bool CheckParameterCount { get { return true; } }
    }
}
