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

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    // Members the machine variants of the G923 post-processor cycle (G923_PP_EvoDECO10/16) call.
    public abstract partial class G923_PP_BASE_PartManipulatorManagement
    {
        /// <summary>True when the letter was programmed in the block (<see cref="ParameterHasValue"/>).</summary>
        protected bool HasParameter(string _Letter) { return ParameterHasValue(_Letter); }

        /// <summary>
        /// Reads the parameter a numbered id names (1080, 1083, 1086, 1092: the J, K, L, N states); the ids are
        /// hidden constants, so the read stays behind a throwing reader.
        /// </summary>
        protected void GetParameter(int _ParameterId, out int _Value)
        {
            throw new System.NotSupportedException("Parameter id " + _ParameterId + " is a hidden constant.");
        }

        /// <summary>Adds a step (a resource text) to the work plane of spindle 2; no member stands for that plane.</summary>
        protected void AddItemToWorkPlaneSpindle2(string _Item)
        {
            throw new System.NotSupportedException("target not determined");
        }
    }

    /// <summary>Resource texts the G923 post-processor variants name by number; hidden, so the reader throws.</summary>
    internal static class Singleton
    {
        internal static class Resources
        {
            internal static string GetResourceElementName(int _Id)
            {
                throw new System.NotSupportedException("Resource text " + _Id + " is hidden.");
            }
        }
    }
}
