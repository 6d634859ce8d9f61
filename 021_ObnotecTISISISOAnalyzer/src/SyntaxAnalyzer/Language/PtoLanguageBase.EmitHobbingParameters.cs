/*
 * Copies hobbing-cycle parameters from parsed code elements onto a G952_HobbingMode cycle. The
 * method walks a name-to-elements dictionary and tests each key against ten names fetched from
 * ServiceLocator.StringResources. For each match it converts the first element of the list into an
 * int or double through GetFunctionParameter and stores it on the cycle through ParameterSetter.
 * It then marks that same element with a flag read from EmbeddedDataReader. Keys matching none of
 * the names are skipped.
 */
using System;
using System.Collections;
using System.Linq;
using System.Windows;
#pragma warning disable 1591

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language {
    public partial class PtoLanguageBase {
        
        /// <summary>
        /// The caller must pass a G952_HobbingMode as function. Keys are compared with
        /// string.Equals, which is ordinal and case-sensitive, so a key that differs only in letter
        /// case matches nothing. Every branch passes cycle through ServiceLocator.DateRange.AsCycle
        /// before setting the parameter.
        /// </summary>
        private void EmitHobbingParameters(Obnotec.TISIS.ISOAnalyzer.Functions.IInterpretableFunction function, global::System.Collections.Generic.IDictionary<string, global::System.Collections.Generic.List<global::Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data.SyntaxAnalyserCodeElement>> elementsByName, global::Obnotec.TISIS.ISOAnalyzer.Data.ProgramContext context) {
            // A direct cast, so any other IInterpretableFunction throws InvalidCastException
            // before the dictionary is read.
            Obnotec.TISIS.ISOAnalyzer.Cycles.G952_HobbingMode cycle = ((global::Obnotec.TISIS.ISOAnalyzer.Cycles.G952_HobbingMode)function);
            // The enumerator is driven by hand, and the finally block below disposes it the way a
            // foreach loop would.
            global::System.Collections.Generic.IEnumerator<System.Collections.Generic.KeyValuePair<string, global::System.Collections.Generic.List<Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data.SyntaxAnalyserCodeElement>>> enumerator = elementsByName.GetEnumerator();
            try {
                // Dictionary order decides the order in which parameters are set and flags are
                // applied. A key that matches no name costs only the ten string comparisons.
                while (enumerator.MoveNext()) {
                    var entry = enumerator.Current;
                    // Each name is read from resources once for the test and again as the
                    // parameter name, so the stored name is the resource string, not entry.Key.
                    // For example, a key equal to ReadString(4852) with two elements gets only its
                    // first element converted to int and set. Only that element is flagged, true
                    // when ReadInt32(17276) is nonzero, and the second element is left untouched.
                    if (entry.Key.Equals(ServiceLocator.StringResources.ReadString(4852))) {
                        // Enumerable.First throws InvalidOperationException on an empty list, so a
                        // matched name must map to at least one element.
                        ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(cycle), ServiceLocator.StringResources.ReadString(4852), GetFunctionParameter<int>(entry.Key, ServiceLocator.ParameterValueWrapper.Wrap(entry.Value.First())));
                        // The flag is applied after SetParameter, so it is skipped for this
                        // element if conversion or setting throws.
                        ServiceLocator.BothHolder63.SetFlag(entry.Value.First(), ServiceLocator.EmbeddedDataReader.ReadInt32(17276) != 0);
                    }
                    if (entry.Key.Equals(ServiceLocator.StringResources.ReadString(4855))) {
                        ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(cycle), ServiceLocator.StringResources.ReadString(4855), GetFunctionParameter<int>(entry.Key, ServiceLocator.ParameterValueWrapper.Wrap(entry.Value.First())));
                        ServiceLocator.BothHolder63.SetFlag(entry.Value.First(), ServiceLocator.EmbeddedDataReader.ReadInt32(17280) != 0);
                    }
                    if (entry.Key.Equals(ServiceLocator.StringResources.ReadString(2876))) {
                        ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(cycle), ServiceLocator.StringResources.ReadString(2876), GetFunctionParameter<int>(entry.Key, ServiceLocator.ParameterValueWrapper.Wrap(entry.Value.First())));
                        ServiceLocator.BothHolder63.SetFlag(entry.Value.First(), ServiceLocator.EmbeddedDataReader.ReadInt32(17284) != 0);
                    }
                    if (entry.Key.Equals(ServiceLocator.StringResources.ReadString(9000))) {
                        ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(cycle), ServiceLocator.StringResources.ReadString(9000), GetFunctionParameter<int>(entry.Key, ServiceLocator.ParameterValueWrapper.Wrap(entry.Value.First())));
                        ServiceLocator.BothHolder63.SetFlag(entry.Value.First(), ServiceLocator.EmbeddedDataReader.ReadInt32(17288) != 0);
                    }
                    if (entry.Key.Equals(ServiceLocator.StringResources.ReadString(9089))) {
                        ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(cycle), ServiceLocator.StringResources.ReadString(9089), GetFunctionParameter<int>(entry.Key, ServiceLocator.ParameterValueWrapper.Wrap(entry.Value.First())));
                        ServiceLocator.BothHolder63.SetFlag(entry.Value.First(), ServiceLocator.EmbeddedDataReader.ReadInt32(17292) != 0);
                    }
                    // This name and the one read from ReadString(9101) are converted with
                    // GetFunctionParameter<double>, while the other eight use int.
                    if (entry.Key.Equals(ServiceLocator.StringResources.ReadString(8338))) {
                        ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(cycle), ServiceLocator.StringResources.ReadString(8338), GetFunctionParameter<double>(entry.Key, ServiceLocator.ParameterValueWrapper.Wrap(entry.Value.First())));
                        ServiceLocator.BothHolder63.SetFlag(entry.Value.First(), ServiceLocator.EmbeddedDataReader.ReadInt32(17296) != 0);
                    }
                    // Each branch reads its flag with its own ReadInt32 argument, so the flag can
                    // differ per parameter.
                    if (entry.Key.Equals(ServiceLocator.StringResources.ReadString(7801))) {
                        ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(cycle), ServiceLocator.StringResources.ReadString(7801), GetFunctionParameter<int>(entry.Key, ServiceLocator.ParameterValueWrapper.Wrap(entry.Value.First())));
                        ServiceLocator.BothHolder63.SetFlag(entry.Value.First(), ServiceLocator.EmbeddedDataReader.ReadInt32(17300) != 0);
                    }
                    if (entry.Key.Equals(ServiceLocator.StringResources.ReadString(9101))) {
                        ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(cycle), ServiceLocator.StringResources.ReadString(9101), GetFunctionParameter<double>(entry.Key, ServiceLocator.ParameterValueWrapper.Wrap(entry.Value.First())));
                        ServiceLocator.BothHolder63.SetFlag(entry.Value.First(), ServiceLocator.EmbeddedDataReader.ReadInt32(17304) != 0);
                    }
                    if (entry.Key.Equals(ServiceLocator.StringResources.ReadString(9003))) {
                        ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(cycle), ServiceLocator.StringResources.ReadString(9003), GetFunctionParameter<int>(entry.Key, ServiceLocator.ParameterValueWrapper.Wrap(entry.Value.First())));
                        ServiceLocator.BothHolder63.SetFlag(entry.Value.First(), ServiceLocator.EmbeddedDataReader.ReadInt32(17308) != 0);
                    }
                    // Last of the ten independent if tests. Since none uses else, a key equal to
                    // more than one of these strings would be applied once per match.
                    if (entry.Key.Equals(ServiceLocator.StringResources.ReadString(1480))) {
                        ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(cycle), ServiceLocator.StringResources.ReadString(1480), GetFunctionParameter<int>(entry.Key, ServiceLocator.ParameterValueWrapper.Wrap(entry.Value.First())));
                        ServiceLocator.BothHolder63.SetFlag(entry.Value.First(), ServiceLocator.EmbeddedDataReader.ReadInt32(17312) != 0);
                    }
                }
            } finally {
                // Runs even when a cast, First or SetParameter throws mid-loop, so the enumerator
                // is released on every exit path.
                if (enumerator != null) {
                    enumerator.Dispose();
                }
            }
        }
    }
}
