/*
 * Copies parameter values from an interpreted function's entries onto a part manipulator cycle.
 * The method walks the dictionary, matches each key against a fixed sequence of resource strings,
 * and for a matched key converts the first code element to an int or double with
 * GetFunctionParameter. It stores that value through ParameterSetter under the same name, then
 * sets a flag on that code element from an embedded integer. Keys matching none of the names are
 * skipped, and the interpreter passed in must already be the part manipulator management type.
 */
using System.Collections.Generic;
using System.Linq;
using Singletons;
using Obnotec.TISIS.ISOAnalyzer.Cycles;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.TMCChannelLanguage;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.EvoDECO16_10
{
    public partial class EvoDECO16ISO_10 : TMCISOLanguageSwissMachine4Channel
    {
        /// <summary>
        /// Expects every matched key to have a non-empty list. Only the first element of each list
        /// is read, so extra elements for the same key have no effect here.
        /// </summary>
        private void ApplyPartManipulatorParameters(IInterpretableFunction hInterpreter12_16, IDictionary<string, List<SyntaxAnalyserCodeElement>> dicSetFunctions, ProgramContext ctx)
    {
        // This is a direct cast, so any other IInterpretableFunction implementation throws
        // InvalidCastException before any parameter is set.
        var partManipulator = (G923_PP_EvoDECO16_PartManipulatorManagement)hInterpreter12_16;
        // Parameters are applied in the dictionary's enumeration order. The using block disposes
        // the enumerator even if a branch throws partway, and parameters set before that point
        // stay set.
        using (var enumerator = dicSetFunctions.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                var pair = enumerator.Current;
                // Keys are compared with ordinary string equality, so the case and spelling must
                // match the resource text exactly. Branches are tried from top to bottom, and each
                // resource string is read again for every key tested.
                if (pair.Key == StringResources.ReadString(9074))
                {
                    // First throws InvalidOperationException on an empty list. The name passed to
                    // ParameterSetter is the same text the key was matched against, so the stored
                    // name always equals the key.
                    ParameterSetter.SetParameter(
                        DateRange.AsCycle(partManipulator),
                        StringResources.ReadString(9074),
                        GetFunctionParameter<int>(pair.Key, ParameterValueWrapper.Wrap(pair.Value.First())));
                    // The flag depends only on the embedded integer, not on the parsed value. A
                    // stored 0 gives false, and any other value, such as 1 or -1, gives true.
                    BothHolder63.SetFlag(pair.Value.First(), EmbeddedDataReader.ReadInt32(34636) != 0);
                    // Skipping the remaining comparisons means at most one branch runs per key,
                    // even if two resource strings had the same text.
                    continue;
                }
                if (pair.Key == StringResources.ReadString(9077))
                {
                    ParameterSetter.SetParameter(
                        DateRange.AsCycle(partManipulator),
                        StringResources.ReadString(9077),
                        GetFunctionParameter<int>(pair.Key, ParameterValueWrapper.Wrap(pair.Value.First())));
                    BothHolder63.SetFlag(pair.Value.First(), EmbeddedDataReader.ReadInt32(34640) != 0);
                    continue;
                }
                if (pair.Key == StringResources.ReadString(9080))
                {
                    ParameterSetter.SetParameter(
                        DateRange.AsCycle(partManipulator),
                        StringResources.ReadString(9080),
                        GetFunctionParameter<int>(pair.Key, ParameterValueWrapper.Wrap(pair.Value.First())));
                    BothHolder63.SetFlag(pair.Value.First(), EmbeddedDataReader.ReadInt32(34644) != 0);
                    continue;
                }
                if (pair.Key == StringResources.ReadString(9083))
                {
                    ParameterSetter.SetParameter(
                        DateRange.AsCycle(partManipulator),
                        StringResources.ReadString(9083),
                        GetFunctionParameter<int>(pair.Key, ParameterValueWrapper.Wrap(pair.Value.First())));
                    BothHolder63.SetFlag(pair.Value.First(), EmbeddedDataReader.ReadInt32(34648) != 0);
                    continue;
                }
                if (pair.Key == StringResources.ReadString(9086))
                {
                    ParameterSetter.SetParameter(
                        DateRange.AsCycle(partManipulator),
                        StringResources.ReadString(9086),
                        GetFunctionParameter<int>(pair.Key, ParameterValueWrapper.Wrap(pair.Value.First())));
                    BothHolder63.SetFlag(pair.Value.First(), EmbeddedDataReader.ReadInt32(34652) != 0);
                    continue;
                }
                // The resource number here falls outside the rising sequence of the other
                // branches, but this branch is still tested sixth, and its flag offset follows the
                // neighbouring ones in order.
                if (pair.Key == StringResources.ReadString(7801))
                {
                    ParameterSetter.SetParameter(
                        DateRange.AsCycle(partManipulator),
                        StringResources.ReadString(7801),
                        GetFunctionParameter<int>(pair.Key, ParameterValueWrapper.Wrap(pair.Value.First())));
                    BothHolder63.SetFlag(pair.Value.First(), EmbeddedDataReader.ReadInt32(34656) != 0);
                    continue;
                }
                if (pair.Key == StringResources.ReadString(9092))
                {
                    ParameterSetter.SetParameter(
                        DateRange.AsCycle(partManipulator),
                        StringResources.ReadString(9092),
                        GetFunctionParameter<int>(pair.Key, ParameterValueWrapper.Wrap(pair.Value.First())));
                    BothHolder63.SetFlag(pair.Value.First(), EmbeddedDataReader.ReadInt32(34660) != 0);
                    continue;
                }
                if (pair.Key == StringResources.ReadString(9095))
                {
                    ParameterSetter.SetParameter(
                        DateRange.AsCycle(partManipulator),
                        StringResources.ReadString(9095),
                        GetFunctionParameter<int>(pair.Key, ParameterValueWrapper.Wrap(pair.Value.First())));
                    BothHolder63.SetFlag(pair.Value.First(), EmbeddedDataReader.ReadInt32(34664) != 0);
                    continue;
                }
                if (pair.Key == StringResources.ReadString(9614))
                {
                    ParameterSetter.SetParameter(
                        DateRange.AsCycle(partManipulator),
                        StringResources.ReadString(9614),
                        GetFunctionParameter<int>(pair.Key, ParameterValueWrapper.Wrap(pair.Value.First())));
                    BothHolder63.SetFlag(pair.Value.First(), EmbeddedDataReader.ReadInt32(34668) != 0);
                    continue;
                }
                if (pair.Key == StringResources.ReadString(9098))
                {
                    ParameterSetter.SetParameter(
                        DateRange.AsCycle(partManipulator),
                        StringResources.ReadString(9098),
                        GetFunctionParameter<int>(pair.Key, ParameterValueWrapper.Wrap(pair.Value.First())));
                    BothHolder63.SetFlag(pair.Value.First(), EmbeddedDataReader.ReadInt32(34672) != 0);
                    continue;
                }
                if (pair.Key == StringResources.ReadString(9101))
                {
                    ParameterSetter.SetParameter(
                        DateRange.AsCycle(partManipulator),
                        StringResources.ReadString(9101),
                        GetFunctionParameter<int>(pair.Key, ParameterValueWrapper.Wrap(pair.Value.First())));
                    BothHolder63.SetFlag(pair.Value.First(), EmbeddedDataReader.ReadInt32(34676) != 0);
                    continue;
                }
                if (pair.Key == StringResources.ReadString(8329))
                {
                    // This is the only branch that requests a double from GetFunctionParameter,
                    // while all the others request int. Changing a parameter's type means editing
                    // that parameter's own branch.
                    ParameterSetter.SetParameter(
                        DateRange.AsCycle(partManipulator),
                        StringResources.ReadString(8329),
                        GetFunctionParameter<double>(pair.Key, ParameterValueWrapper.Wrap(pair.Value.First())));
                    BothHolder63.SetFlag(pair.Value.First(), EmbeddedDataReader.ReadInt32(34680) != 0);
                    continue;
                }
                if (pair.Key == StringResources.ReadString(8332))
                {
                    ParameterSetter.SetParameter(
                        DateRange.AsCycle(partManipulator),
                        StringResources.ReadString(8332),
                        GetFunctionParameter<int>(pair.Key, ParameterValueWrapper.Wrap(pair.Value.First())));
                    BothHolder63.SetFlag(pair.Value.First(), EmbeddedDataReader.ReadInt32(34684) != 0);
                    continue;
                }
                // This is the last recognised name. A key that fails this comparison falls out of
                // the if chain, and the loop moves on without recording anything for it.
                if (pair.Key == StringResources.ReadString(8335))
                {
                    ParameterSetter.SetParameter(
                        DateRange.AsCycle(partManipulator),
                        StringResources.ReadString(8335),
                        GetFunctionParameter<int>(pair.Key, ParameterValueWrapper.Wrap(pair.Value.First())));
                    BothHolder63.SetFlag(pair.Value.First(), EmbeddedDataReader.ReadInt32(34688) != 0);
                    continue;
                }
            }
        }
    }
    }
}
