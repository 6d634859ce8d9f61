/*
 * Copies recognised parameters from parsed code into probe-management and HF-spindle-management
 * function objects. Each method casts the interpreted function to its concrete type, walks the
 * parameter dictionary, and, for each name matching a resource-lookup string, converts the first
 * code element to an int. It stores that int on the cycle and calls BothHolder63.SetFlag on the
 * same element. Names that match no branch are skipped without error.
 */
using System.Collections.Generic;
using System.Linq;
using Singletons;
using Obnotec.TISIS.ISOAnalyzer.Cycles;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT26SII_ISO_A
{
    public partial class SwissDT26SII_ISO_A : ISOFanucTypeA
    {
        /// <summary>
        /// Handles G947_PP_ManagementProbes, which recognises three parameter names, each paired
        /// with its own embedded flag entry.
        /// </summary>
        private void ProcessProbeManagementCodes(IInterpretableFunction _currentFunction, IDictionary<string,List<SyntaxAnalyserCodeElement>> ParameterList, ProgramContext context)
        {
            // A function of any other runtime type makes this cast throw InvalidCastException.
            G947_PP_ManagementProbes currentFunction=(G947_PP_ManagementProbes)_currentFunction;
            // Dictionary order decides the order of the SetParameter calls, but each name is
            // handled on its own.
            foreach (var param in ParameterList)
            {
                var localParam=param;
                string parameterName = localParam.Key;
                // In the else-if chain, if two resource lookups returned the same text, only the
                // first matching branch would run.
                if (parameterName == StringResources.GetMessage(4852))
                {
                    // Only the first element of the list is read, so further values for the same
                    // name are ignored, and an empty list makes First() throw
                    // InvalidOperationException.
                    ParameterSetter.SetParameter(DateRange.AsCycle(currentFunction), parameterName, GetFunctionParameter<int>(parameterName, ParameterValueWrapper.Wrap(param.Value.First())));
                    // The flag is true when the embedded integer is non-zero. For example, 0 gives
                    // false and 7 gives true.
                    BothHolder63.SetFlag(param.Value.First(), EmbeddedDataReader.GetInt(52136) != 0);
                }
                else if (parameterName == StringResources.GetMessage(4855))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(currentFunction), parameterName, GetFunctionParameter<int>(parameterName, ParameterValueWrapper.Wrap(param.Value.First())));
                    BothHolder63.SetFlag(param.Value.First(), EmbeddedDataReader.GetInt(52140) != 0);
                }
                else if (parameterName == StringResources.GetMessage(9092))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(currentFunction), parameterName, GetFunctionParameter<int>(parameterName, ParameterValueWrapper.Wrap(param.Value.First())));
                    BothHolder63.SetFlag(param.Value.First(), EmbeddedDataReader.GetInt(52144) != 0);
                }
            }
        }
        /// <summary>
        /// Handles G948_PP_ManagementHFSpindles in the same way with four names. The first two
        /// names match the probe method's, but each is paired with a different embedded flag entry.
        /// </summary>
        private void ProcessHFSpindleCodes(IInterpretableFunction _currentFunction, IDictionary<string, List<SyntaxAnalyserCodeElement>> ParameterList, ProgramContext context)
        {
            // Any function that is not G948_PP_ManagementHFSpindles makes this cast throw.
            G948_PP_ManagementHFSpindles currentFunction = (G948_PP_ManagementHFSpindles)_currentFunction;
            foreach(var param in ParameterList)
            {
                var localParam = param;
                string parameterName = localParam.Key;
                if (parameterName == StringResources.GetMessage(4852))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(currentFunction), parameterName, GetFunctionParameter<int>(parameterName, ParameterValueWrapper.Wrap(param.Value.First())));
                    BothHolder63.SetFlag(param.Value.First(), EmbeddedDataReader.GetInt(52148) != 0);
                }
                else if (parameterName == StringResources.GetMessage(4855))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(currentFunction), parameterName, GetFunctionParameter<int>(parameterName, ParameterValueWrapper.Wrap(param.Value.First())));
                    BothHolder63.SetFlag(param.Value.First(), EmbeddedDataReader.GetInt(52152) != 0);
                }
                else if (parameterName == StringResources.GetMessage(2876))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(currentFunction), parameterName, GetFunctionParameter<int>(parameterName, ParameterValueWrapper.Wrap(param.Value.First())));
                    BothHolder63.SetFlag(param.Value.First(), EmbeddedDataReader.GetInt(52156) != 0);
                }
                else if (parameterName == StringResources.GetMessage(9000))
                {
                    // The last branch shares the first-element and non-zero rules of the branches
                    // above.
                    ParameterSetter.SetParameter(DateRange.AsCycle(currentFunction), parameterName, GetFunctionParameter<int>(parameterName, ParameterValueWrapper.Wrap(param.Value.First())));
                    BothHolder63.SetFlag(param.Value.First(), EmbeddedDataReader.GetInt(52160) != 0);
                }
            }
        }
    }
}
