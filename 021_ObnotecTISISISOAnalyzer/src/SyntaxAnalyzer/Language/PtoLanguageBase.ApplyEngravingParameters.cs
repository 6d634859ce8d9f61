/*
 * Copies the extra parameters collected for an alphabetical engraving cycle onto that cycle, one
 * recognised parameter name at a time. The single method walks the name-to-elements dictionary and
 * compares each name with a fixed chain of forty resource strings. On a match it passes the typed
 * value of the first code element to ParameterSetter, using the cycle view from DateRange.AsCycle.
 * It then sets a flag on that same code element through BothHolder63, with the flag's value taken
 * from an EmbeddedDataReader integer tied to that branch. Names matching no branch are passed over
 * without error, and only the first element of each list is ever read.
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
    public partial class PtoLanguageBase : ISOLanguageBase
    {
        /// <summary>
        ///     Applies the extra parameters of an alphabetical engraving cycle to the function.
        /// </summary>
        /// <param name="function">The function.</param>
        /// <param name="extraFunctionParameters">The extra function parameters.</param>
        private void ApplyEngravingParameters(IInterpretableFunction function,
            IDictionary<string, List<SyntaxAnalyserCodeElement>> extraFunctionParameters, ProgramContext programContext)
        {
            // This is a direct cast rather than an `as` or pattern test, so a function of any
            // other runtime type throws InvalidCastException here, before any entry is looked at.
            // The method is only usable for G974_AlphabeticalEngraving instances, and every branch
            // below writes to this one object.
            var cycleEngravingData = (G974_AlphabeticalEngraving)function;

            // Entries are processed in whatever order the dictionary enumerates them, and an empty
            // dictionary leaves the cycle untouched. When a branch matches, that entry's list must
            // hold at least one element, because First() throws InvalidOperationException on an
            // empty sequence. Any elements after the first are never read.
            foreach (var parameterCollection in extraFunctionParameters)
            {
                // Keys are compared with string ==, which is ordinal and case-sensitive, so a name
                // that differs only by letter case or stray spaces falls through every branch. The
                // resource string is read again for each comparison. The if/else chain stops at
                // the first match, so each entry causes at most one SetParameter and one SetFlag
                // call, even if two resources held equal text.
                if (parameterCollection.Key == StringResources.ReadString(4852))
                {
                    // The name given to SetParameter is the resource string just matched, so it
                    // equals the dictionary key. GetFunctionParameter receives that key plus the
                    // wrapped first code element and is asked for an int. If it throws, neither
                    // SetParameter nor the SetFlag on the next line runs for this entry, and the
                    // exception leaves the loop with earlier entries already applied.
                    ParameterSetter.SetParameter(DateRange.AsCycle(cycleEngravingData), StringResources.ReadString(4852),
                        GetFunctionParameter<int>(parameterCollection.Key, ParameterValueWrapper.Wrap(parameterCollection.Value.First())));
                    // The flag lands on the code element that supplied the value, not on the
                    // cycle. Its state comes only from the integer read with argument 18160: zero
                    // gives false, and any other value, such as 1, 7 or -1, gives true. The
                    // parameter value parsed above has no influence on it.
                    BothHolder63.SetFlag(parameterCollection.Value.First(), EmbeddedDataReader.ReadInt32(18160) != 0);
                }
                else if (parameterCollection.Key == StringResources.ReadString(9617))
                {
                    // This branch repeats the first one's two steps with resource index 9617 and
                    // reader argument 18164. From here on the reader argument rises by exactly 4
                    // per branch, so each name is paired with its own argument in chain order.
                    ParameterSetter.SetParameter(DateRange.AsCycle(cycleEngravingData), StringResources.ReadString(9617),
                        GetFunctionParameter<int>(parameterCollection.Key, ParameterValueWrapper.Wrap(parameterCollection.Value.First())));
                    // Worked pairing for this branch: a key equal to resource 9617 with first
                    // element E calls SetFlag(E, ReadInt32(18164) != 0). If that read returns 0,
                    // E's flag is false; if it returns 2, it is true.
                    BothHolder63.SetFlag(parameterCollection.Value.First(), EmbeddedDataReader.ReadInt32(18164) != 0);
                }
                else if (parameterCollection.Key == StringResources.ReadString(9622))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(cycleEngravingData), StringResources.ReadString(9622),
                        GetFunctionParameter<int>(parameterCollection.Key, ParameterValueWrapper.Wrap(parameterCollection.Value.First())));
                    // Trace for the third branch: the third reader argument is 18160 + 2 × 4 =
                    // 18168, which is the value read here. Moving a branch up or down the chain
                    // therefore has to carry its own argument with it rather than take its
                    // neighbour's.
                    BothHolder63.SetFlag(parameterCollection.Value.First(), EmbeddedDataReader.ReadInt32(18168) != 0);
                }
                else if (parameterCollection.Key == StringResources.ReadString(9627))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(cycleEngravingData), StringResources.ReadString(9627),
                        GetFunctionParameter<int>(parameterCollection.Key, ParameterValueWrapper.Wrap(parameterCollection.Value.First())));
                    BothHolder63.SetFlag(parameterCollection.Value.First(), EmbeddedDataReader.ReadInt32(18172) != 0);
                }
                else if (parameterCollection.Key == StringResources.ReadString(9632))
                {
                    // SetParameter and SetFlag each call First() on the same list; for an ordered
                    // list both return the element at index 0. The value and the flag therefore
                    // always refer to one code element.
                    ParameterSetter.SetParameter(DateRange.AsCycle(cycleEngravingData), StringResources.ReadString(9632),
                        GetFunctionParameter<int>(parameterCollection.Key, ParameterValueWrapper.Wrap(parameterCollection.Value.First())));
                    BothHolder63.SetFlag(parameterCollection.Value.First(), EmbeddedDataReader.ReadInt32(18176) != 0);
                }
                else if (parameterCollection.Key == StringResources.ReadString(9637))
                {
                    // Like every branch so far, this one asks GetFunctionParameter for an int. The
                    // generic argument alone decides the type of value SetParameter receives for
                    // this name.
                    ParameterSetter.SetParameter(DateRange.AsCycle(cycleEngravingData), StringResources.ReadString(9637),
                        GetFunctionParameter<int>(parameterCollection.Key, ParameterValueWrapper.Wrap(parameterCollection.Value.First())));
                    BothHolder63.SetFlag(parameterCollection.Value.First(), EmbeddedDataReader.ReadInt32(18180) != 0);
                }
                else if (parameterCollection.Key == StringResources.ReadString(9642))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(cycleEngravingData), StringResources.ReadString(9642),
                        GetFunctionParameter<int>(parameterCollection.Key, ParameterValueWrapper.Wrap(parameterCollection.Value.First())));
                    BothHolder63.SetFlag(parameterCollection.Value.First(), EmbeddedDataReader.ReadInt32(18184) != 0);
                }
                else if (parameterCollection.Key == StringResources.ReadString(9647))
                {
                    // DateRange.AsCycle is called anew in each branch on the same
                    // cycleEngravingData object. The method keeps no local state between entries,
                    // so each entry is applied independently of the ones before it.
                    ParameterSetter.SetParameter(DateRange.AsCycle(cycleEngravingData), StringResources.ReadString(9647),
                        GetFunctionParameter<int>(parameterCollection.Key, ParameterValueWrapper.Wrap(parameterCollection.Value.First())));
                    BothHolder63.SetFlag(parameterCollection.Value.First(), EmbeddedDataReader.ReadInt32(18188) != 0);
                }
                else if (parameterCollection.Key == StringResources.ReadString(9652))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(cycleEngravingData), StringResources.ReadString(9652),
                        GetFunctionParameter<int>(parameterCollection.Key, ParameterValueWrapper.Wrap(parameterCollection.Value.First())));
                    BothHolder63.SetFlag(parameterCollection.Value.First(), EmbeddedDataReader.ReadInt32(18192) != 0);
                }
                else if (parameterCollection.Key == StringResources.ReadString(9657))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(cycleEngravingData), StringResources.ReadString(9657),
                        GetFunctionParameter<int>(parameterCollection.Key, ParameterValueWrapper.Wrap(parameterCollection.Value.First())));
                    BothHolder63.SetFlag(parameterCollection.Value.First(), EmbeddedDataReader.ReadInt32(18196) != 0);
                }
                else if (parameterCollection.Key == StringResources.ReadString(9662))
                {
                    // Resource indices in this run rise by 5, from 9617 to 9742, while the reader
                    // arguments rise by 4. The branch position, not either number, is what ties a
                    // name to its reader argument.
                    ParameterSetter.SetParameter(DateRange.AsCycle(cycleEngravingData), StringResources.ReadString(9662),
                        GetFunctionParameter<int>(parameterCollection.Key, ParameterValueWrapper.Wrap(parameterCollection.Value.First())));
                    BothHolder63.SetFlag(parameterCollection.Value.First(), EmbeddedDataReader.ReadInt32(18200) != 0);
                }
                else if (parameterCollection.Key == StringResources.ReadString(9667))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(cycleEngravingData), StringResources.ReadString(9667),
                        GetFunctionParameter<int>(parameterCollection.Key, ParameterValueWrapper.Wrap(parameterCollection.Value.First())));
                    BothHolder63.SetFlag(parameterCollection.Value.First(), EmbeddedDataReader.ReadInt32(18204) != 0);
                }
                else if (parameterCollection.Key == StringResources.ReadString(9672))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(cycleEngravingData), StringResources.ReadString(9672),
                        GetFunctionParameter<int>(parameterCollection.Key, ParameterValueWrapper.Wrap(parameterCollection.Value.First())));
                    BothHolder63.SetFlag(parameterCollection.Value.First(), EmbeddedDataReader.ReadInt32(18208) != 0);
                }
                else if (parameterCollection.Key == StringResources.ReadString(9677))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(cycleEngravingData), StringResources.ReadString(9677),
                        GetFunctionParameter<int>(parameterCollection.Key, ParameterValueWrapper.Wrap(parameterCollection.Value.First())));
                    BothHolder63.SetFlag(parameterCollection.Value.First(), EmbeddedDataReader.ReadInt32(18212) != 0);
                }
                else if (parameterCollection.Key == StringResources.ReadString(9682))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(cycleEngravingData), StringResources.ReadString(9682),
                        GetFunctionParameter<int>(parameterCollection.Key, ParameterValueWrapper.Wrap(parameterCollection.Value.First())));
                    BothHolder63.SetFlag(parameterCollection.Value.First(), EmbeddedDataReader.ReadInt32(18216) != 0);
                }
                else if (parameterCollection.Key == StringResources.ReadString(9687))
                {
                    // A key that matches here has already failed every earlier comparison. With
                    // all forty resource strings read in turn, a key found late in the chain costs
                    // many more lookups than one found early.
                    ParameterSetter.SetParameter(DateRange.AsCycle(cycleEngravingData), StringResources.ReadString(9687),
                        GetFunctionParameter<int>(parameterCollection.Key, ParameterValueWrapper.Wrap(parameterCollection.Value.First())));
                    BothHolder63.SetFlag(parameterCollection.Value.First(), EmbeddedDataReader.ReadInt32(18220) != 0);
                }
                else if (parameterCollection.Key == StringResources.ReadString(9692))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(cycleEngravingData), StringResources.ReadString(9692),
                        GetFunctionParameter<int>(parameterCollection.Key, ParameterValueWrapper.Wrap(parameterCollection.Value.First())));
                    BothHolder63.SetFlag(parameterCollection.Value.First(), EmbeddedDataReader.ReadInt32(18224) != 0);
                }
                else if (parameterCollection.Key == StringResources.ReadString(9697))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(cycleEngravingData), StringResources.ReadString(9697),
                        GetFunctionParameter<int>(parameterCollection.Key, ParameterValueWrapper.Wrap(parameterCollection.Value.First())));
                    BothHolder63.SetFlag(parameterCollection.Value.First(), EmbeddedDataReader.ReadInt32(18228) != 0);
                }
                else if (parameterCollection.Key == StringResources.ReadString(9702))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(cycleEngravingData), StringResources.ReadString(9702),
                        GetFunctionParameter<int>(parameterCollection.Key, ParameterValueWrapper.Wrap(parameterCollection.Value.First())));
                    BothHolder63.SetFlag(parameterCollection.Value.First(), EmbeddedDataReader.ReadInt32(18232) != 0);
                }
                else if (parameterCollection.Key == StringResources.ReadString(9707))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(cycleEngravingData), StringResources.ReadString(9707),
                        GetFunctionParameter<int>(parameterCollection.Key, ParameterValueWrapper.Wrap(parameterCollection.Value.First())));
                    BothHolder63.SetFlag(parameterCollection.Value.First(), EmbeddedDataReader.ReadInt32(18236) != 0);
                }
                else if (parameterCollection.Key == StringResources.ReadString(9712))
                {
                    // The pattern stays unchanged: an int value from the first element, then a
                    // flag driven by the integer at this branch's argument, 18240 = 18160 + 20 ×
                    // 4.
                    ParameterSetter.SetParameter(DateRange.AsCycle(cycleEngravingData), StringResources.ReadString(9712),
                        GetFunctionParameter<int>(parameterCollection.Key, ParameterValueWrapper.Wrap(parameterCollection.Value.First())));
                    BothHolder63.SetFlag(parameterCollection.Value.First(), EmbeddedDataReader.ReadInt32(18240) != 0);
                }
                else if (parameterCollection.Key == StringResources.ReadString(9717))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(cycleEngravingData), StringResources.ReadString(9717),
                        GetFunctionParameter<int>(parameterCollection.Key, ParameterValueWrapper.Wrap(parameterCollection.Value.First())));
                    BothHolder63.SetFlag(parameterCollection.Value.First(), EmbeddedDataReader.ReadInt32(18244) != 0);
                }
                else if (parameterCollection.Key == StringResources.ReadString(9722))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(cycleEngravingData), StringResources.ReadString(9722),
                        GetFunctionParameter<int>(parameterCollection.Key, ParameterValueWrapper.Wrap(parameterCollection.Value.First())));
                    BothHolder63.SetFlag(parameterCollection.Value.First(), EmbeddedDataReader.ReadInt32(18248) != 0);
                }
                else if (parameterCollection.Key == StringResources.ReadString(9727))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(cycleEngravingData), StringResources.ReadString(9727),
                        GetFunctionParameter<int>(parameterCollection.Key, ParameterValueWrapper.Wrap(parameterCollection.Value.First())));
                    BothHolder63.SetFlag(parameterCollection.Value.First(), EmbeddedDataReader.ReadInt32(18252) != 0);
                }
                else if (parameterCollection.Key == StringResources.ReadString(9732))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(cycleEngravingData), StringResources.ReadString(9732),
                        GetFunctionParameter<int>(parameterCollection.Key, ParameterValueWrapper.Wrap(parameterCollection.Value.First())));
                    BothHolder63.SetFlag(parameterCollection.Value.First(), EmbeddedDataReader.ReadInt32(18256) != 0);
                }
                else if (parameterCollection.Key == StringResources.ReadString(9737))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(cycleEngravingData), StringResources.ReadString(9737),
                        GetFunctionParameter<int>(parameterCollection.Key, ParameterValueWrapper.Wrap(parameterCollection.Value.First())));
                    BothHolder63.SetFlag(parameterCollection.Value.First(), EmbeddedDataReader.ReadInt32(18260) != 0);
                }
                else if (parameterCollection.Key == StringResources.ReadString(9742))
                {
                    // This is the last of the 26 consecutive branches with indices 9617 to 9742.
                    // Its reader argument, 18264, is the twenty-seventh in the sequence, counting
                    // the 18160 of the first branch.
                    ParameterSetter.SetParameter(DateRange.AsCycle(cycleEngravingData), StringResources.ReadString(9742),
                        GetFunctionParameter<int>(parameterCollection.Key, ParameterValueWrapper.Wrap(parameterCollection.Value.First())));
                    BothHolder63.SetFlag(parameterCollection.Value.First(), EmbeddedDataReader.ReadInt32(18264) != 0);
                }
                else if (parameterCollection.Key == StringResources.ReadString(4855))
                {
                    // The resource index drops back to 4855, close to the first branch's 4852,
                    // while the reader argument continues its step of 4 to 18268. The chain's
                    // order follows the reader arguments, not the resource indices.
                    ParameterSetter.SetParameter(DateRange.AsCycle(cycleEngravingData), StringResources.ReadString(4855),
                        GetFunctionParameter<int>(parameterCollection.Key, ParameterValueWrapper.Wrap(parameterCollection.Value.First())));
                    BothHolder63.SetFlag(parameterCollection.Value.First(), EmbeddedDataReader.ReadInt32(18268) != 0);
                }
                else if (parameterCollection.Key == StringResources.ReadString(2876))
                {
                    // This is the first branch that asks GetFunctionParameter for a double instead
                    // of an int. Nine of the forty branches request double and the rest request
                    // int, so SetParameter receives a different value type depending on the name
                    // matched.
                    ParameterSetter.SetParameter(DateRange.AsCycle(cycleEngravingData), StringResources.ReadString(2876),
                        GetFunctionParameter<double>(parameterCollection.Key, ParameterValueWrapper.Wrap(parameterCollection.Value.First())));
                    BothHolder63.SetFlag(parameterCollection.Value.First(), EmbeddedDataReader.ReadInt32(18272) != 0);
                }
                else if (parameterCollection.Key == StringResources.ReadString(9000))
                {
                    // This branch returns to an int request, so the type has to be checked per
                    // branch, not assumed from its neighbours.
                    ParameterSetter.SetParameter(DateRange.AsCycle(cycleEngravingData), StringResources.ReadString(9000),
                        GetFunctionParameter<int>(parameterCollection.Key, ParameterValueWrapper.Wrap(parameterCollection.Value.First())));
                    BothHolder63.SetFlag(parameterCollection.Value.First(), EmbeddedDataReader.ReadInt32(18276) != 0);
                }
                else if (parameterCollection.Key == StringResources.ReadString(9089))
                {
                    // A double again, followed by two more at 8338 and 9074 below. In this part of
                    // the chain the requested types alternate, so copying a neighbouring branch as
                    // a template can silently change the value type.
                    ParameterSetter.SetParameter(DateRange.AsCycle(cycleEngravingData), StringResources.ReadString(9089),
                        GetFunctionParameter<double>(parameterCollection.Key, ParameterValueWrapper.Wrap(parameterCollection.Value.First())));
                    BothHolder63.SetFlag(parameterCollection.Value.First(), EmbeddedDataReader.ReadInt32(18280) != 0);
                }
                else if (parameterCollection.Key == StringResources.ReadString(8338))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(cycleEngravingData), StringResources.ReadString(8338),
                        GetFunctionParameter<double>(parameterCollection.Key, ParameterValueWrapper.Wrap(parameterCollection.Value.First())));
                    BothHolder63.SetFlag(parameterCollection.Value.First(), EmbeddedDataReader.ReadInt32(18284) != 0);
                }
                else if (parameterCollection.Key == StringResources.ReadString(9074))
                {
                    // Reader argument 18288 = 18160 + 32 × 4, so this is the thirty-third branch.
                    ParameterSetter.SetParameter(DateRange.AsCycle(cycleEngravingData), StringResources.ReadString(9074),
                        GetFunctionParameter<double>(parameterCollection.Key, ParameterValueWrapper.Wrap(parameterCollection.Value.First())));
                    BothHolder63.SetFlag(parameterCollection.Value.First(), EmbeddedDataReader.ReadInt32(18288) != 0);
                }
                else if (parameterCollection.Key == StringResources.ReadString(9080))
                {
                    // This is an int request between two double requests, even though its resource
                    // index, 9080, sits between theirs numerically.
                    ParameterSetter.SetParameter(DateRange.AsCycle(cycleEngravingData), StringResources.ReadString(9080),
                        GetFunctionParameter<int>(parameterCollection.Key, ParameterValueWrapper.Wrap(parameterCollection.Value.First())));
                    BothHolder63.SetFlag(parameterCollection.Value.First(), EmbeddedDataReader.ReadInt32(18292) != 0);
                }
                else if (parameterCollection.Key == StringResources.ReadString(9086))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(cycleEngravingData), StringResources.ReadString(9086),
                        GetFunctionParameter<double>(parameterCollection.Key, ParameterValueWrapper.Wrap(parameterCollection.Value.First())));
                    BothHolder63.SetFlag(parameterCollection.Value.First(), EmbeddedDataReader.ReadInt32(18296) != 0);
                }
                else if (parameterCollection.Key == StringResources.ReadString(7801))
                {
                    // The last int request in the chain. Every branch after this one asks for a
                    // double.
                    ParameterSetter.SetParameter(DateRange.AsCycle(cycleEngravingData), StringResources.ReadString(7801),
                        GetFunctionParameter<int>(parameterCollection.Key, ParameterValueWrapper.Wrap(parameterCollection.Value.First())));
                    BothHolder63.SetFlag(parameterCollection.Value.First(), EmbeddedDataReader.ReadInt32(18300) != 0);
                }
                else if (parameterCollection.Key == StringResources.ReadString(9614))
                {
                    // The resource index 9614 is next to the 9617 of the int run above, but this
                    // branch requests a double. Nearby indices say nothing about the type
                    // requested.
                    ParameterSetter.SetParameter(DateRange.AsCycle(cycleEngravingData), StringResources.ReadString(9614),
                        GetFunctionParameter<double>(parameterCollection.Key, ParameterValueWrapper.Wrap(parameterCollection.Value.First())));
                    BothHolder63.SetFlag(parameterCollection.Value.First(), EmbeddedDataReader.ReadInt32(18304) != 0);
                }
                else if (parameterCollection.Key == StringResources.ReadString(2879))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(cycleEngravingData), StringResources.ReadString(2879),
                        GetFunctionParameter<double>(parameterCollection.Key, ParameterValueWrapper.Wrap(parameterCollection.Value.First())));
                    BothHolder63.SetFlag(parameterCollection.Value.First(), EmbeddedDataReader.ReadInt32(18308) != 0);
                }
                else if (parameterCollection.Key == StringResources.ReadString(2873))
                {
                    // Here, as everywhere, an unmatched key never reaches SetFlag, so code
                    // elements of unrecognised names keep whatever flag state they had before this
                    // method ran.
                    ParameterSetter.SetParameter(DateRange.AsCycle(cycleEngravingData), StringResources.ReadString(2873),
                        GetFunctionParameter<double>(parameterCollection.Key, ParameterValueWrapper.Wrap(parameterCollection.Value.First())));
                    BothHolder63.SetFlag(parameterCollection.Value.First(), EmbeddedDataReader.ReadInt32(18312) != 0);
                }
                else if (parameterCollection.Key == StringResources.ReadString(3165))
                {
                    // This is the final branch, using reader argument 18316. That argument is the
                    // fortieth in the sequence: (18316 − 18160) / 4 + 1 = 40, one per branch. A
                    // key that misses this test is skipped and the loop moves on to the next
                    // entry, leaving both the cycle and that entry's code elements unchanged.
                    ParameterSetter.SetParameter(DateRange.AsCycle(cycleEngravingData), StringResources.ReadString(3165),
                        GetFunctionParameter<double>(parameterCollection.Key, ParameterValueWrapper.Wrap(parameterCollection.Value.First())));
                    // As in every branch, the flag is set only after SetParameter has returned. If
                    // the double request above throws, this element's flag is never set.
                    BothHolder63.SetFlag(parameterCollection.Value.First(), EmbeddedDataReader.ReadInt32(18316) != 0);
                }
            }
        }
    }
}
