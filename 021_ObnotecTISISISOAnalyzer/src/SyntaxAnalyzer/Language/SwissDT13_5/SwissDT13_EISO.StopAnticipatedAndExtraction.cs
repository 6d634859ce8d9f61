/*
 * Fills the settings of three kinds of interpretable function from a parsed parameter map keyed by
 * name, as part of the partial class SwissDT13_EISO. Each method casts the incoming function to
 * its concrete type and walks the map once. For each key that matches one of its fixed resource
 * strings, it converts the entry's first code element with GetFunctionParameter, stores the
 * result, and then sets a flag on that same element from an embedded integer.
 * ApplyIntegerParameters and ApplyMixedParameters then check every slot and assign a default to
 * each slot that fails its check, while ApplyIndexedParameters assigns no defaults.
 */
namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT13_5
{
    public partial class SwissDT13_EISO : ISOFanucTypeA
    {

        /// <summary>
        /// Handles a StopAnticipated function with three integer slots. Map entries whose key
        /// matches none of the three resource strings are skipped without error. The context
        /// argument is not read in this method.
        /// </summary>
        private void ApplyIntegerParameters(Obnotec.TISIS.ISOAnalyzer.Functions.IInterpretableFunction function, System.Collections.Generic.IDictionary<string, System.Collections.Generic.List<Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data.SyntaxAnalyserCodeElement>> parameters, Obnotec.TISIS.ISOAnalyzer.Data.ProgramContext context) {
                            // The cast throws InvalidCastException when the caller passes any
                            // other function type, so this method must only be reached for
                            // StopAnticipated functions.
                            Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.StopAnticipated stopAnticipated = (Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.StopAnticipated)function;
                              
                            // The enumerator is taken by hand rather than through foreach, so the
                            // try/finally below is what releases it, including when a conversion
                            // throws.
                            System.Collections.Generic.IEnumerator<System.Collections.Generic.KeyValuePair<string, System.Collections.Generic.List<Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data.SyntaxAnalyserCodeElement>>> enumerator = Singletons.LightHolder.GetEnumerator(parameters);
            try {
				while (Singletons.InstanceHolder0964.MoveNext(enumerator)) {
					System.Collections.Generic.KeyValuePair<string, System.Collections.Generic.List<Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data.SyntaxAnalyserCodeElement>> entry = Singletons.EnumeratorCurrent.GetCurrent(enumerator);
					// The branches are else-if, so a single entry feeds at most one slot, tested
					// in the order of this chain.
					if (Singletons.InstanceHolder992
						.AreEqual(Singletons.InstanceHolder1103.GetKey(ref entry), Singletons.StringResources.ReadString(4852)))
					{
						// Only the first element of the entry's list is used. An empty list makes
						// Enumerable.First throw InvalidOperationException, which runs the finally
						// block and skips the default step below. The key is passed to
						// GetFunctionParameter<int> together with the wrapped element.
						Singletons.InstanceHolder0582
							.Assign(stopAnticipated, GetFunctionParameter<int>(Singletons.InstanceHolder1103
								.GetKey(ref entry), Singletons.ParameterValueWrapper
								.Wrap(System.Linq.Enumerable.First(Singletons.PairValueAccessor
								.GetElements(ref entry)))));
						// Flags the element that was just consumed. Any non-zero embedded integer
						// gives true. Each branch reads its own offset, so the flag value can
						// differ per key.
						Singletons.BothHolder63
							.SetFlag(System.Linq.Enumerable.First(Singletons.PairValueAccessor
								.GetElements(ref entry)), Singletons.EmbeddedDataReader.ReadInt32(70208) != 0);
					}
                    else if (Singletons.InstanceHolder992
                                    .AreEqual(Singletons.InstanceHolder1103
                                        .GetKey(ref entry), Singletons.StringResources.ReadString(4855)))
                    {
                        // Same pattern as the first branch, for the second slot, with its own
                        // setter and its own flag offset.
                        Singletons.StaticHolder0982
                            .Assign(stopAnticipated, GetFunctionParameter<int>(Singletons.InstanceHolder1103
                                    .GetKey(ref entry), Singletons.ParameterValueWrapper
                                        .Wrap(System.Linq.Enumerable.First(Singletons.PairValueAccessor
                                            .GetElements(ref entry)))));
                        Singletons.BothHolder63
                            .SetFlag(System.Linq.Enumerable.First(Singletons.PairValueAccessor
                                    .GetElements(ref entry)), Singletons.EmbeddedDataReader
                                        .ReadInt32(70212) != 0);
                            }
                    else if (Singletons.InstanceHolder992
                                    .AreEqual(Singletons.InstanceHolder1103
                                            .GetKey(ref entry), Singletons.StringResources.ReadString(7801)))
					{
						// Same pattern for the third slot, again converted as int.
						Singletons.HashSeeds
							.Assign(stopAnticipated, GetFunctionParameter<int>(Singletons.InstanceHolder1103
								.GetKey(ref entry), Singletons.ParameterValueWrapper
								.Wrap(System.Linq.Enumerable.First(Singletons.PairValueAccessor
								.GetElements(ref entry)))));
						Singletons.BothHolder63
							.SetFlag(System.Linq.Enumerable.First(Singletons.PairValueAccessor
								.GetElements(ref entry)), Singletons.EmbeddedDataReader.ReadInt32(70216) != 0);
					}
				}
			} finally {
				// The null test means the dispose call only runs when an enumerator was actually
				// obtained.
				if (enumerator != null) {
					Singletons.InstanceHolder794.DisposeEnumerator(enumerator);
				}
			}
            // Defaults run after the loop, so each check sees whatever the loop assigned. A slot
            // gets a default only when Negate applied to its check result returns false. The
            // default is built from the same resource string that matched the key, so a slot and
            // its key stay paired.
            if (!Singletons.SelfHolder0052
                            .Negate(Singletons.SelfHolder0072
                                .CheckPrimary(stopAnticipated)))
            {
                Singletons.InstanceHolder0582
                    .Assign(stopAnticipated, Singletons.InstanceHolder0774
                        .CreateDefaultToolSet(Singletons.StringResources.ReadString(4852)));
                        }
            // Second slot: same test, with a default built from the second key's string.
            if (!Singletons.SelfHolder0052
                                .Negate(Singletons.StockLevels
                                    .CheckSecondary(stopAnticipated)))
            {
                Singletons.StaticHolder0982
                    .Assign(stopAnticipated, Singletons.InstanceHolder0774
                        .CreateDefaultToolSet(Singletons.StringResources.ReadString(4855)));
                        }
            // Third slot: same test, with a default built from the third key's string.
            if (!Singletons.SelfHolder0052
                                .Negate(Singletons.FunctionHasStateCheck
                                    .CheckTertiary(stopAnticipated)))
            {
                Singletons.HashSeeds
                    .Assign(stopAnticipated, Singletons.InstanceHolder0774
                        .CreateDefaultToolSet(Singletons.StringResources.ReadString(7801)));
			}
		}

        /// <summary>
        /// Handles an ExtractionPartInitialization function with four slots. The first two keys are
        /// converted as double and the last two as int. The first two key strings are the same ones
        /// ApplyIntegerParameters matches, but here they feed different setters on a different
        /// function type.
        /// </summary>
        private void ApplyMixedParameters(Obnotec.TISIS.ISOAnalyzer.Functions.IInterpretableFunction function, System.Collections.Generic.IDictionary<string, System.Collections.Generic.List<Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data.SyntaxAnalyserCodeElement>> parameters, Obnotec.TISIS.ISOAnalyzer.Data.ProgramContext context) {
            // As in the integer variant, a function of any other type makes this cast throw.
            Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.ExtractionPartInitialization extractionInitialization = (Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.ExtractionPartInitialization)function;
            System.Collections.Generic.IEnumerator<System.Collections.Generic.KeyValuePair<string, System.Collections.Generic.List<Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data.SyntaxAnalyserCodeElement>>> enumerator = Singletons.LightHolder.GetEnumerator(parameters);
            try {
				while (Singletons.InstanceHolder0964.MoveNext(enumerator)) {
					System.Collections.Generic.KeyValuePair<string, System.Collections.Generic.List<Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data.SyntaxAnalyserCodeElement>> entry = Singletons.EnumeratorCurrent.GetCurrent(enumerator);
					if (Singletons.InstanceHolder992
						.AreEqual(Singletons.InstanceHolder1103.GetKey(ref entry), Singletons.StringResources.ReadString(4852)))
					{
                        // A double conversion, unlike the int conversion that the same key gets in
                        // ApplyIntegerParameters.
                        Singletons.DecimalParameterSetter
							.Assign(extractionInitialization, GetFunctionParameter<double>(Singletons.InstanceHolder1103
								.GetKey(ref entry), Singletons.ParameterValueWrapper
								.Wrap(System.Linq.Enumerable.First(Singletons.PairValueAccessor
								.GetElements(ref entry)))));
						// Flag offsets continue the sequence used above, with one distinct offset
						// per branch.
						Singletons.BothHolder63
							.SetFlag(System.Linq.Enumerable.First(Singletons.PairValueAccessor
								.GetElements(ref entry)), Singletons.EmbeddedDataReader.ReadInt32(70220) != 0);
					}
                    else if (Singletons.InstanceHolder992
                                    .AreEqual(Singletons.InstanceHolder1103
                                        .GetKey(ref entry), Singletons.StringResources.ReadString(4855)))
					{
						// Second double slot, with its own setter and flag offset.
						Singletons.InstanceHolder635
							.Assign(extractionInitialization, GetFunctionParameter<double>(Singletons.InstanceHolder1103
								.GetKey(ref entry), Singletons.ParameterValueWrapper
								.Wrap(System.Linq.Enumerable.First(Singletons.PairValueAccessor
								.GetElements(ref entry)))));
						Singletons.BothHolder63
							.SetFlag(System.Linq.Enumerable.First(Singletons.PairValueAccessor
								.GetElements(ref entry)), Singletons.EmbeddedDataReader.ReadInt32(70224) != 0);
					}
					else if (Singletons.InstanceHolder992.AreEqual(Singletons.InstanceHolder1103.GetKey(ref entry), Singletons.StringResources.ReadString(2876)))
					{
						// First of the two int-valued slots in this method.
						Singletons.InstanceHolder493
							.Assign(extractionInitialization, GetFunctionParameter<int>(Singletons.InstanceHolder1103
								.GetKey(ref entry), Singletons.ParameterValueWrapper
								.Wrap(System.Linq.Enumerable.First(Singletons.PairValueAccessor
								.GetElements(ref entry)))));
						Singletons.BothHolder63
							.SetFlag(System.Linq.Enumerable.First(Singletons.PairValueAccessor
								.GetElements(ref entry)), Singletons.EmbeddedDataReader.ReadInt32(70228) != 0);
					}
					else if (Singletons.InstanceHolder992.AreEqual(Singletons.InstanceHolder1103.GetKey(ref entry), Singletons.StringResources.ReadString(9000)))
					{
						// Second int-valued slot. Its key string is not matched by the other two
						// methods.
						Singletons.SingletonHolder0674
							.Assign(extractionInitialization, GetFunctionParameter<int>(Singletons.InstanceHolder1103
								.GetKey(ref entry), Singletons.ParameterValueWrapper
								.Wrap(System.Linq.Enumerable.First(Singletons.PairValueAccessor
								.GetElements(ref entry)))));
						Singletons.BothHolder63
							.SetFlag(System.Linq.Enumerable.First(Singletons.PairValueAccessor
								.GetElements(ref entry)), Singletons.EmbeddedDataReader.ReadInt32(70232) != 0);
					}
				}
			} finally {
				// Releases the enumerator on both normal exit and exceptions.
				if (enumerator != null) {
					Singletons.InstanceHolder794.DisposeEnumerator(enumerator);
				}
			}
            // The defaults follow the same check-then-assign pattern as in ApplyIntegerParameters,
            // using this type's own checks.
            if (!Singletons.SelfHolder0052
                            .Negate(Singletons.InstanceHolder0292
                                .CheckPrimary(extractionInitialization)))
            {
				// The two double slots fall back to CreateDefaultValue, while the two int slots
				// below use CreateDefaultToolSet, as the integer variant does.
				Singletons.DecimalParameterSetter
					.Assign(extractionInitialization, Singletons.InstanceHolder0745.CreateDefaultValue(Singletons.StringResources.ReadString(4852)));
			}
            if (!Singletons.SelfHolder0052
                                .Negate(Singletons.StaticHolder0482
                                    .CheckSecondary(extractionInitialization)))
            {
                Singletons.InstanceHolder635
                    .Assign(extractionInitialization, Singletons.InstanceHolder0745.CreateDefaultValue(Singletons.StringResources.ReadString(4855)));
            }
            if (!Singletons.SelfHolder0052
                                .Negate(Singletons.InstanceHolder0806
                                    .CheckTertiary(extractionInitialization)))
            {
                // An int slot, so its default comes from CreateDefaultToolSet, keyed by the same
                // string that matched in the loop.
                Singletons.InstanceHolder493
                    .Assign(extractionInitialization, Singletons.InstanceHolder0774
                        .CreateDefaultToolSet(Singletons.StringResources.ReadString(2876)));
			}
            // The fourth check covers the last int slot. It is the only quaternary check in this
            // method set.
            if (!Singletons.SelfHolder0052
                                .Negate(Singletons.StaticHolder082
                                    .CheckQuaternary(extractionInitialization)))
            {
				Singletons.SingletonHolder0674
					.Assign(extractionInitialization, Singletons.InstanceHolder0774
						.CreateDefaultToolSet(Singletons.StringResources.ReadString(9000)));
			}
		}

        /// <summary>
        /// Handles a G923_PP_BASE_BasicExtractor_Management cycle. Unlike the other two methods, it
        /// writes through a named-parameter setter on the cycle instead of per-slot setters. It
        /// reuses the matched key string as the parameter name and applies no defaults afterwards,
        /// so keys missing from the map leave those cycle parameters as they were before the call.
        /// </summary>
        private void ApplyIndexedParameters(Obnotec.TISIS.ISOAnalyzer.Functions.IInterpretableFunction function, System.Collections.Generic.IDictionary<string, System.Collections.Generic.List<Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data.SyntaxAnalyserCodeElement>> parameters, Obnotec.TISIS.ISOAnalyzer.Data.ProgramContext context) {
            // A function of any other type makes this cast throw before the map is read.
            Obnotec.TISIS.ISOAnalyzer.Cycles.G923_PP_BASE_BasicExtractor_Management extractorManagement = (Obnotec.TISIS.ISOAnalyzer.Cycles.G923_PP_BASE_BasicExtractor_Management)function;
			System.Collections.Generic.IEnumerator<System.Collections.Generic.KeyValuePair<string, System.Collections.Generic.List<Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data.SyntaxAnalyserCodeElement>>> enumerator = Singletons.LightHolder.GetEnumerator(parameters);
			try {
				while (Singletons.InstanceHolder0964.MoveNext(enumerator)) {
					System.Collections.Generic.KeyValuePair<string, System.Collections.Generic.List<Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data.SyntaxAnalyserCodeElement>> entry = Singletons.EnumeratorCurrent.GetCurrent(enumerator);
					if (Singletons.InstanceHolder992
						.AreEqual(Singletons.InstanceHolder1103.GetKey(ref entry), Singletons.StringResources.ReadString(9086))) {
						// The view returned by AsCycle receives an int value, named by the same
						// resource string that matched the key.
						Singletons.ParameterSetter
							.SetParameter(Singletons.DateRange.AsCycle(extractorManagement), Singletons.StringResources.ReadString(9086), GetFunctionParameter<int>(Singletons.InstanceHolder1103
								.GetKey(ref entry), Singletons.ParameterValueWrapper
								.Wrap(System.Linq.Enumerable.First(Singletons.PairValueAccessor
								.GetElements(ref entry)))));
						Singletons.BothHolder63
							.SetFlag(System.Linq.Enumerable.First(Singletons.PairValueAccessor
								.GetElements(ref entry)), Singletons.EmbeddedDataReader.ReadInt32(70236) != 0);
					}
					else if (Singletons.InstanceHolder992.AreEqual(Singletons.InstanceHolder1103.GetKey(ref entry), Singletons.StringResources.ReadString(8329))) {
						// The second key is converted as double and stored by name in the same
						// way.
						Singletons.ParameterSetter
							.SetParameter(Singletons.DateRange.AsCycle(extractorManagement), Singletons.StringResources.ReadString(8329), GetFunctionParameter<double>(Singletons.InstanceHolder1103
								.GetKey(ref entry), Singletons.ParameterValueWrapper
								.Wrap(System.Linq.Enumerable.First(Singletons.PairValueAccessor
								.GetElements(ref entry)))));
						// As in the other methods, the consumed element is flagged from its own
						// embedded integer.
						Singletons.BothHolder63
							.SetFlag(System.Linq.Enumerable.First(Singletons.PairValueAccessor
								.GetElements(ref entry)), Singletons.EmbeddedDataReader.ReadInt32(70240) != 0);
					}
				}
			} finally {
				// Releases the enumerator even when GetFunctionParameter or First throws.
				if (enumerator != null) {
					Singletons.InstanceHolder794.DisposeEnumerator(enumerator);
				}
			}
		}
    }
}
