/*
 * Copies parameter values from parsed code elements onto interpretable function objects for a
 * stop-anticipated function, an extraction-part initialization and a basic extractor management
 * cycle. Each method casts the incoming function to its concrete type and walks the code-element
 * dictionary keyed by parameter name. For each matching entry it converts the first element to int
 * or double through GetFunctionParameter, stores it through a dedicated setter, and flags that
 * element from embedded data. The first two methods then run one check per parameter and,
 * depending on its result, assign a default built from the same parameter name.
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
    // the function classes of the Functions.TMCISOLanguageBase namespace (the TMCISOLanguageBase language class would hide it)
    using TMCISOLanguageBase = Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase;
    public partial class SwissDT26NCE_5TWISO : ISOFanucTypeA
    {
        /// <summary>
        /// Keys that match none of the resource strings are skipped without error, so extra
        /// parameters do not stop the assignment.
        /// </summary>
        private void ApplyStopAnticipatedParameters(IInterpretableFunction function,
            IDictionary<string, List<
                SyntaxAnalyserCodeElement>> codeElements, ProgramContext context)
        {
            // The explicit cast throws InvalidCastException when the function is not a
            // StopAnticipated instance, so only that function type may be routed here.
            var stopAnticipated =
                (TMCISOLanguageBase.StopAnticipated) function;

            // Dictionary keys are unique, so each setter in this loop runs at most once per call.
            foreach (var variable in codeElements)
            {
                var entry = variable;
                if (entry.Key.Equals(StringResources.ReadString(4852)))
                {
                    // Only First() of the element list is read; an empty list makes First() throw
                    // InvalidOperationException, and a second element under the same key is
                    // ignored.
                    InstanceHolder0582.Assign(stopAnticipated,
                        this.GetFunctionParameter<int>(entry.Key, ParameterValueWrapper.Wrap(entry.Value.First())));
                    // The flag comes from an embedded integer compared against zero, so any
                    // nonzero stored value sets it true; each branch reads its own offset.
                    BothHolder63.SetFlag(entry.Value.First(), EmbeddedDataReader.ReadInt32(61160) != 0);
                }
                else if (entry.Key.Equals(StringResources.ReadString(4855)))
                {
                    StaticHolder0982.Assign(stopAnticipated,
                        this.GetFunctionParameter<int>(entry.Key, ParameterValueWrapper.Wrap(entry.Value.First())));
                    BothHolder63.SetFlag(entry.Value.First(), EmbeddedDataReader.ReadInt32(61164) != 0);
                }
                else if (entry.Key.Equals(StringResources.ReadString(7801)))
                {
                    HashSeeds.Assign(stopAnticipated,
                        this.GetFunctionParameter<int>(entry.Key, ParameterValueWrapper.Wrap(entry.Value.First())));
                    BothHolder63.SetFlag(entry.Value.First(), EmbeddedDataReader.ReadInt32(61168) != 0);
                }
            }

            // SE establecen parámetros con valores por defecto
            if (!SelfHolder0052.Negate(SelfHolder0072.CheckPrimary(stopAnticipated)))
            {
                // This block runs after the loop, so any value the code elements supplied is
                // already set when the check runs; when SelfHolder0052.Negate returns false for
                // the check result, the default replaces the current value.
                InstanceHolder0582.Assign(stopAnticipated,
                    InstanceHolder0774.CreateDefaultToolSet(StringResources.ReadString(4852)));
            }

            if (!SelfHolder0052.Negate(StockLevels.CheckSecondary(stopAnticipated)))
            {
                StaticHolder0982.Assign(stopAnticipated,
                    InstanceHolder0774.CreateDefaultToolSet(StringResources.ReadString(4855)));
            }

            if (!SelfHolder0052.Negate(FunctionHasStateCheck.CheckTertiary(stopAnticipated)))
            {
                HashSeeds.Assign(stopAnticipated,
                    InstanceHolder0774.CreateDefaultToolSet(StringResources.ReadString(7801)));
            }
        }

        private void ApplyExtractionPartParameters(IInterpretableFunction function,
            IDictionary<string, List<
                SyntaxAnalyserCodeElement>> codeElements, ProgramContext context)
        {
            // The same cast rule applies here: any other function type raises
            // InvalidCastException.
            var extractionPart =
                (TMCISOLanguageBase.ExtractionPartInitialization) function;

            foreach (var variable in codeElements)
            {
                var entry = variable;

                if (entry.Key.Equals(StringResources.ReadString(4852)))
                {
                    // The two resource keys used for the stop-anticipated function are requested
                    // here as double rather than int.
                    DecimalParameterSetter.Assign(extractionPart,
                        this.GetFunctionParameter<double>(entry.Key, ParameterValueWrapper.Wrap(entry.Value.First())));
                    BothHolder63.SetFlag(entry.Value.First(), EmbeddedDataReader.ReadInt32(61172) != 0);
                }
                else if (entry.Key.Equals(StringResources.ReadString(4855)))
                {
                    InstanceHolder635.Assign(extractionPart,
                        this.GetFunctionParameter<double>(entry.Key, ParameterValueWrapper.Wrap(entry.Value.First())));
                    BothHolder63.SetFlag(entry.Value.First(), EmbeddedDataReader.ReadInt32(61176) != 0);
                }
                else if (entry.Key.Equals(StringResources.ReadString(2876)))
                {
                    // The third and fourth parameters are converted as int, and their defaults
                    // below come from CreateDefaultToolSet, while the first two take
                    // CreateDefaultValue.
                    InstanceHolder493.Assign(extractionPart,
                        this.GetFunctionParameter<int>(entry.Key, ParameterValueWrapper.Wrap(entry.Value.First())));
                    BothHolder63.SetFlag(entry.Value.First(), EmbeddedDataReader.ReadInt32(61180) != 0);
                }
                else if (entry.Key.Equals(StringResources.ReadString(9000)))
                {
                    SingletonHolder0674.Assign(extractionPart,
                        this.GetFunctionParameter<int>(entry.Key, ParameterValueWrapper.Wrap(entry.Value.First())));
                    BothHolder63.SetFlag(entry.Value.First(), EmbeddedDataReader.ReadInt32(61184) != 0);
                }
            }

            // SE establecen parámetros con valores por defecto
            if (!SelfHolder0052.Negate(InstanceHolder0292.CheckPrimary(extractionPart)))
            {
                // The four checks run in a fixed order, one per setter used in the loop, each
                // paired with the resource key of the parameter it guards.
                DecimalParameterSetter.Assign(extractionPart,
                    InstanceHolder0745.CreateDefaultValue(StringResources.ReadString(4852)));
            }

            if (!SelfHolder0052.Negate(StaticHolder0482.CheckSecondary(extractionPart)))
            {
                InstanceHolder635.Assign(extractionPart,
                    InstanceHolder0745.CreateDefaultValue(StringResources.ReadString(4855)));
            }

            if (!SelfHolder0052.Negate(InstanceHolder0806.CheckTertiary(extractionPart)))
            {
                InstanceHolder493.Assign(extractionPart,
                    InstanceHolder0774.CreateDefaultToolSet(StringResources.ReadString(2876)));
            }

            if (!SelfHolder0052.Negate(StaticHolder082.CheckQuaternary(extractionPart)))
            {
                SingletonHolder0674.Assign(extractionPart,
                    InstanceHolder0774.CreateDefaultToolSet(StringResources.ReadString(9000)));
            }
        }

        /// <summary>
        /// Unlike the other two methods, this one has no default step, so a parameter absent from
        /// the code elements leaves the cycle untouched.
        /// </summary>
        private void ApplyBasicExtractorParameters(IInterpretableFunction function,
            IDictionary<string, List<
                SyntaxAnalyserCodeElement>> codeElements, ProgramContext context)
        {
            var extractor =
                (G923_PP_BASE_BasicExtractor_Management) function;

            foreach (var variable in codeElements)
            {
                var entry = variable;

                if (entry.Key.Equals(StringResources.ReadString(9086)))
                {
                    // The value is set by name on the object returned by DateRange.AsCycle, with
                    // the key string passed again as the parameter name instead of going through a
                    // typed setter.
                    ParameterSetter.SetParameter(DateRange.AsCycle(extractor), StringResources.ReadString(9086),
                        this.GetFunctionParameter<int>(entry.Key, ParameterValueWrapper.Wrap(entry.Value.First())));
                    BothHolder63.SetFlag(entry.Value.First(), EmbeddedDataReader.ReadInt32(61188) != 0);
                }
                else if (entry.Key.Equals(StringResources.ReadString(8329)))
                {
                    // This parameter is converted as double, while the one in the branch above is
                    // read as int.
                    ParameterSetter.SetParameter(DateRange.AsCycle(extractor), StringResources.ReadString(8329),
                        this.GetFunctionParameter<double>(entry.Key, ParameterValueWrapper.Wrap(entry.Value.First())));
                    BothHolder63.SetFlag(entry.Value.First(), EmbeddedDataReader.ReadInt32(61192) != 0);
                }
            }
        }
    }
}
