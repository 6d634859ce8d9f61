/*
 * Copies values from a parsed cycle call onto a part-manipulator cycle object. The method walks
 * the dictionary of parameter names to code elements and matches each name against a fixed set of
 * resource strings. On a match, it converts the first code element to an int, or a double for one
 * key, and stores it through ParameterSetter. After each store it marks that same code element
 * through BothHolder63 with a flag read from embedded data. Names that match none of the keys are
 * passed over.
 */
using System.Collections.Generic;
using System.Linq;
using Singletons;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.TMCChannelLanguage;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.EvoDECO10_10
{
    public partial class EvoDECO10ISO_10 : TMCISOLanguageSwissMachine4Channel
    {
        /// <summary>
        /// The function must be a G923_PP_EvoDECO10_PartManipulatorManagement, and parameters maps
        /// each parameter name to the code elements parsed for it.
        /// </summary>
        private void ApplyCycleParameters(global::Obnotec.TISIS.ISOAnalyzer.Functions.IInterpretableFunction function, global::System.Collections.Generic.IDictionary<string,global::System.Collections.Generic.List<global::Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data.SyntaxAnalyserCodeElement>> parameters, global::Obnotec.TISIS.ISOAnalyzer.Data.ProgramContext context)
        {
            // This is a direct cast, so any other IInterpretableFunction type throws
            // InvalidCastException here, before any parameter is applied.
            global::Obnotec.TISIS.ISOAnalyzer.Cycles.G923_PP_EvoDECO10_PartManipulatorManagement manipulator = (global::Obnotec.TISIS.ISOAnalyzer.Cycles.G923_PP_EvoDECO10_PartManipulatorManagement) function;

            // Each entry is handled on its own, so the dictionary's enumeration order does not
            // change which values end up set.
            foreach (var parameter in parameters) {
                // String == is an ordinal, case-sensitive match. The first branch whose resource
                // string equals the key wins, and a key with no match falls through every branch
                // without effect.
                if (parameter.Key == StringResources.ReadString(9074)) {
                    // First() uses only the first code element in the list, so an empty list
                    // throws InvalidOperationException and any further elements are ignored. The
                    // converted value is stored on the cycle under the same key name it arrived
                    // with.
                    ParameterSetter.SetParameter(DateRange.AsCycle(manipulator), parameter.Key, GetFunctionParameter<int>(parameter.Key, ParameterValueWrapper.Wrap(parameter.Value.First())));
                    // The flag is true when the stored int is nonzero. The ReadInt32 arguments
                    // rise by four per branch, from 36244 here to 36296 in the last, so each key
                    // reads its own stored flag. For example, a key equal to ReadString(9080) is
                    // converted as an int and flagged from ReadInt32(36252).
                    BothHolder63.SetFlag(parameter.Value.First(), EmbeddedDataReader.ReadInt32(36244) != 0);
                } else if (parameter.Key == StringResources.ReadString(9077)) {
                    ParameterSetter.SetParameter(DateRange.AsCycle(manipulator), parameter.Key, GetFunctionParameter<int>(parameter.Key, ParameterValueWrapper.Wrap(parameter.Value.First())));
                    BothHolder63.SetFlag(parameter.Value.First(), EmbeddedDataReader.ReadInt32(36248) != 0);
                } else if (parameter.Key == StringResources.ReadString(9080)) {
                    ParameterSetter.SetParameter(DateRange.AsCycle(manipulator), parameter.Key, GetFunctionParameter<int>(parameter.Key, ParameterValueWrapper.Wrap(parameter.Value.First())));
                    BothHolder63.SetFlag(parameter.Value.First(), EmbeddedDataReader.ReadInt32(36252) != 0);
                } else if (parameter.Key == StringResources.ReadString(9083)) {
                    ParameterSetter.SetParameter(DateRange.AsCycle(manipulator), parameter.Key, GetFunctionParameter<int>(parameter.Key, ParameterValueWrapper.Wrap(parameter.Value.First())));
                    BothHolder63.SetFlag(parameter.Value.First(), EmbeddedDataReader.ReadInt32(36256) != 0);
                } else if (parameter.Key == StringResources.ReadString(9086)) {
                    ParameterSetter.SetParameter(DateRange.AsCycle(manipulator), parameter.Key, GetFunctionParameter<int>(parameter.Key, ParameterValueWrapper.Wrap(parameter.Value.First())));
                    BothHolder63.SetFlag(parameter.Value.First(), EmbeddedDataReader.ReadInt32(36260) != 0);
                } else if (parameter.Key == StringResources.ReadString(7801)) {
                    ParameterSetter.SetParameter(DateRange.AsCycle(manipulator), parameter.Key, GetFunctionParameter<int>(parameter.Key, ParameterValueWrapper.Wrap(parameter.Value.First())));
                    BothHolder63.SetFlag(parameter.Value.First(), EmbeddedDataReader.ReadInt32(36264) != 0);
                } else if (parameter.Key == StringResources.ReadString(9092)) {
                    ParameterSetter.SetParameter(DateRange.AsCycle(manipulator), parameter.Key, GetFunctionParameter<int>(parameter.Key, ParameterValueWrapper.Wrap(parameter.Value.First())));
                    BothHolder63.SetFlag(parameter.Value.First(), EmbeddedDataReader.ReadInt32(36268) != 0);
                } else if (parameter.Key == StringResources.ReadString(9095)) {
                    ParameterSetter.SetParameter(DateRange.AsCycle(manipulator), parameter.Key, GetFunctionParameter<int>(parameter.Key, ParameterValueWrapper.Wrap(parameter.Value.First())));
                    BothHolder63.SetFlag(parameter.Value.First(), EmbeddedDataReader.ReadInt32(36272) != 0);
                } else if (parameter.Key == StringResources.ReadString(9614)) {
                    ParameterSetter.SetParameter(DateRange.AsCycle(manipulator), parameter.Key, GetFunctionParameter<int>(parameter.Key, ParameterValueWrapper.Wrap(parameter.Value.First())));
                    BothHolder63.SetFlag(parameter.Value.First(), EmbeddedDataReader.ReadInt32(36276) != 0);
                } else if (parameter.Key == StringResources.ReadString(9098)) {
                    ParameterSetter.SetParameter(DateRange.AsCycle(manipulator), parameter.Key, GetFunctionParameter<int>(parameter.Key, ParameterValueWrapper.Wrap(parameter.Value.First())));
                    BothHolder63.SetFlag(parameter.Value.First(), EmbeddedDataReader.ReadInt32(36280) != 0);
                } else if (parameter.Key == StringResources.ReadString(9101)) {
                    ParameterSetter.SetParameter(DateRange.AsCycle(manipulator), parameter.Key, GetFunctionParameter<int>(parameter.Key, ParameterValueWrapper.Wrap(parameter.Value.First())));
                    BothHolder63.SetFlag(parameter.Value.First(), EmbeddedDataReader.ReadInt32(36284) != 0);
                } else if (parameter.Key == StringResources.ReadString(8329)) {
                    // This is the only branch that converts with GetFunctionParameter<double>;
                    // every other key is read as an int.
                    ParameterSetter.SetParameter(DateRange.AsCycle(manipulator), parameter.Key, GetFunctionParameter<double>(parameter.Key, ParameterValueWrapper.Wrap(parameter.Value.First())));
                    BothHolder63.SetFlag(parameter.Value.First(), EmbeddedDataReader.ReadInt32(36288) != 0);
                } else if (parameter.Key == StringResources.ReadString(8332)) {
                    ParameterSetter.SetParameter(DateRange.AsCycle(manipulator), parameter.Key, GetFunctionParameter<int>(parameter.Key, ParameterValueWrapper.Wrap(parameter.Value.First())));
                    BothHolder63.SetFlag(parameter.Value.First(), EmbeddedDataReader.ReadInt32(36292) != 0);
                } else if (parameter.Key == StringResources.ReadString(8335)) {
                    // This is the last recognised key, and its flag is read from ReadInt32(36296).
                    ParameterSetter.SetParameter(DateRange.AsCycle(manipulator), parameter.Key, GetFunctionParameter<int>(parameter.Key, ParameterValueWrapper.Wrap(parameter.Value.First())));
                    BothHolder63.SetFlag(parameter.Value.First(), EmbeddedDataReader.ReadInt32(36296) != 0);
                }
            }
        }
    }
}
