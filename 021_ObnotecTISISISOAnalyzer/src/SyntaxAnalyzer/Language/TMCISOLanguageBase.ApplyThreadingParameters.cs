/*
 * Copies the parsed address values of a G978_PP_MultipleThreading call into that function's cycle
 * parameters, one key at a time. The dictionary maps an address name to the code elements parsed
 * for it. For each recognised name, the first element is wrapped, converted to int or double by
 * GetFunctionParameter, and stored under the same name. The same element is then flagged through
 * BothHolder63, using an integer read from EmbeddedDataReader. Names that match no branch are
 * skipped without any error.
 */
namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
    using Obnotec.TISIS.ISOAnalyzer.Cycles;
    using Obnotec.TISIS.ISOAnalyzer.Data;
    using Obnotec.TISIS.ISOAnalyzer.Functions;
    using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
    using System.Collections.Generic;
    using System.Linq;

    public abstract partial class TMCISOLanguageBase : ISOFanucTypeC
    {

        /// <summary>
        /// The function argument must be a G978_PP_MultipleThreading, because the direct cast below
        /// throws InvalidCastException for any other type. Parameters are set in the dictionary's
        /// enumeration order, and no branch reads a value that another branch has set.
        /// </summary>
        private void ApplyThreadingParameters(IInterpretableFunction function, IDictionary<string, List<SyntaxAnalyserCodeElement>> parameterDictionary, ProgramContext programContext)
        {
            var processFunction = (G978_PP_MultipleThreading) function;
            // Each entry is handled on its own, and no branch leaves the loop early. A key with no
            // branch is ignored, so a misspelled address never reaches the cycle.
            foreach (var keyValuePair in parameterDictionary)
            {
                var key = keyValuePair.Key;

                // Every branch follows the same two steps. The first step stores the converted
                // value under the key's own name on
                // ServiceLocator.DateRange.AsCycle(processFunction). The second step calls SetFlag
                // on the same code element with true when the EmbeddedDataReader integer is
                // non-zero.
                if (key == "A")
                {
                    // Only First() of each list is used, so extra elements parsed for a repeated
                    // address are dropped. An empty list makes First() throw
                    // InvalidOperationException before anything is set for that key. A is read as
                    // double.
                    ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(processFunction), "A", this.GetFunctionParameter<double>(key, ServiceLocator.ParameterValueWrapper.Wrap(keyValuePair.Value.First())));
                    // Each branch reads its own EmbeddedDataReader argument, rising by 4 per
                    // branch in test order from 23480 here to 23540 in the last branch.
                    ServiceLocator.BothHolder63.SetFlag(keyValuePair.Value.First(), ServiceLocator.EmbeddedDataReader.GetInt(23480) != 0);
                }
                else if (key == "I")
                {
                    // I, J, B and R_3087 are converted with GetFunctionParameter<int>. A, U, W,
                    // R_3091, R_64088, R_3092, R_3093, R_3094 and R_3088 use double. The target
                    // type decides how the wrapped element is interpreted, so changing the generic
                    // argument changes the stored value's type.
                    ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(processFunction), "I", this.GetFunctionParameter<int>(key, ServiceLocator.ParameterValueWrapper.Wrap(keyValuePair.Value.First())));
                    ServiceLocator.BothHolder63.SetFlag(keyValuePair.Value.First(), ServiceLocator.EmbeddedDataReader.GetInt(23484) != 0);
                }
                else if (key == "J")
                {
                    ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(processFunction), "J", this.GetFunctionParameter<int>(key, ServiceLocator.ParameterValueWrapper.Wrap(keyValuePair.Value.First())));
                    ServiceLocator.BothHolder63.SetFlag(keyValuePair.Value.First(), ServiceLocator.EmbeddedDataReader.GetInt(23488) != 0);
                }
                else if (key == "B")
                {
                    ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(processFunction), "B", this.GetFunctionParameter<int>(key, ServiceLocator.ParameterValueWrapper.Wrap(keyValuePair.Value.First())));
                    ServiceLocator.BothHolder63.SetFlag(keyValuePair.Value.First(), ServiceLocator.EmbeddedDataReader.GetInt(23492) != 0);
                }
                else if (key == "U")
                {
                    ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(processFunction), "U", this.GetFunctionParameter<double>(key, ServiceLocator.ParameterValueWrapper.Wrap(keyValuePair.Value.First())));
                    ServiceLocator.BothHolder63.SetFlag(keyValuePair.Value.First(), ServiceLocator.EmbeddedDataReader.GetInt(23496) != 0);
                }
                else if (key == "R_3091")
                {
                    ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(processFunction), "R_3091", this.GetFunctionParameter<double>(key, ServiceLocator.ParameterValueWrapper.Wrap(keyValuePair.Value.First())));
                    ServiceLocator.BothHolder63.SetFlag(keyValuePair.Value.First(), ServiceLocator.EmbeddedDataReader.GetInt(23500) != 0);
                }
                else if (key == "R_64088")
                {
                    ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(processFunction), "R_64088", this.GetFunctionParameter<double>(key, ServiceLocator.ParameterValueWrapper.Wrap(keyValuePair.Value.First())));
                    ServiceLocator.BothHolder63.SetFlag(keyValuePair.Value.First(), ServiceLocator.EmbeddedDataReader.GetInt(23504) != 0);
                }
                else if (key == "W")
                {
                    ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(processFunction), "W", this.GetFunctionParameter<double>(key, ServiceLocator.ParameterValueWrapper.Wrap(keyValuePair.Value.First())));
                    ServiceLocator.BothHolder63.SetFlag(keyValuePair.Value.First(), ServiceLocator.EmbeddedDataReader.GetInt(23508) != 0);
                }
                else if (key == "R_3092")
                {
                    ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(processFunction), "R_3092", this.GetFunctionParameter<double>(key, ServiceLocator.ParameterValueWrapper.Wrap(keyValuePair.Value.First())));
                    ServiceLocator.BothHolder63.SetFlag(keyValuePair.Value.First(), ServiceLocator.EmbeddedDataReader.GetInt(23512) != 0);
                }
                else if (key == "R_3093")
                {
                    ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(processFunction), "R_3093", this.GetFunctionParameter<double>(key, ServiceLocator.ParameterValueWrapper.Wrap(keyValuePair.Value.First())));
                    ServiceLocator.BothHolder63.SetFlag(keyValuePair.Value.First(), ServiceLocator.EmbeddedDataReader.GetInt(23516) != 0);
                }
                else if (key == "R_3094")
                {
                    ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(processFunction), "R_3094", this.GetFunctionParameter<double>(key, ServiceLocator.ParameterValueWrapper.Wrap(keyValuePair.Value.First())));
                    ServiceLocator.BothHolder63.SetFlag(keyValuePair.Value.First(), ServiceLocator.EmbeddedDataReader.GetInt(23520) != 0);
                }
                else if (key == "R_3087")
                {
                    // R_3087 is the only R_ key converted as int, unlike the R_ keys around it.
                    ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(processFunction), "R_3087", this.GetFunctionParameter<int>(key, ServiceLocator.ParameterValueWrapper.Wrap(keyValuePair.Value.First())));
                    ServiceLocator.BothHolder63.SetFlag(keyValuePair.Value.First(), ServiceLocator.EmbeddedDataReader.GetInt(23524) != 0);
                }
                else if (key == "R_3088")
                {
                    ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(processFunction), "R_3088", this.GetFunctionParameter<double>(key, ServiceLocator.ParameterValueWrapper.Wrap(keyValuePair.Value.First())));
                    ServiceLocator.BothHolder63.SetFlag(keyValuePair.Value.First(), ServiceLocator.EmbeddedDataReader.GetInt(23528) != 0);
                }
                else if (key == ServiceLocator.StringResources.GetMessage(9003))
                {
                    // The parameter name passed here is fetched again rather than taken from key.
                    // This only gives the same name as the key if GetMessage(9003) returns the
                    // same string on both calls. This key converts as int.
                    ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(processFunction), ServiceLocator.StringResources.GetMessage(9003), this.GetFunctionParameter<int>(key, ServiceLocator.ParameterValueWrapper.Wrap(keyValuePair.Value.First())));
                    ServiceLocator.BothHolder63.SetFlag(keyValuePair.Value.First(), ServiceLocator.EmbeddedDataReader.GetInt(23532) != 0);
                }
                else if (key == ServiceLocator.StringResources.GetMessage(2879))
                {
                    // Converted as double, and flagged from the reader argument 23536.
                    ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(processFunction), ServiceLocator.StringResources.GetMessage(2879), this.GetFunctionParameter<double>(key, ServiceLocator.ParameterValueWrapper.Wrap(keyValuePair.Value.First())));
                    ServiceLocator.BothHolder63.SetFlag(keyValuePair.Value.First(), ServiceLocator.EmbeddedDataReader.GetInt(23536) != 0);
                }
                else if (key == ServiceLocator.StringResources.GetMessage(3165))
                {
                    // Last branch, converted as double. An entry that reaches this point without
                    // matching still has no effect on the function.
                    ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(processFunction), ServiceLocator.StringResources.GetMessage(3165), this.GetFunctionParameter<double>(key, ServiceLocator.ParameterValueWrapper.Wrap(keyValuePair.Value.First())));
                    ServiceLocator.BothHolder63.SetFlag(keyValuePair.Value.First(), ServiceLocator.EmbeddedDataReader.GetInt(23540) != 0);
                }
            }
        }
    }
}
