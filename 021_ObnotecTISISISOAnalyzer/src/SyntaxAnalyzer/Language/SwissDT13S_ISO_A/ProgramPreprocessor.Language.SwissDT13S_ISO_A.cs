/*
 * Reads G800-style settings from parsed syntax elements, keyed by parameter label, into a
 * variable-initialization function, then fills unset values with defaults. Each recognised key
 * takes the value of the first element in its list, converted by GetFunctionParameter, and marks
 * that element's label as confirmed. After the loop, double settings still NaN and int settings
 * whose key was absent receive GetDefaultDoubleValue or GetDefaultIntValue results. The filter
 * setting applies only when the function is a VariableInitializationPart.
 */
using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.Functions; using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.InitializePart;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data; using Obnotec.TISIS.ISOAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT13S_ISO_A
{

    public partial class SwissDT13S_ISO_A : ISOFanucTypeA
    {
        protected void DecodeG800Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            // The direct cast throws InvalidCastException for any function that is not a
            // VariableInitializationPartBase.
            var Function = (VariableInitializationPartBase) _Function;
            foreach (var KeyValuePair in _SyntaxCodeElements)
            {
                // Only the first element of each key's list is read and confirmed; further
                // elements under the same key stay unconfirmed. First() throws on an empty list.
                if (KeyValuePair.Key == "FEEDRATEAC")
                {
                    Function.FeedratesCornering = GetFunctionParameter<double>(KeyValuePair.Key, KeyValuePair.Value.First().Value);
                    KeyValuePair.Value.First().LabelConfirmed = true;
                }
                else if (KeyValuePair.Key == "FRCDEF")
                {
                    Function.CorneringFeedrateOverride = GetFunctionParameter<double>(KeyValuePair.Key, KeyValuePair.Value.First().Value);
                    KeyValuePair.Value.First().LabelConfirmed = true;
                }
                else if (KeyValuePair.Key == "KVSET")
                {
                    Function.VelocityFeedForwardControl = GetFunctionParameter<double>(KeyValuePair.Key, KeyValuePair.Value.First().Value);
                    KeyValuePair.Value.First().LabelConfirmed = true;
                }
                else if (KeyValuePair.Key == "MOILCOMP")
                {
                    Function.VelocityDependentMachineErrorCompensationLimit = GetFunctionParameter<double>(KeyValuePair.Key, KeyValuePair.Value.First().Value);
                    KeyValuePair.Value.First().LabelConfirmed = true;
                }
                else if (KeyValuePair.Key == "G1A")
                {
                    Function.GeomProgVelocityFeedForwardControl = GetFunctionParameter<double>(KeyValuePair.Key, KeyValuePair.Value.First().Value);
                    KeyValuePair.Value.First().LabelConfirmed = true;
                }
                else if (KeyValuePair.Key == "G800PARAM6")
                {
                    Function.AccelerationFeedForwardControl = GetFunctionParameter<double>(KeyValuePair.Key, KeyValuePair.Value.First().Value);
                    KeyValuePair.Value.First().LabelConfirmed = true;
                }
                else if (KeyValuePair.Key == "G800PARAM7")
                {
                    Function.GeomProgAccelerationFeedForwardControl = GetFunctionParameter<double>(KeyValuePair.Key, KeyValuePair.Value.First().Value);
                    KeyValuePair.Value.First().LabelConfirmed = true;
                }
                else if (KeyValuePair.Key == "KENABLE")
                {
                    // This and MOILCOK are converted as int; the other settings are converted as
                    // double.
                    Function.VelocityDependentMachineCompensationOption = GetFunctionParameter<int>(KeyValuePair.Key, KeyValuePair.Value.First().Value);
                    KeyValuePair.Value.First().LabelConfirmed = true;
                }
                else if (KeyValuePair.Key == "MOILCOK")
                {
                    Function.VelocityDependentMachineCompensationAxisOption = GetFunctionParameter<int>(KeyValuePair.Key, KeyValuePair.Value.First().Value);
                    KeyValuePair.Value.First().LabelConfirmed = true;
                }
                else if (Function is VariableInitializationPart)
                {
                    if (KeyValuePair.Key == "G800FILTER1")
                    {
                        (Function as VariableInitializationPart).VelocityFeedForwardFilter1 = GetFunctionParameter<double>(KeyValuePair.Key, KeyValuePair.Value.First().Value);
                        KeyValuePair.Value.First().LabelConfirmed = true;
                    }
                }
            }

            // NaN marks an unset double, so any double setting still NaN after the loop takes its
            // default, whatever the reason it is NaN. For example, if the elements hold only
            // FEEDRATEAC, the six other double settings are checked here and in the next lines,
            // and any that are NaN get defaults.
            if (double.IsNaN(Function.FeedratesCornering)) Function.FeedratesCornering = GetDefaultDoubleValue("FEEDRATEAC");
            if (double.IsNaN(Function.CorneringFeedrateOverride)) Function.CorneringFeedrateOverride = GetDefaultDoubleValue("FRCDEF");
            if (double.IsNaN(Function.VelocityFeedForwardControl)) Function.VelocityFeedForwardControl = GetDefaultDoubleValue("KVSET");
            if (double.IsNaN(Function.VelocityDependentMachineErrorCompensationLimit)) Function.VelocityDependentMachineErrorCompensationLimit = GetDefaultDoubleValue("MOILCOMP");
            if (double.IsNaN(Function.GeomProgVelocityFeedForwardControl)) Function.GeomProgVelocityFeedForwardControl = GetDefaultDoubleValue("G1A");
            if (double.IsNaN(Function.AccelerationFeedForwardControl)) Function.AccelerationFeedForwardControl = GetDefaultDoubleValue("G800PARAM6");
            if (double.IsNaN(Function.GeomProgAccelerationFeedForwardControl)) Function.GeomProgAccelerationFeedForwardControl = GetDefaultDoubleValue("G800PARAM7");
            // An int has no NaN, so whether the key exists decides instead. When KENABLE is
            // present, the parsed value stays, even if it equals the default.
            if (!_SyntaxCodeElements.ContainsKey("KENABLE")) Function.VelocityDependentMachineCompensationOption = GetDefaultIntValue("KENABLE");
            if (!_SyntaxCodeElements.ContainsKey("MOILCOK")) Function.VelocityDependentMachineCompensationAxisOption = GetDefaultIntValue("MOILCOK");
            // The type check keeps the filter default off function types that lack this property,
            // matching the restriction in the loop.
            if (Function is VariableInitializationPart && double.IsNaN((Function as VariableInitializationPart).VelocityFeedForwardFilter1)) (Function as VariableInitializationPart).VelocityFeedForwardFilter1 = GetDefaultDoubleValue("G800FILTER1");
        }
    }
}
