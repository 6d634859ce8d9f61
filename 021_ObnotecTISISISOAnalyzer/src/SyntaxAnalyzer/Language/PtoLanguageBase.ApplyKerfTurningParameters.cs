/*
 * Moves parsed parameters onto a G972_KerfTurning function. Each dictionary entry whose key equals
 * one of a fixed set of resource strings is converted to double or int by GetFunctionParameter. It
 * is then stored through ParameterSetter on the object that DateRange.AsCycle returns for the
 * function. Next, the first code element of that entry gets a flag from BothHolder63, built by
 * testing a per-branch integer from EmbeddedDataReader against zero. Entries whose keys match none
 * of the strings are passed over without error, and the method keeps no state of its own between
 * calls.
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
        /// For each entry only entry.Value.First() is read, so an empty list makes the call throw
        /// InvalidOperationException, and any elements after the first are ignored.
        /// </summary>
        private void ApplyKerfTurningParameters(IInterpretableFunction function, IDictionary<string, List<SyntaxAnalyserCodeElement>> parameters, ProgramContext context)
        {
            // The caller must pass a G972_KerfTurning; any other IInterpretableFunction makes this
            // cast throw InvalidCastException before a single parameter is set.
            G972_KerfTurning kerfTurning = (G972_KerfTurning)function;
            // Entries are handled in the dictionary's enumeration order in one pass, and each
            // branch below acts on that entry alone.
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> entry in parameters)
            {
                // string.Equals(string) compares ordinally and case-sensitively, so a key that
                // differs from the resource string only in letter case matches no branch. The same
                // resource id is fetched again as the name passed to SetParameter, so the stored
                // name equals entry.Key.
                if (entry.Key.Equals(StringResources.GetMessage(4852)))
                {
                    // Every branch follows this pattern: wrap the first element, convert it to the
                    // branch's type, and set it. Then the same element is flagged true when the
                    // EmbeddedDataReader integer is non-zero and false when it is zero. The
                    // argument to GetInt rises by 4 per branch in source order, for example 18024,
                    // 18028, 18032.
                    ParameterSetter.SetParameter(DateRange.AsCycle(kerfTurning), StringResources.GetMessage(4852), this.GetFunctionParameter<double>(entry.Key, ParameterValueWrapper.Wrap(entry.Value.First())));
                    // SetFlag comes after SetParameter, so the flag is applied to the element only
                    // once its value has been converted and stored.
                    BothHolder63.SetFlag(entry.Value.First(), EmbeddedDataReader.GetInt(18024) != 0);
                }
                else if (entry.Key.Equals(StringResources.GetMessage(4855)))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(kerfTurning), StringResources.GetMessage(4855), this.GetFunctionParameter<double>(entry.Key, ParameterValueWrapper.Wrap(entry.Value.First())));
                    BothHolder63.SetFlag(entry.Value.First(), EmbeddedDataReader.GetInt(18028) != 0);
                }
                else if (entry.Key.Equals(StringResources.GetMessage(2876)))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(kerfTurning), StringResources.GetMessage(2876), this.GetFunctionParameter<double>(entry.Key, ParameterValueWrapper.Wrap(entry.Value.First())));
                    BothHolder63.SetFlag(entry.Value.First(), EmbeddedDataReader.GetInt(18032) != 0);
                }
                else if (entry.Key.Equals(StringResources.GetMessage(9000)))
                {
                    // This branch, and those at 67 and 102, convert with GetFunctionParameter<int>
                    // rather than double, so those three parameters are stored as int values.
                    ParameterSetter.SetParameter(DateRange.AsCycle(kerfTurning), StringResources.GetMessage(9000), this.GetFunctionParameter<int>(entry.Key, ParameterValueWrapper.Wrap(entry.Value.First())));
                    BothHolder63.SetFlag(entry.Value.First(), EmbeddedDataReader.GetInt(18036) != 0);
                }
                else if (entry.Key.Equals(StringResources.GetMessage(9089)))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(kerfTurning), StringResources.GetMessage(9089), this.GetFunctionParameter<double>(entry.Key, ParameterValueWrapper.Wrap(entry.Value.First())));
                    BothHolder63.SetFlag(entry.Value.First(), EmbeddedDataReader.GetInt(18040) != 0);
                }
                else if (entry.Key.Equals(StringResources.GetMessage(8338)))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(kerfTurning), StringResources.GetMessage(8338), this.GetFunctionParameter<double>(entry.Key, ParameterValueWrapper.Wrap(entry.Value.First())));
                    BothHolder63.SetFlag(entry.Value.First(), EmbeddedDataReader.GetInt(18044) != 0);
                }
                else if (entry.Key.Equals(StringResources.GetMessage(9074)))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(kerfTurning), StringResources.GetMessage(9074), this.GetFunctionParameter<double>(entry.Key, ParameterValueWrapper.Wrap(entry.Value.First())));
                    BothHolder63.SetFlag(entry.Value.First(), EmbeddedDataReader.GetInt(18048) != 0);
                }
                else if (entry.Key.Equals(StringResources.GetMessage(9077)))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(kerfTurning), StringResources.GetMessage(9077), this.GetFunctionParameter<double>(entry.Key, ParameterValueWrapper.Wrap(entry.Value.First())));
                    BothHolder63.SetFlag(entry.Value.First(), EmbeddedDataReader.GetInt(18052) != 0);
                }
                // This test starts a new if instead of continuing the else-if chain. It is
                // therefore evaluated for every entry, including ones already handled by the eight
                // branches above.
                if (entry.Key.Equals(StringResources.GetMessage(9080)))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(kerfTurning), StringResources.GetMessage(9080), this.GetFunctionParameter<double>(entry.Key, ParameterValueWrapper.Wrap(entry.Value.First())));
                    BothHolder63.SetFlag(entry.Value.First(), EmbeddedDataReader.GetInt(18056) != 0);
                }
                // Another fresh if, which begins the second else-if chain. The branches from here
                // to the end are tested whether or not the key at the previous test matched.
                if (entry.Key.Equals(StringResources.GetMessage(9083)))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(kerfTurning), StringResources.GetMessage(9083), this.GetFunctionParameter<int>(entry.Key, ParameterValueWrapper.Wrap(entry.Value.First())));
                    BothHolder63.SetFlag(entry.Value.First(), EmbeddedDataReader.GetInt(18060) != 0);
                }
                else if (entry.Key.Equals(StringResources.GetMessage(9086)))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(kerfTurning), StringResources.GetMessage(9086), this.GetFunctionParameter<double>(entry.Key, ParameterValueWrapper.Wrap(entry.Value.First())));
                    BothHolder63.SetFlag(entry.Value.First(), EmbeddedDataReader.GetInt(18064) != 0);
                }
                else if (entry.Key.Equals(StringResources.GetMessage(7801)))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(kerfTurning), StringResources.GetMessage(7801), this.GetFunctionParameter<double>(entry.Key, ParameterValueWrapper.Wrap(entry.Value.First())));
                    BothHolder63.SetFlag(entry.Value.First(), EmbeddedDataReader.GetInt(18068) != 0);
                }
                else if (entry.Key.Equals(StringResources.GetMessage(9092)))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(kerfTurning), StringResources.GetMessage(9092), this.GetFunctionParameter<double>(entry.Key, ParameterValueWrapper.Wrap(entry.Value.First())));
                    BothHolder63.SetFlag(entry.Value.First(), EmbeddedDataReader.GetInt(18072) != 0);
                }
                else if (entry.Key.Equals(StringResources.GetMessage(9095)))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(kerfTurning), StringResources.GetMessage(9095), this.GetFunctionParameter<double>(entry.Key, ParameterValueWrapper.Wrap(entry.Value.First())));
                    BothHolder63.SetFlag(entry.Value.First(), EmbeddedDataReader.GetInt(18076) != 0);
                }
                else if (entry.Key.Equals(StringResources.GetMessage(9098)))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(kerfTurning), StringResources.GetMessage(9098), this.GetFunctionParameter<double>(entry.Key, ParameterValueWrapper.Wrap(entry.Value.First())));
                    BothHolder63.SetFlag(entry.Value.First(), EmbeddedDataReader.GetInt(18080) != 0);
                }
                else if (entry.Key.Equals(StringResources.GetMessage(9101)))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(kerfTurning), StringResources.GetMessage(9101), this.GetFunctionParameter<double>(entry.Key, ParameterValueWrapper.Wrap(entry.Value.First())));
                    BothHolder63.SetFlag(entry.Value.First(), EmbeddedDataReader.GetInt(18084) != 0);
                }
                else if (entry.Key.Equals(StringResources.GetMessage(9003)))
                {
                    // Third int-typed branch, flagged from the integer at 18088.
                    ParameterSetter.SetParameter(DateRange.AsCycle(kerfTurning), StringResources.GetMessage(9003), this.GetFunctionParameter<int>(entry.Key, ParameterValueWrapper.Wrap(entry.Value.First())));
                    BothHolder63.SetFlag(entry.Value.First(), EmbeddedDataReader.GetInt(18088) != 0);
                }
                else if (entry.Key.Equals(StringResources.GetMessage(8335)))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(kerfTurning), StringResources.GetMessage(8335), this.GetFunctionParameter<double>(entry.Key, ParameterValueWrapper.Wrap(entry.Value.First())));
                    BothHolder63.SetFlag(entry.Value.First(), EmbeddedDataReader.GetInt(18092) != 0);
                }
                else if (entry.Key.Equals(StringResources.GetMessage(2879)))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(kerfTurning), StringResources.GetMessage(2879), this.GetFunctionParameter<double>(entry.Key, ParameterValueWrapper.Wrap(entry.Value.First())));
                    BothHolder63.SetFlag(entry.Value.First(), EmbeddedDataReader.GetInt(18096) != 0);
                }
                else if (entry.Key.Equals(StringResources.GetMessage(3165)))
                {
                    // Last branch, reading the integer at 18100. A key matching none of the tests
                    // leaves both kerfTurning and its code elements unchanged for that entry.
                    ParameterSetter.SetParameter(DateRange.AsCycle(kerfTurning), StringResources.GetMessage(3165), this.GetFunctionParameter<double>(entry.Key, ParameterValueWrapper.Wrap(entry.Value.First())));
                    BothHolder63.SetFlag(entry.Value.First(), EmbeddedDataReader.GetInt(18100) != 0);
                }
            }
        }
    }
}
