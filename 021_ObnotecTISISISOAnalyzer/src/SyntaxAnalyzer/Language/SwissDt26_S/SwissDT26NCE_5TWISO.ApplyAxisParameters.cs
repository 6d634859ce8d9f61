/*
 * Copies the values parsed for an axis-management function into that cycle's parameters, one named
 * parameter per dictionary key. The single method casts the function to G907_PP_ManagementAxis and
 * walks the code elements grouped by key. It matches each key against a chain of resource strings.
 * On a match, it requests the key's first element as an int or a double and hands it to
 * ParameterSetter.SetParameter. It then marks that same element through BothHolder63.SetFlag with
 * a value read from embedded data.
 */
using System.Collections.Generic;
using System.Linq;
using Singletons;
using Obnotec.TISIS.ISOAnalyzer.Cycles;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDt26_S
{
    /// <summary>
    /// Contains the dialect of ISO language for the SwissDT 26 machine.
    /// </summary>
    public partial class SwissDT26NCE_5TWISO : ISOFanucTypeA
    {
        /// <summary>
        /// Applies the values of the code elements as parameters of the axis management cycle.
        /// </summary>
        /// <param name="function">function to be executed.</param>
        /// <param name="_codeElements">code elements to be executed.</param>
        /// <param name="context">context with the variables values.</param>
        private void ApplyAxisParameters(IInterpretableFunction function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _codeElements, ProgramContext context)
        {
            // Being a direct cast, a function of any other type throws InvalidCastException here
            // before any parameter is set.
            G907_PP_ManagementAxis cFChannelCuts = (G907_PP_ManagementAxis)function;

            // Each key is handled on its own, with no state carried between iterations, so the
            // order in which the dictionary yields its keys does not change which parameters get
            // set.
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> codeElements in _codeElements)
            {
                // Keys are compared by ordinal string equality against one resource string per
                // branch, and the first matching branch wins. The same resource string is reused
                // as the parameter name, so the parameter set always carries exactly the key's
                // text. The resource strings are read again for every key.
                if (codeElements.Key == StringResources.ReadString(2879))
                {
                    // Only the first code element in the key's list is used, and any further
                    // elements under the same key are ignored. An empty list makes First() throw
                    // InvalidOperationException.
                    ParameterSetter.SetParameter(DateRange.AsCycle(cFChannelCuts), StringResources.ReadString(2879), GetFunctionParameter<int>(codeElements.Key, ParameterValueWrapper.Wrap(codeElements.Value.First())));
                    // The flag goes on the same first element, and its value is whether the
                    // embedded integer at this branch's offset is non-zero. Each branch reads its
                    // own offset, four apart from its neighbour's.
                    BothHolder63.SetFlag(codeElements.Value.First(), EmbeddedDataReader.ReadInt32(60948) != 0);
                }
                else if (codeElements.Key == StringResources.ReadString(2873))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(cFChannelCuts), StringResources.ReadString(2873), GetFunctionParameter<int>(codeElements.Key, ParameterValueWrapper.Wrap(codeElements.Value.First())));
                    BothHolder63.SetFlag(codeElements.Value.First(), EmbeddedDataReader.ReadInt32(60952) != 0);
                }
                else if (codeElements.Key == StringResources.ReadString(3165))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(cFChannelCuts), StringResources.ReadString(3165), GetFunctionParameter<int>(codeElements.Key, ParameterValueWrapper.Wrap(codeElements.Value.First())));
                    BothHolder63.SetFlag(codeElements.Value.First(), EmbeddedDataReader.ReadInt32(60956) != 0);
                }
                else if (codeElements.Key == StringResources.ReadString(4852))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(cFChannelCuts), StringResources.ReadString(4852), GetFunctionParameter<int>(codeElements.Key, ParameterValueWrapper.Wrap(codeElements.Value.First())));
                    BothHolder63.SetFlag(codeElements.Value.First(), EmbeddedDataReader.ReadInt32(60960) != 0);
                }
                else if (codeElements.Key == StringResources.ReadString(4855))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(cFChannelCuts), StringResources.ReadString(4855), GetFunctionParameter<int>(codeElements.Key, ParameterValueWrapper.Wrap(codeElements.Value.First())));
                    BothHolder63.SetFlag(codeElements.Value.First(), EmbeddedDataReader.ReadInt32(60964) != 0);
                }
                else if (codeElements.Key == StringResources.ReadString(2876))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(cFChannelCuts), StringResources.ReadString(2876), GetFunctionParameter<int>(codeElements.Key, ParameterValueWrapper.Wrap(codeElements.Value.First())));
                    BothHolder63.SetFlag(codeElements.Value.First(), EmbeddedDataReader.ReadInt32(60968) != 0);
                }
                else if (codeElements.Key == StringResources.ReadString(8338))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(cFChannelCuts), StringResources.ReadString(8338), GetFunctionParameter<int>(codeElements.Key, ParameterValueWrapper.Wrap(codeElements.Value.First())));
                    BothHolder63.SetFlag(codeElements.Value.First(), EmbeddedDataReader.ReadInt32(60972) != 0);
                }
                else if (codeElements.Key == StringResources.ReadString(9074))
                {
                    // This branch and the one for resource 9080 request the value as double, while
                    // every other branch requests int.
                    ParameterSetter.SetParameter(DateRange.AsCycle(cFChannelCuts), StringResources.ReadString(9074), GetFunctionParameter<double>(codeElements.Key, ParameterValueWrapper.Wrap(codeElements.Value.First())));
                    BothHolder63.SetFlag(codeElements.Value.First(), EmbeddedDataReader.ReadInt32(60976) != 0);
                }
                else if (codeElements.Key == StringResources.ReadString(9077))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(cFChannelCuts), StringResources.ReadString(9077), GetFunctionParameter<int>(codeElements.Key, ParameterValueWrapper.Wrap(codeElements.Value.First())));
                    BothHolder63.SetFlag(codeElements.Value.First(), EmbeddedDataReader.ReadInt32(60980) != 0);
                }
                else if (codeElements.Key == StringResources.ReadString(9080))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(cFChannelCuts), StringResources.ReadString(9080), GetFunctionParameter<double>(codeElements.Key, ParameterValueWrapper.Wrap(codeElements.Value.First())));
                    BothHolder63.SetFlag(codeElements.Value.First(), EmbeddedDataReader.ReadInt32(60984) != 0);
                }
                else if (codeElements.Key == StringResources.ReadString(9083))
                {
                    // After this last branch, a key matching none of the eleven strings falls
                    // through, leaving the cycle and that key's elements untouched by this method.
                    ParameterSetter.SetParameter(DateRange.AsCycle(cFChannelCuts), StringResources.ReadString(9083), GetFunctionParameter<int>(codeElements.Key, ParameterValueWrapper.Wrap(codeElements.Value.First())));
                    BothHolder63.SetFlag(codeElements.Value.First(), EmbeddedDataReader.ReadInt32(60988) != 0);
                }
            }
        }
    }
}
