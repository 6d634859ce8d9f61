/*
 * Fills the values of two kinds of initialization function objects from a dictionary of named
 * parameter entries, each entry a key with a list of code elements. Each method casts the incoming
 * function to its concrete type and walks the dictionary once. For each key equal to one of a
 * fixed set of resource strings, it converts the entry's first code element to a double or int
 * through GetFunctionParameter and stores the result through a matching setter singleton. That
 * same code element is then flagged through BothHolder63 with a boolean read from embedded data,
 * using one offset per key. After the walk, a second pass tests each value through a getter
 * singleton and, depending on that test, stores a default built from the same resource key, so it
 * sees whatever the loop wrote.
 */
namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT13S_ISO_A
{
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Collections.Generic;
    using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
    using Obnotec.TISIS.ISOAnalyzer.Data;
    using Obnotec.TISIS.ISOAnalyzer.Functions;
    using Obnotec.TISIS.ISOAnalyzer.Interpreter;
    using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer;

    public partial class SwissDT13S_ISO_A : ISOFanucTypeA
    {
        /// <summary>
        /// Handles the dwell form: up to six keys, all read as double. Keys that match none of the
        /// six resource strings are skipped without error. If a matched entry has an empty element
        /// list, Enumerable.First throws InvalidOperationException; the finally block still
        /// disposes the enumerator, but the defaults pass is never reached.
        /// </summary>
        private void ApplyDwellInitializations(Obnotec.TISIS.ISOAnalyzer.Functions.IInterpretableFunction function, System.Collections.Generic.IDictionary<string, System.Collections.Generic.List<Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data.SyntaxAnalyserCodeElement>> parameters, Obnotec.TISIS.ISOAnalyzer.Data.ProgramContext context) {
            // Direct cast rather than as: passing any other IInterpretableFunction throws
            // InvalidCastException before the parameters are touched.
            Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.VariableInitializationDwell dwell = (Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.VariableInitializationDwell)function;
            // The enumerator is obtained explicitly, so the try/finally below does the work of a
            // foreach and reaches the disposal on every exit path.
            System.Collections.Generic.IEnumerator<System.Collections.Generic.KeyValuePair<string, System.Collections.Generic.List<Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data.SyntaxAnalyserCodeElement>>> enumerator = Singletons.LightHolder.GetEnumerator(parameters);
            try {
                while (Singletons.InstanceHolder0964.MoveNext(enumerator)) {
                    System.Collections.Generic.KeyValuePair<string, System.Collections.Generic.List<Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data.SyntaxAnalyserCodeElement>> entry = Singletons.EnumeratorCurrent.GetCurrent(enumerator);
                    // The else-if chain tests the key against each resource string in turn, and
                    // only the first matching branch runs for an entry.
                    if (Singletons.InstanceHolder992.AreEqual(Singletons.InstanceHolder1103.GetKey(ref entry), Singletons.StringResources.GetMessage(4852))) {
                        // Only the first element of the entry's list is converted; any further
                        // elements are ignored. The key is passed along with the wrapped element
                        // to GetFunctionParameter<double>.
                        Singletons.SelfInstanceHolder089.SetValue(dwell, this.GetFunctionParameter<double>(Singletons.InstanceHolder1103.GetKey(ref entry), Singletons.ParameterValueWrapper.Wrap(System.Linq.Enumerable.First<Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data.SyntaxAnalyserCodeElement>(Singletons.PairValueAccessor.GetElements(ref entry)))));
                        // Enumerable.First is evaluated again and yields the same first element,
                        // which is then flagged true when the embedded integer at this offset is
                        // nonzero. Each later branch reads its own offset, four above the previous
                        // one (55976, 55980, up to 55996).
                        Singletons.BothHolder63.SetFlag(System.Linq.Enumerable.First<Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data.SyntaxAnalyserCodeElement>(Singletons.PairValueAccessor.GetElements(ref entry)), Singletons.EmbeddedDataReader.GetInt(55976) != 0);
                    }
                    else if (Singletons.InstanceHolder992.AreEqual(Singletons.InstanceHolder1103.GetKey(ref entry), Singletons.StringResources.GetMessage(4855))) {
                        // Same pattern as the first branch with a different setter, resource key
                        // and flag offset; the remaining branches repeat it.
                        Singletons.DwellDoubleSetterB.SetValue(dwell, this.GetFunctionParameter<double>(Singletons.InstanceHolder1103.GetKey(ref entry), Singletons.ParameterValueWrapper.Wrap(System.Linq.Enumerable.First<Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data.SyntaxAnalyserCodeElement>(Singletons.PairValueAccessor.GetElements(ref entry)))));
                        Singletons.BothHolder63.SetFlag(System.Linq.Enumerable.First<Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data.SyntaxAnalyserCodeElement>(Singletons.PairValueAccessor.GetElements(ref entry)), Singletons.EmbeddedDataReader.GetInt(55980) != 0);
                    }
                    else if (Singletons.InstanceHolder992.AreEqual(Singletons.InstanceHolder1103.GetKey(ref entry), Singletons.StringResources.GetMessage(2876))) {
                        Singletons.DwellDoubleSetterC.SetValue(dwell, this.GetFunctionParameter<double>(Singletons.InstanceHolder1103.GetKey(ref entry), Singletons.ParameterValueWrapper.Wrap(System.Linq.Enumerable.First<Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data.SyntaxAnalyserCodeElement>(Singletons.PairValueAccessor.GetElements(ref entry)))));
                        Singletons.BothHolder63.SetFlag(System.Linq.Enumerable.First<Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data.SyntaxAnalyserCodeElement>(Singletons.PairValueAccessor.GetElements(ref entry)), Singletons.EmbeddedDataReader.GetInt(55984) != 0);
                    }
                    else if (Singletons.InstanceHolder992.AreEqual(Singletons.InstanceHolder1103.GetKey(ref entry), Singletons.StringResources.GetMessage(9000))) {
                        Singletons.TokenHolder33.SetValue(dwell, this.GetFunctionParameter<double>(Singletons.InstanceHolder1103.GetKey(ref entry), Singletons.ParameterValueWrapper.Wrap(System.Linq.Enumerable.First<Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data.SyntaxAnalyserCodeElement>(Singletons.PairValueAccessor.GetElements(ref entry)))));
                        Singletons.BothHolder63.SetFlag(System.Linq.Enumerable.First<Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data.SyntaxAnalyserCodeElement>(Singletons.PairValueAccessor.GetElements(ref entry)), Singletons.EmbeddedDataReader.GetInt(55988) != 0);
                    }
                    else if (Singletons.InstanceHolder992.AreEqual(Singletons.InstanceHolder1103.GetKey(ref entry), Singletons.StringResources.GetMessage(9089))) {
                        Singletons.InstanceHolder0623.SetValue(dwell, this.GetFunctionParameter<double>(Singletons.InstanceHolder1103.GetKey(ref entry), Singletons.ParameterValueWrapper.Wrap(System.Linq.Enumerable.First<Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data.SyntaxAnalyserCodeElement>(Singletons.PairValueAccessor.GetElements(ref entry)))));
                        Singletons.BothHolder63.SetFlag(System.Linq.Enumerable.First<Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data.SyntaxAnalyserCodeElement>(Singletons.PairValueAccessor.GetElements(ref entry)), Singletons.EmbeddedDataReader.GetInt(55992) != 0);
                    }
                    else if (Singletons.InstanceHolder992.AreEqual(Singletons.InstanceHolder1103.GetKey(ref entry), Singletons.StringResources.GetMessage(8338))) {
                        Singletons.SingletonHolder063.SetValue(dwell, this.GetFunctionParameter<double>(Singletons.InstanceHolder1103.GetKey(ref entry), Singletons.ParameterValueWrapper.Wrap(System.Linq.Enumerable.First<Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data.SyntaxAnalyserCodeElement>(Singletons.PairValueAccessor.GetElements(ref entry)))));
                        Singletons.BothHolder63.SetFlag(System.Linq.Enumerable.First<Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data.SyntaxAnalyserCodeElement>(Singletons.PairValueAccessor.GetElements(ref entry)), Singletons.EmbeddedDataReader.GetInt(55996) != 0);
                    }
                }
            }
            finally {
                // Null guard so the finally block cannot throw on its own and hide an exception
                // raised inside the loop.
                if (enumerator != null) {
                    Singletons.InstanceHolder794.DisposeEnumerator(enumerator);
                }
            }
            // Defaults pass: each check result goes through SelfHolder0052.Negate and is then
            // negated again by !, so the default is stored only when that combined result is true.
            // The check getter is a different singleton from the setter. Here InstanceHolder1106
            // guards the value that SelfInstanceHolder089 sets under the same resource key as the
            // loop's first branch.
            if (!Singletons.SelfHolder0052.Negate(Singletons.InstanceHolder1106.GetValue(dwell))) {
                // The checks look at the object's state after the loop, not at which keys
                // appeared, so whether a value stored by the loop survives depends only on what
                // the check reports.
                Singletons.SelfInstanceHolder089.SetValue(dwell, Singletons.InstanceHolder0745.CreateDefaultValue(Singletons.StringResources.GetMessage(4852)));
            }
            // Second check pairs InstanceHolder894 with DwellDoubleSetterB and the second branch's
            // key.
            if (!Singletons.SelfHolder0052.Negate(Singletons.InstanceHolder894.GetValue(dwell))) {
                Singletons.DwellDoubleSetterB.SetValue(dwell, Singletons.InstanceHolder0745.CreateDefaultValue(Singletons.StringResources.GetMessage(4855)));
            }
            if (!Singletons.SelfHolder0052.Negate(Singletons.DwellPresenceCheckC.GetValue(dwell))) {
                Singletons.DwellDoubleSetterC.SetValue(dwell, Singletons.InstanceHolder0745.CreateDefaultValue(Singletons.StringResources.GetMessage(2876)));
            }
            if (!Singletons.SelfHolder0052.Negate(Singletons.TokenHolder52.GetValue(dwell))) {
                Singletons.TokenHolder33.SetValue(dwell, Singletons.InstanceHolder0745.CreateDefaultValue(Singletons.StringResources.GetMessage(9000)));
            }
            if (!Singletons.SelfHolder0052.Negate(Singletons.SingletonHolder0255.GetValue(dwell))) {
                Singletons.InstanceHolder0623.SetValue(dwell, Singletons.InstanceHolder0745.CreateDefaultValue(Singletons.StringResources.GetMessage(9089)));
            }
            // The sixth check reads InstanceHolder0253 and feeds SingletonHolder063, keyed like
            // the last loop branch.
            if (!Singletons.SelfHolder0052.Negate(Singletons.InstanceHolder0253.GetValue(dwell))) {
                Singletons.SingletonHolder063.SetValue(dwell, Singletons.InstanceHolder0745.CreateDefaultValue(Singletons.StringResources.GetMessage(8338)));
            }
        }
        /// <summary>
        /// Element form: three keys, sharing the first three resource strings of the dwell form.
        /// The second and third are read as int instead of double, and their flag offsets continue
        /// the dwell sequence from 56000 onward. The same cast, empty-list and disposal rules apply
        /// as for the dwell form.
        /// </summary>
        private void ApplyElementInitializations(Obnotec.TISIS.ISOAnalyzer.Functions.IInterpretableFunction function, System.Collections.Generic.IDictionary<string, System.Collections.Generic.List<Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data.SyntaxAnalyserCodeElement>> parameters, Obnotec.TISIS.ISOAnalyzer.Data.ProgramContext context) {
            // As with the dwell cast, any other function type throws InvalidCastException here.
            Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.VariableInitializationElement element = (Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.VariableInitializationElement)function;
            System.Collections.Generic.IEnumerator<System.Collections.Generic.KeyValuePair<string, System.Collections.Generic.List<Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data.SyntaxAnalyserCodeElement>>> enumerator = Singletons.LightHolder.GetEnumerator(parameters);
            try {
                while (Singletons.InstanceHolder0964.MoveNext(enumerator)) {
                    System.Collections.Generic.KeyValuePair<string, System.Collections.Generic.List<Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data.SyntaxAnalyserCodeElement>> entry = Singletons.EnumeratorCurrent.GetCurrent(enumerator);
                    if (Singletons.InstanceHolder992.AreEqual(Singletons.InstanceHolder1103.GetKey(ref entry), Singletons.StringResources.GetMessage(4852))) {
                        // Only this key is read as double in the element form; its flag offset
                        // follows directly after the last dwell offset.
                        Singletons.InstanceHolder0106.SetValue(element, this.GetFunctionParameter<double>(Singletons.InstanceHolder1103.GetKey(ref entry), Singletons.ParameterValueWrapper.Wrap(System.Linq.Enumerable.First<Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data.SyntaxAnalyserCodeElement>(Singletons.PairValueAccessor.GetElements(ref entry)))));
                        Singletons.BothHolder63.SetFlag(System.Linq.Enumerable.First<Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data.SyntaxAnalyserCodeElement>(Singletons.PairValueAccessor.GetElements(ref entry)), Singletons.EmbeddedDataReader.GetInt(56000) != 0);
                    }
                    else if (Singletons.InstanceHolder992.AreEqual(Singletons.InstanceHolder1103.GetKey(ref entry), Singletons.StringResources.GetMessage(4855))) {
                        // Same key as the dwell form's second branch, but converted with
                        // GetFunctionParameter<int>, so the setter receives an int.
                        Singletons.InstanceHolder089.SetValue(element, this.GetFunctionParameter<int>(Singletons.InstanceHolder1103.GetKey(ref entry), Singletons.ParameterValueWrapper.Wrap(System.Linq.Enumerable.First<Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data.SyntaxAnalyserCodeElement>(Singletons.PairValueAccessor.GetElements(ref entry)))));
                        Singletons.BothHolder63.SetFlag(System.Linq.Enumerable.First<Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data.SyntaxAnalyserCodeElement>(Singletons.PairValueAccessor.GetElements(ref entry)), Singletons.EmbeddedDataReader.GetInt(56004) != 0);
                    }
                    else if (Singletons.InstanceHolder992.AreEqual(Singletons.InstanceHolder1103.GetKey(ref entry), Singletons.StringResources.GetMessage(2876))) {
                        // Third key, also read as int, with the last flag offset, 56008.
                        Singletons.StaticHolder020.SetValue(element, this.GetFunctionParameter<int>(Singletons.InstanceHolder1103.GetKey(ref entry), Singletons.ParameterValueWrapper.Wrap(System.Linq.Enumerable.First<Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data.SyntaxAnalyserCodeElement>(Singletons.PairValueAccessor.GetElements(ref entry)))));
                        Singletons.BothHolder63.SetFlag(System.Linq.Enumerable.First<Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data.SyntaxAnalyserCodeElement>(Singletons.PairValueAccessor.GetElements(ref entry)), Singletons.EmbeddedDataReader.GetInt(56008) != 0);
                    }
                }
            }
            finally {
                // Same disposal guard as in the dwell form.
                if (enumerator != null) {
                    Singletons.InstanceHolder794.DisposeEnumerator(enumerator);
                }
            }
            // The first default uses CreateDefaultValue, as the dwell form does, and matches the
            // double read under the first key.
            if (!Singletons.SelfHolder0052.Negate(Singletons.TokenHolder94.GetValue(element))) {
                Singletons.InstanceHolder0106.SetValue(element, Singletons.InstanceHolder0745.CreateDefaultValue(Singletons.StringResources.GetMessage(4852)));
            }
            if (!Singletons.SelfHolder0052.Negate(Singletons.InstanceHolder0155.GetValue(element))) {
                // The two int values take their defaults from CreateDefaultToolSet on
                // InstanceHolder0774 rather than CreateDefaultValue. Each is keyed by the same
                // resource string as its loop branch and guarded by its own check getter, here
                // InstanceHolder0155.
                Singletons.InstanceHolder089.SetValue(element, Singletons.InstanceHolder0774.CreateDefaultToolSet(Singletons.StringResources.GetMessage(4855)));
            }
            if (!Singletons.SelfHolder0052.Negate(Singletons.ElementPresenceCheckC.GetValue(element))) {
                // Last default, guarded by ElementPresenceCheckC and stored through
                // StaticHolder020, the setter of the third loop branch.
                Singletons.StaticHolder020.SetValue(element, Singletons.InstanceHolder0774.CreateDefaultToolSet(Singletons.StringResources.GetMessage(2876)));
            }
        }
    }
}
