// Leading words of the cycles' parameter messages (error / warning), hidden texts: every read throws.
namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    internal static partial class ValueConstants
    {
        internal static string StrFunctionError { get { throw new System.NotSupportedException("ValueConstants.StrFunctionError is a hidden text."); } }

        internal static string StrFunctionWarning { get { throw new System.NotSupportedException("ValueConstants.StrFunctionWarning is a hidden text."); } }
    }
}
