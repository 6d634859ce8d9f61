/*
 * Copies parsed parameter values from the syntax analyser's output onto a
 * G955_TendrilPolygoningAndGearHobbing cycle object. ApplyCycleParameters3 walks each named entry
 * in the output and compares its key with parameter names looked up through
 * StringResources.GetMessage. For a matching entry, it converts the entry's first code element to
 * an int or a double through GetFunctionParameter. It then hands that value, together with the
 * same name, to ParameterSetter. After each assignment it flags the source element through
 * BothHolder63.SetFlag, using an integer read from EmbeddedDataReader. Keys that match no name are
 * skipped without error.
 */
using System;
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
        /// The context must be a G955_TendrilPolygoningAndGearHobbing, and programContext is not
        /// read here. Entries are applied in the dictionary's enumeration order. Each matching
        /// entry produces one SetParameter call followed by one SetFlag call on its first element.
        /// </summary>
        private void ApplyCycleParameters3(IInterpretableFunction context, IDictionary<string, List<SyntaxAnalyserCodeElement>> innerData, ProgramContext programContext)
        {
            // This is a direct cast, so any other function type throws InvalidCastException before
            // any parameter is set.
            var polygoningAndGearHobbingCycle = (G955_TendrilPolygoningAndGearHobbing)context;
            // A key equal to none of the names below falls through every branch and is ignored.
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> member in innerData)
            {
                // The name is fetched from StringResources on every test. String Equals is an
                // ordinal, case-sensitive comparison, so the key must match the resource text
                // exactly.
                if (member.Key.Equals(StringResources.GetMessage(4852)))
                {
                    // Only the first element of the list is used. First() throws
                    // InvalidOperationException on an empty list, and entries handled earlier in
                    // the loop stay applied. The key and the resource string passed to
                    // SetParameter are equal here because of the test above.
                    ParameterSetter.SetParameter(DateRange.AsCycle(polygoningAndGearHobbingCycle), StringResources.GetMessage(4852), GetFunctionParameter<int>(member.Key, ParameterValueWrapper.Wrap(member.Value.First())));
                    // SetFlag receives true when the embedded integer is nonzero. For example, a
                    // stored 0 gives false, while 1 or -3 gives true.
                    BothHolder63.SetFlag(member.Value.First(), EmbeddedDataReader.GetInt(17392) != 0);
                }
                else if (member.Key.Equals(StringResources.GetMessage(4855)))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(polygoningAndGearHobbingCycle), StringResources.GetMessage(4855), GetFunctionParameter<int>(member.Key, ParameterValueWrapper.Wrap(member.Value.First())));
                    // Each branch reads its own EmbeddedDataReader entry, so the flag given to one
                    // parameter's element does not depend on the others.
                    BothHolder63.SetFlag(member.Value.First(), EmbeddedDataReader.GetInt(17396) != 0);
                }
                else if (member.Key.Equals(StringResources.GetMessage(2876)))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(polygoningAndGearHobbingCycle), StringResources.GetMessage(2876), GetFunctionParameter<int>(member.Key, ParameterValueWrapper.Wrap(member.Value.First())));
                    BothHolder63.SetFlag(member.Value.First(), EmbeddedDataReader.GetInt(17400) != 0);
                }
                else if (member.Key.Equals(StringResources.GetMessage(9000)))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(polygoningAndGearHobbingCycle), StringResources.GetMessage(9000), GetFunctionParameter<int>(member.Key, ParameterValueWrapper.Wrap(member.Value.First())));
                    BothHolder63.SetFlag(member.Value.First(), EmbeddedDataReader.GetInt(17404) != 0);
                }
                else if (member.Key.Equals(StringResources.GetMessage(9089)))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(polygoningAndGearHobbingCycle), StringResources.GetMessage(9089), GetFunctionParameter<int>(member.Key, ParameterValueWrapper.Wrap(member.Value.First())));
                    BothHolder63.SetFlag(member.Value.First(), EmbeddedDataReader.GetInt(17408) != 0);
                }
                else if (member.Key.Equals(StringResources.GetMessage(8338)))
                {
                    // This branch converts through GetFunctionParameter<double> rather than <int>,
                    // so SetParameter receives a double for this name.
                    ParameterSetter.SetParameter(DateRange.AsCycle(polygoningAndGearHobbingCycle), StringResources.GetMessage(8338), GetFunctionParameter<double>(member.Key, ParameterValueWrapper.Wrap(member.Value.First())));
                    BothHolder63.SetFlag(member.Value.First(), EmbeddedDataReader.GetInt(17412) != 0);
                }
                else if (member.Key.Equals(StringResources.GetMessage(9077)))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(polygoningAndGearHobbingCycle), StringResources.GetMessage(9077), GetFunctionParameter<double>(member.Key, ParameterValueWrapper.Wrap(member.Value.First())));
                    BothHolder63.SetFlag(member.Value.First(), EmbeddedDataReader.GetInt(17416) != 0);
                }
                // This is a separate if, not an else-if. Every key, including one already matched
                // in the chain above, is tested again here and against the chain that follows.
                if (member.Key.Equals(StringResources.GetMessage(9080)))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(polygoningAndGearHobbingCycle), StringResources.GetMessage(9080), GetFunctionParameter<double>(member.Key, ParameterValueWrapper.Wrap(member.Value.First())));
                    BothHolder63.SetFlag(member.Value.First(), EmbeddedDataReader.GetInt(17420) != 0);
                }
                // This test begins a new if/else-if chain that runs to the end of the loop body,
                // so at most one branch in it fires per key.
                if (member.Key.Equals(StringResources.GetMessage(9083)))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(polygoningAndGearHobbingCycle), StringResources.GetMessage(9083), GetFunctionParameter<double>(member.Key, ParameterValueWrapper.Wrap(member.Value.First())));
                    BothHolder63.SetFlag(member.Value.First(), EmbeddedDataReader.GetInt(17424) != 0);
                }
                else if (member.Key.Equals(StringResources.GetMessage(7801)))
                {
                    // This name uses int conversion even though the names on either side of it use
                    // double.
                    ParameterSetter.SetParameter(DateRange.AsCycle(polygoningAndGearHobbingCycle), StringResources.GetMessage(7801), GetFunctionParameter<int>(member.Key, ParameterValueWrapper.Wrap(member.Value.First())));
                    BothHolder63.SetFlag(member.Value.First(), EmbeddedDataReader.GetInt(17428) != 0);
                }
                else if (member.Key.Equals(StringResources.GetMessage(9101)))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(polygoningAndGearHobbingCycle), StringResources.GetMessage(9101), GetFunctionParameter<double>(member.Key, ParameterValueWrapper.Wrap(member.Value.First())));
                    BothHolder63.SetFlag(member.Value.First(), EmbeddedDataReader.GetInt(17432) != 0);
                }
                else if (member.Key.Equals(StringResources.GetMessage(9003)))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(polygoningAndGearHobbingCycle), StringResources.GetMessage(9003), GetFunctionParameter<int>(member.Key, ParameterValueWrapper.Wrap(member.Value.First())));
                    BothHolder63.SetFlag(member.Value.First(), EmbeddedDataReader.GetInt(17436) != 0);
                }
                else if (member.Key.Equals(StringResources.GetMessage(1480)))
                {
                    // This is an int conversion again. A value that GetFunctionParameter<int>
                    // cannot produce surfaces from that call, before SetFlag runs for this
                    // element.
                    ParameterSetter.SetParameter(DateRange.AsCycle(polygoningAndGearHobbingCycle), StringResources.GetMessage(1480), GetFunctionParameter<int>(member.Key, ParameterValueWrapper.Wrap(member.Value.First())));
                    BothHolder63.SetFlag(member.Value.First(), EmbeddedDataReader.GetInt(17440) != 0);
                }
                else if (member.Key.Equals(StringResources.GetMessage(2879)))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(polygoningAndGearHobbingCycle), StringResources.GetMessage(2879), GetFunctionParameter<double>(member.Key, ParameterValueWrapper.Wrap(member.Value.First())));
                    BothHolder63.SetFlag(member.Value.First(), EmbeddedDataReader.GetInt(17444) != 0);
                }
                else if (member.Key.Equals(StringResources.GetMessage(3165)))
                {
                    // This is the last recognised name. After it, the loop moves on to the next
                    // dictionary entry with no further processing for the current one.
                    ParameterSetter.SetParameter(DateRange.AsCycle(polygoningAndGearHobbingCycle), StringResources.GetMessage(3165), GetFunctionParameter<double>(member.Key, ParameterValueWrapper.Wrap(member.Value.First())));
                    BothHolder63.SetFlag(member.Value.First(), EmbeddedDataReader.GetInt(17448) != 0);
                }
            }
        }
    }
}
