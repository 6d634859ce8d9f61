/*
 * Copies the parameters that the syntax analyzer found for a lateral milling cycle onto the cycle
 * object. A single method walks a dictionary that maps a parameter label to the code elements
 * matched for it. It picks the branch whose resource message equals the label, converts the first
 * matched element to an int or a double, and stores it on the cycle through ParameterSetter. It
 * then flags that same element with a value derived from embedded data.
 */
using System.Collections.Generic;
using System.Linq;
using Singletons;
using Obnotec.TISIS.ISOAnalyzer.Cycles;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
    /// <summary>
    /// This class contains the implementation for some G-codes depending on the cycles area.
    /// </summary>
    public abstract partial class TMCISOLanguageBase : ISOFanucTypeC
    {
        #region Methods

        /// <summary>
        /// Nothing is returned; the only results are the values written to the cycle and the flags
        /// set on the code elements. Any label this method recognises needs at least one element in
        /// its list.
        /// </summary>
        private void ApplyCycleParameters2(IInterpretableFunction function, IDictionary<string, List<SyntaxAnalyserCodeElement>> dicElementsToLookFor, ProgramContext context)
        {
            // This is a direct cast, so passing any other function type throws
            // InvalidCastException rather than skipping the work.
            G981_PP_LateralMillingCycle cycle = (G981_PP_LateralMillingCycle)function;
            // Entries are handled one at a time. A label that matches none of the branches falls
            // through the whole chain, so nothing is written for it and no error is raised.
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> labelWithItsCorrespondingElementsToLookFor in dicElementsToLookFor)
            {
                // Keys are compared by string equality with StringResources messages, so they must
                // come from the same resource entries; a key that differs in case or spacing
                // matches no branch. The first branch whose message equals the key handles it.
                if (labelWithItsCorrespondingElementsToLookFor.Key == StringResources.GetMessage(4852))
                {
                    // Only the first element of the label's list is converted, through First(), so
                    // an empty list throws InvalidOperationException and any further elements are
                    // not read. The same label is passed to both GetFunctionParameter and
                    // SetParameter, so the cycle stores the value under the key it was found with.
                    // This label is converted as int.
                    ParameterSetter.SetParameter(DateRange.AsCycle(cycle), StringResources.GetMessage(4852), GetFunctionParameter<int>(labelWithItsCorrespondingElementsToLookFor.Key, ParameterValueWrapper.Wrap(labelWithItsCorrespondingElementsToLookFor.Value.First())));
                    // The flag is set only after the value has been stored, and it goes on the
                    // same first element. It is true when the embedded integer read for this label
                    // is nonzero: a read of 0 gives false, while 1 or any other nonzero value
                    // gives true.
                    BothHolder63.SetFlag(labelWithItsCorrespondingElementsToLookFor.Value.First(), EmbeddedDataReader.GetInt(23616) != 0);
                }
                else if (labelWithItsCorrespondingElementsToLookFor.Key == StringResources.GetMessage(4855))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(cycle), StringResources.GetMessage(4855), GetFunctionParameter<int>(labelWithItsCorrespondingElementsToLookFor.Key, ParameterValueWrapper.Wrap(labelWithItsCorrespondingElementsToLookFor.Value.First())));
                    BothHolder63.SetFlag(labelWithItsCorrespondingElementsToLookFor.Value.First(), EmbeddedDataReader.GetInt(23620) != 0);
                }
                else if (labelWithItsCorrespondingElementsToLookFor.Key == StringResources.GetMessage(2876))
                {
                    // This label is converted as double, not int. Branches differ only in the
                    // label, the type argument passed to GetFunctionParameter and the embedded
                    // integer that is read.
                    ParameterSetter.SetParameter(DateRange.AsCycle(cycle), StringResources.GetMessage(2876), GetFunctionParameter<double>(labelWithItsCorrespondingElementsToLookFor.Key, ParameterValueWrapper.Wrap(labelWithItsCorrespondingElementsToLookFor.Value.First())));
                    BothHolder63.SetFlag(labelWithItsCorrespondingElementsToLookFor.Value.First(), EmbeddedDataReader.GetInt(23624) != 0);
                }
                else if (labelWithItsCorrespondingElementsToLookFor.Key == StringResources.GetMessage(9000))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(cycle), StringResources.GetMessage(9000), GetFunctionParameter<int>(labelWithItsCorrespondingElementsToLookFor.Key, ParameterValueWrapper.Wrap(labelWithItsCorrespondingElementsToLookFor.Value.First())));
                    BothHolder63.SetFlag(labelWithItsCorrespondingElementsToLookFor.Value.First(), EmbeddedDataReader.GetInt(23628) != 0);
                }
                else if (labelWithItsCorrespondingElementsToLookFor.Key == StringResources.GetMessage(9089))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(cycle), StringResources.GetMessage(9089), GetFunctionParameter<int>(labelWithItsCorrespondingElementsToLookFor.Key, ParameterValueWrapper.Wrap(labelWithItsCorrespondingElementsToLookFor.Value.First())));
                    BothHolder63.SetFlag(labelWithItsCorrespondingElementsToLookFor.Value.First(), EmbeddedDataReader.GetInt(23632) != 0);
                }
                else if (labelWithItsCorrespondingElementsToLookFor.Key == StringResources.GetMessage(8338))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(cycle), StringResources.GetMessage(8338), GetFunctionParameter<double>(labelWithItsCorrespondingElementsToLookFor.Key, ParameterValueWrapper.Wrap(labelWithItsCorrespondingElementsToLookFor.Value.First())));
                    BothHolder63.SetFlag(labelWithItsCorrespondingElementsToLookFor.Value.First(), EmbeddedDataReader.GetInt(23636) != 0);
                }
                else if (labelWithItsCorrespondingElementsToLookFor.Key == StringResources.GetMessage(9074))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(cycle), StringResources.GetMessage(9074), GetFunctionParameter<double>(labelWithItsCorrespondingElementsToLookFor.Key, ParameterValueWrapper.Wrap(labelWithItsCorrespondingElementsToLookFor.Value.First())));
                    BothHolder63.SetFlag(labelWithItsCorrespondingElementsToLookFor.Value.First(), EmbeddedDataReader.GetInt(23640) != 0);
                }
                else if (labelWithItsCorrespondingElementsToLookFor.Key == StringResources.GetMessage(9077))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(cycle), StringResources.GetMessage(9077), GetFunctionParameter<int>(labelWithItsCorrespondingElementsToLookFor.Key, ParameterValueWrapper.Wrap(labelWithItsCorrespondingElementsToLookFor.Value.First())));
                    BothHolder63.SetFlag(labelWithItsCorrespondingElementsToLookFor.Value.First(), EmbeddedDataReader.GetInt(23644) != 0);
                }
                else if (labelWithItsCorrespondingElementsToLookFor.Key == StringResources.GetMessage(9003))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(cycle), StringResources.GetMessage(9003), GetFunctionParameter<int>(labelWithItsCorrespondingElementsToLookFor.Key, ParameterValueWrapper.Wrap(labelWithItsCorrespondingElementsToLookFor.Value.First())));
                    BothHolder63.SetFlag(labelWithItsCorrespondingElementsToLookFor.Value.First(), EmbeddedDataReader.GetInt(23648) != 0);
                }
                else if (labelWithItsCorrespondingElementsToLookFor.Key == StringResources.GetMessage(1480))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(cycle), StringResources.GetMessage(1480), GetFunctionParameter<int>(labelWithItsCorrespondingElementsToLookFor.Key, ParameterValueWrapper.Wrap(labelWithItsCorrespondingElementsToLookFor.Value.First())));
                    BothHolder63.SetFlag(labelWithItsCorrespondingElementsToLookFor.Value.First(), EmbeddedDataReader.GetInt(23652) != 0);
                }
                else if (labelWithItsCorrespondingElementsToLookFor.Key == StringResources.GetMessage(2879))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(cycle), StringResources.GetMessage(2879), GetFunctionParameter<double>(labelWithItsCorrespondingElementsToLookFor.Key, ParameterValueWrapper.Wrap(labelWithItsCorrespondingElementsToLookFor.Value.First())));
                    BothHolder63.SetFlag(labelWithItsCorrespondingElementsToLookFor.Value.First(), EmbeddedDataReader.GetInt(23656) != 0);
                }
                else if (labelWithItsCorrespondingElementsToLookFor.Key == StringResources.GetMessage(2873))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(cycle), StringResources.GetMessage(2873), GetFunctionParameter<double>(labelWithItsCorrespondingElementsToLookFor.Key, ParameterValueWrapper.Wrap(labelWithItsCorrespondingElementsToLookFor.Value.First())));
                    BothHolder63.SetFlag(labelWithItsCorrespondingElementsToLookFor.Value.First(), EmbeddedDataReader.GetInt(23660) != 0);
                }
                else if (labelWithItsCorrespondingElementsToLookFor.Key == StringResources.GetMessage(3165))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(cycle), StringResources.GetMessage(3165), GetFunctionParameter<double>(labelWithItsCorrespondingElementsToLookFor.Key, ParameterValueWrapper.Wrap(labelWithItsCorrespondingElementsToLookFor.Value.First())));
                    // This is the last recognised label. Because the chain is if-else, a label is
                    // handled by at most one branch, and the loop then moves on to the next
                    // dictionary entry.
                    BothHolder63.SetFlag(labelWithItsCorrespondingElementsToLookFor.Value.First(), EmbeddedDataReader.GetInt(23664) != 0);
                }
            }
        }

        #endregion
    }
}
