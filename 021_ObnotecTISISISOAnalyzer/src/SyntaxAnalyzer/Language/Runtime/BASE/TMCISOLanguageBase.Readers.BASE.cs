using System;
using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.TISIS.ISOAnalyzer.Macros;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
    public abstract partial class TMCISOLanguageBase
    {
        /// <summary>The key of the probe alignment word of G943 (TMCISOLanguageBase.BucketsProbesAndHFSpindles.cs): a hidden constant, not available.</summary>
        private static string PPM_PPR_ALIGNPROBE
        {
            get { throw new NotSupportedException("TMCISOLanguageBase.PPM_PPR_ALIGNPROBE: hidden constant, not available."); }
        }

        /// <summary>
        /// The machine model's routine and parameter values by number, which the metarray decoder (TMCISOLanguageBase.DecodeG980Function.cs) takes as
        /// defaults: hidden constants of the machine model, so this reader throws.
        /// </summary>
        private static class ModelCncHelper
        {
            internal static IDictionary<int, string> RoutineAxisNameValues
            {
                get { throw new NotSupportedException("ModelCncHelper.RoutineAxisNameValues: hidden constants, not available."); }
            }

            internal static IDictionary<int, string> ParameterAxisNameValues
            {
                get { throw new NotSupportedException("ModelCncHelper.ParameterAxisNameValues: hidden constants, not available."); }
            }
        }

        /// <summary>
        /// The stored settings the output decoder (TMCISOLanguageBase.DecodeG990Function.cs) falls back on for the parameters a block leaves out: a
        /// parameter counts as given when it has a value; where the stored setting of a name comes from is not shown, so reading it
        /// is not available.
        /// </summary>
        private static class ContextRetriever
        {
            internal static bool HasContextParameter(FunctionParameter _Parameter)
            {
                return _Parameter != null && _Parameter.HasValue;
            }

            internal static string GetContextParameter(string _Name)
            {
                throw new NotSupportedException("ContextRetriever.GetContextParameter: target not determined");
            }
        }
    }

    /// <summary>The named values the G943 decoder (TMCISOLanguageBase.BucketsProbesAndHFSpindles.cs) gives a cycle, kept as the cycle's parameters under that name.</summary>
    internal static class CycleVariableNames
    {
        extension(MacroFunctionBase _Cycle)
        {
            internal void SetVariableValue(string _Name, FunctionParameter _Value)
            {
                Singletons.ParameterSetter.SetParameter(_Cycle, _Name, _Value);
            }
        }
    }
}
