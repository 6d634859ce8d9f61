/*
 * Copies the parsed arguments of one call onto a G949_ManagementUserSocket cycle.
 * ApplyFunctionParameters walks the map from parameter name to code elements and matches each name
 * against thirteen resource strings. For a match, it converts the first element of the list to a
 * typed value and passes it to ParameterSetter against the cycle view returned by
 * DateRange.AsCycle. It then flags that same element through BothHolder63.SetFlag, using a
 * per-branch embedded integer compared with zero. Names that match none of the strings are skipped
 * without error.
 */
using System;
using System.Linq;
using Singletons;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
    public partial class PtoLanguageBase : ISOLanguageBase
    {
        /// <summary>
        /// Preconditions: f must really be a G949_ManagementUserSocket, and every list whose key
        /// matches must hold at least one element, because First() throws InvalidOperationException
        /// on an empty list.
        /// </summary>
        private void ApplyFunctionParameters(Obnotec.TISIS.ISOAnalyzer.Functions.IInterpretableFunction f, System.Collections.Generic.IDictionary<string, System.Collections.Generic.List<Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data.SyntaxAnalyserCodeElement>> fp, Obnotec.TISIS.ISOAnalyzer.Data.ProgramContext context)
        {
            // A wrong function type throws InvalidCastException here, before any parameter is
            // written. A bad call therefore never leaves the cycle half-filled.
            Obnotec.TISIS.ISOAnalyzer.Cycles.G949_ManagementUserSocket socket = (Obnotec.TISIS.ISOAnalyzer.Cycles.G949_ManagementUserSocket)f;
            // Dictionary keys are unique, so each parameter is assigned at most once per call.
            // Assignments and flags happen in the dictionary's enumeration order.
            foreach (System.Collections.Generic.KeyValuePair<string, System.Collections.Generic.List<Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data.SyntaxAnalyserCodeElement>> kv in fp)
            {
                // string.Equals is ordinal and case-sensitive, so a name that differs only in case
                // falls through every branch and is ignored. Only the first element of the
                // matching list is read, and any further elements are left untouched.
                if (kv.Key.Equals(StringResources.GetMessage(4852)))
                {
                    // The same resource string names both the source argument (through kv.Key) and
                    // the target parameter, so input and output names match in every branch. The
                    // value is converted as int.
                    ParameterSetter.SetParameter(DateRange.AsCycle(socket), StringResources.GetMessage(4852), this.GetFunctionParameter<int>(kv.Key, ParameterValueWrapper.Wrap(kv.Value.First())));
                    // The flag is true when the embedded integer is nonzero and false when it is
                    // zero. Each branch reads its own index, so changing one parameter's flag does
                    // not affect the others.
                    BothHolder63.SetFlag(kv.Value.First(), EmbeddedDataReader.GetInt(17184) != 0);
                }
                else if (kv.Key.Equals(StringResources.GetMessage(4855)))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(socket), StringResources.GetMessage(4855), this.GetFunctionParameter<int>(kv.Key, ParameterValueWrapper.Wrap(kv.Value.First())));
                    BothHolder63.SetFlag(kv.Value.First(), EmbeddedDataReader.GetInt(17188) != 0);
                }
                else if (kv.Key.Equals(StringResources.GetMessage(2876)))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(socket), StringResources.GetMessage(2876), this.GetFunctionParameter<int>(kv.Key, ParameterValueWrapper.Wrap(kv.Value.First())));
                    BothHolder63.SetFlag(kv.Value.First(), EmbeddedDataReader.GetInt(17192) != 0);
                }
                else if (kv.Key.Equals(StringResources.GetMessage(9000)))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(socket), StringResources.GetMessage(9000), this.GetFunctionParameter<int>(kv.Key, ParameterValueWrapper.Wrap(kv.Value.First())));
                    BothHolder63.SetFlag(kv.Value.First(), EmbeddedDataReader.GetInt(17196) != 0);
                }
                else if (kv.Key.Equals(StringResources.GetMessage(9089)))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(socket), StringResources.GetMessage(9089), this.GetFunctionParameter<int>(kv.Key, ParameterValueWrapper.Wrap(kv.Value.First())));
                    BothHolder63.SetFlag(kv.Value.First(), EmbeddedDataReader.GetInt(17200) != 0);
                }
                else if (kv.Key.Equals(StringResources.GetMessage(9074)))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(socket), StringResources.GetMessage(9074), this.GetFunctionParameter<int>(kv.Key, ParameterValueWrapper.Wrap(kv.Value.First())));
                    BothHolder63.SetFlag(kv.Value.First(), EmbeddedDataReader.GetInt(17204) != 0);
                }
                else if (kv.Key.Equals(StringResources.GetMessage(9077)))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(socket), StringResources.GetMessage(9077), this.GetFunctionParameter<int>(kv.Key, ParameterValueWrapper.Wrap(kv.Value.First())));
                    BothHolder63.SetFlag(kv.Value.First(), EmbeddedDataReader.GetInt(17208) != 0);
                }
                else if (kv.Key.Equals(StringResources.GetMessage(9080)))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(socket), StringResources.GetMessage(9080), this.GetFunctionParameter<int>(kv.Key, ParameterValueWrapper.Wrap(kv.Value.First())));
                    BothHolder63.SetFlag(kv.Value.First(), EmbeddedDataReader.GetInt(17212) != 0);
                }
                else if (kv.Key.Equals(StringResources.GetMessage(9083)))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(socket), StringResources.GetMessage(9083), this.GetFunctionParameter<int>(kv.Key, ParameterValueWrapper.Wrap(kv.Value.First())));
                    BothHolder63.SetFlag(kv.Value.First(), EmbeddedDataReader.GetInt(17216) != 0);
                }
                else if (kv.Key.Equals(StringResources.GetMessage(9086)))
                {
                    // This is the only branch that reads its value as double. Changing the type
                    // argument would change how the argument is converted before it is stored.
                    ParameterSetter.SetParameter(DateRange.AsCycle(socket), StringResources.GetMessage(9086), this.GetFunctionParameter<double>(kv.Key, ParameterValueWrapper.Wrap(kv.Value.First())));
                    BothHolder63.SetFlag(kv.Value.First(), EmbeddedDataReader.GetInt(17220) != 0);
                }
                else if (kv.Key.Equals(StringResources.GetMessage(9092)))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(socket), StringResources.GetMessage(9092), this.GetFunctionParameter<int>(kv.Key, ParameterValueWrapper.Wrap(kv.Value.First())));
                    BothHolder63.SetFlag(kv.Value.First(), EmbeddedDataReader.GetInt(17224) != 0);
                }
                else if (kv.Key.Equals(StringResources.GetMessage(2879)))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(socket), StringResources.GetMessage(2879), this.GetFunctionParameter<int>(kv.Key, ParameterValueWrapper.Wrap(kv.Value.First())));
                    BothHolder63.SetFlag(kv.Value.First(), EmbeddedDataReader.GetInt(17228) != 0);
                }
                else if (kv.Key.Equals(StringResources.GetMessage(2873)))
                {
                    // This is the last recognised name. A new parameter needs its own branch with
                    // both the SetParameter call and the SetFlag call; otherwise it is silently
                    // ignored.
                    ParameterSetter.SetParameter(DateRange.AsCycle(socket), StringResources.GetMessage(2873), this.GetFunctionParameter<int>(kv.Key, ParameterValueWrapper.Wrap(kv.Value.First())));
                    BothHolder63.SetFlag(kv.Value.First(), EmbeddedDataReader.GetInt(17232) != 0);
                }
            }
        }
    }
}
