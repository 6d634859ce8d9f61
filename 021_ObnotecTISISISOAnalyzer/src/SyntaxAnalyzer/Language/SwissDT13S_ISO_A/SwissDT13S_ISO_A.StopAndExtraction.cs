/*
 * Reads named arguments of three machine-program functions into typed properties, one method per
 * function type, and marks each consumed syntax element. Each method casts the incoming function
 * to its concrete type and scans the statement's key-to-elements map. On a key match it converts
 * the first element with GetFunctionParameter and assigns the result, then sets a flag on that
 * element from an embedded integer. The stop and extraction methods then fill any parameter that
 * their checks report as unset with a default built from the same key; the cycle method does not.
 */
using System.Collections.Generic;
using System.Linq;
using Singletons;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT13S_ISO_A
{
    public partial class SwissDT13S_ISO_A : ISOFanucTypeA
    {
        /// <summary>
        /// Fills up to three integer parameters of a StopAnticipated function from the statement
        /// and then backfills defaults for the three parameters.
        /// </summary>
        private void ExtractIntegerParameters(Functions.IInterpretableFunction function, IDictionary<string, List<SyntaxAnalyserCodeElement>> statement, ProgramContext programContext)
        {
            // The caller must pass a StopAnticipated instance, since the explicit cast throws
            // InvalidCastException for any other function type.
            Functions.TMCISOLanguageBase.StopAnticipated stopAnticipated = (Functions.TMCISOLanguageBase.StopAnticipated)function;
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> codeElement in statement)
            {
                // Keys are compared against resource strings fetched on every iteration; keys
                // matching none of the branches are skipped without error, and because dictionary
                // keys are unique each branch runs at most once per call.
                if (codeElement.Key == StringResources.ReadString(4852))
                {
                    // Only the first code element under a key is converted, so any further
                    // elements are ignored, and First throws if a matched key maps to an empty
                    // list.
                    InstanceHolder0582.Assign(stopAnticipated, GetFunctionParameter<int>(codeElement.Key, ParameterValueWrapper.Wrap(codeElement.Value.First())));
                    // The flag value comes from the embedded integer read here and is true only
                    // when that integer is nonzero; each branch reads its own integer.
                    BothHolder63.SetFlag(codeElement.Value.First(), EmbeddedDataReader.ReadInt32(56272) != 0);
                }
                else if (codeElement.Key == StringResources.ReadString(4855))
                {
                    StaticHolder0982.Assign(stopAnticipated, GetFunctionParameter<int>(codeElement.Key, ParameterValueWrapper.Wrap(codeElement.Value.First())));
                    BothHolder63.SetFlag(codeElement.Value.First(), EmbeddedDataReader.ReadInt32(56276) != 0);
                }
                else if (codeElement.Key == StringResources.ReadString(7801))
                {
                    HashSeeds.Assign(stopAnticipated, GetFunctionParameter<int>(codeElement.Key, ParameterValueWrapper.Wrap(codeElement.Value.First())));
                    BothHolder63.SetFlag(codeElement.Value.First(), EmbeddedDataReader.ReadInt32(56280) != 0);
                }
            }
            // This runs after the scan, so a parameter the loop has just assigned is seen by its
            // check; SelfHolder0052.Negate's result decides whether InstanceHolder0774 supplies a
            // default for the same key.
            if (!SelfHolder0052.Negate(SelfHolder0072.CheckPrimary(stopAnticipated)))
            {
                InstanceHolder0582.Assign(stopAnticipated, InstanceHolder0774.CreateDefaultToolSet(StringResources.ReadString(4852)));
            }
            if (!SelfHolder0052.Negate(StockLevels.CheckSecondary(stopAnticipated)))
            {
                StaticHolder0982.Assign(stopAnticipated, InstanceHolder0774.CreateDefaultToolSet(StringResources.ReadString(4855)));
            }
            if (!SelfHolder0052.Negate(FunctionHasStateCheck.CheckTertiary(stopAnticipated)))
            {
                HashSeeds.Assign(stopAnticipated, InstanceHolder0774.CreateDefaultToolSet(StringResources.ReadString(7801)));
            }
        }
        /// <summary>
        /// Fills four parameters of an ExtractionPartInitialization function, two parsed as double
        /// and two as int, and then backfills defaults for each.
        /// </summary>
        private void ExtractDecimalParameters(Functions.IInterpretableFunction function, IDictionary<string, List<SyntaxAnalyserCodeElement>> statement, ProgramContext programContext)
        {
            // As with the stop function, the cast requires an ExtractionPartInitialization
            // instance.
            Functions.TMCISOLanguageBase.ExtractionPartInitialization extractionPartInitialization = (Functions.TMCISOLanguageBase.ExtractionPartInitialization)function;
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> codeElement in statement)
            {
                if (codeElement.Key == StringResources.ReadString(4852))
                {
                    DecimalParameterSetter.Assign(extractionPartInitialization, GetFunctionParameter<double>(codeElement.Key, ParameterValueWrapper.Wrap(codeElement.Value.First())));
                    BothHolder63.SetFlag(codeElement.Value.First(), EmbeddedDataReader.ReadInt32(56284) != 0);
                }
                else if (codeElement.Key == StringResources.ReadString(4855))
                {
                    InstanceHolder635.Assign(extractionPartInitialization, GetFunctionParameter<double>(codeElement.Key, ParameterValueWrapper.Wrap(codeElement.Value.First())));
                    BothHolder63.SetFlag(codeElement.Value.First(), EmbeddedDataReader.ReadInt32(56288) != 0);
                }
                else if (codeElement.Key == StringResources.ReadString(2876))
                {
                    // The last two keys are read as int even though the method's other keys are
                    // read as double.
                    InstanceHolder493.Assign(extractionPartInitialization, GetFunctionParameter<int>(codeElement.Key, ParameterValueWrapper.Wrap(codeElement.Value.First())));
                    BothHolder63.SetFlag(codeElement.Value.First(), EmbeddedDataReader.ReadInt32(56292) != 0);
                }
                else if (codeElement.Key == StringResources.ReadString(9000))
                {
                    SingletonHolder0674.Assign(extractionPartInitialization, GetFunctionParameter<int>(codeElement.Key, ParameterValueWrapper.Wrap(codeElement.Value.First())));
                    BothHolder63.SetFlag(codeElement.Value.First(), EmbeddedDataReader.ReadInt32(56296) != 0);
                }
            }
            if (!SelfHolder0052.Negate(InstanceHolder0292.CheckPrimary(extractionPartInitialization)))
            {
                // The two double parameters get defaults from
                // InstanceHolder0745.CreateDefaultValue, while the two int parameters below use
                // InstanceHolder0774.CreateDefaultToolSet, the same factory used for the integer
                // stop parameters.
                DecimalParameterSetter.Assign(extractionPartInitialization, InstanceHolder0745.CreateDefaultValue(StringResources.ReadString(4852)));
            }
            if (!SelfHolder0052.Negate(StaticHolder0482.CheckSecondary(extractionPartInitialization)))
            {
                InstanceHolder635.Assign(extractionPartInitialization, InstanceHolder0745.CreateDefaultValue(StringResources.ReadString(4855)));
            }
            if (!SelfHolder0052.Negate(InstanceHolder0806.CheckTertiary(extractionPartInitialization)))
            {
                InstanceHolder493.Assign(extractionPartInitialization, InstanceHolder0774.CreateDefaultToolSet(StringResources.ReadString(2876)));
            }
            if (!SelfHolder0052.Negate(StaticHolder082.CheckQuaternary(extractionPartInitialization)))
            {
                SingletonHolder0674.Assign(extractionPartInitialization, InstanceHolder0774.CreateDefaultToolSet(StringResources.ReadString(9000)));
            }
        }
        /// <summary>
        /// Copies two parameters of a G923 extractor-management cycle, one int and one double, onto
        /// the cycle view; parameters missing from the statement stay as they were, since no
        /// defaults follow.
        /// </summary>
        private void ExtractCycleParameters(Functions.IInterpretableFunction function, IDictionary<string, List<SyntaxAnalyserCodeElement>> statement, ProgramContext programContext)
        {
            Cycles.G923_PP_BASE_BasicExtractor_Management extractorManagement = (Cycles.G923_PP_BASE_BasicExtractor_Management)function;
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> codeElement in statement)
            {
                if (codeElement.Key == StringResources.ReadString(9086))
                {
                    // The resource key string itself is passed as the parameter name, so the name
                    // stored on the cycle matches the statement key.
                    ParameterSetter.SetParameter(DateRange.AsCycle(extractorManagement), StringResources.ReadString(9086), GetFunctionParameter<int>(codeElement.Key, ParameterValueWrapper.Wrap(codeElement.Value.First())));
                    BothHolder63.SetFlag(codeElement.Value.First(), EmbeddedDataReader.ReadInt32(56300) != 0);
                }
                else if (codeElement.Key == StringResources.ReadString(8329))
                {
                    // This key is converted as double, unlike the int key above, before being
                    // stored under its own name.
                    ParameterSetter.SetParameter(DateRange.AsCycle(extractorManagement), StringResources.ReadString(8329), GetFunctionParameter<double>(codeElement.Key, ParameterValueWrapper.Wrap(codeElement.Value.First())));
                    BothHolder63.SetFlag(codeElement.Value.First(), EmbeddedDataReader.ReadInt32(56304) != 0);
                }
            }
        }
    }
}
