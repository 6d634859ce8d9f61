// The exception report G987_PP_TorqueControlMachining makes for a block with no axis or with too many axes.
using System.Collections.Generic;
using Obnotec.TISIS.ISOAnalyzer.Macros;

namespace Obnotec.ISIS.ISOAnalyzer.Common.Exceptions
{
    internal static class CNexusException
    {
        /// <summary>
        /// Records the localized exception of the line in the function's result without stopping it (SetWarning, as the
        /// siblings report their parameter checks through Holder53.Report); the cycle goes on after the report.
        /// </summary>
        internal static void HandleException(MacroFunctionBase _Function, string _LocalizationText, List<object> _Values)
        {
            MacroFunctionBase.CycleAccess.SetWarning(_Function, _LocalizationText, _Values);
        }
    }
}
