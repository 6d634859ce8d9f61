/*
 * Three private methods copy named parameters from a parsed ISO call onto a function object of a
 * specific type. Each method casts the incoming function, walks the parameter dictionary, and
 * handles the keys it recognises. For each such key it converts the first code element of the list
 * to a typed value, stores that value on the function, and then sets a flag on the same element
 * using a boolean derived from an EmbeddedDataReader integer. The stop and extraction-part methods
 * then run per-field checks and may assign a default to each field.
 */
using System;
using System.Collections.Generic;
using Singletons;
using Obnotec.TISIS.ISOAnalyzer.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDt26_S
{
    public partial class SwissDT26NCE_SISO : ISOFanucTypeA
    {
        /// <summary>
        /// Fills a StopAnticipated from the parsed parameters, storing three Int32 fields. It then
        /// supplies defaults for any of them that the checks reject.
        /// </summary>
        private void ApplyStopAnticipatedParameters(Obnotec.TISIS.ISOAnalyzer.Functions.IInterpretableFunction function, System.Collections.Generic.IDictionary<string, System.Collections.Generic.List<Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data.SyntaxAnalyserCodeElement>> parameters, Obnotec.TISIS.ISOAnalyzer.Data.ProgramContext context) {  
          // An explicit cast, so a function of any other type throws InvalidCastException before
          // any parameter is read.
          Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.StopAnticipated stopAnticipated = (Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.StopAnticipated) function;
          // Dictionary keys are unique, so each branch runs at most once per call. Keys matching
          // none of the branches are ignored.
          foreach (System.Collections.Generic.KeyValuePair < System.String, System.Collections.Generic.List < Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data.SyntaxAnalyserCodeElement >> entry in parameters)
          {
            if (entry.Key == StringResources.GetMessage(4852)) {
              // Enumerable.First takes only the first element of the list and throws
              // InvalidOperationException if the list is empty. Any further elements for the same
              // key are not read.
              InstanceHolder0582.Assign(stopAnticipated, this.GetFunctionParameter<System.Int32>(entry.Key, ParameterValueWrapper.Wrap(System.Linq.Enumerable.First(entry.Value))));
              // The flag is true exactly when the stored integer is non-zero. Each branch in these
              // methods reads its own offset, so each parameter name carries its own flag value.
              BothHolder63.SetFlag(System.Linq.Enumerable.First(entry.Value), EmbeddedDataReader.GetInt(64156) != 0);
            }
            else if (entry.Key == StringResources.GetMessage(4855)) {
              StaticHolder0982.Assign(stopAnticipated, this.GetFunctionParameter<System.Int32>(entry.Key, ParameterValueWrapper.Wrap(System.Linq.Enumerable.First(entry.Value))));
              BothHolder63.SetFlag(System.Linq.Enumerable.First(entry.Value), EmbeddedDataReader.GetInt(64160) != 0);
            }
            else if (entry.Key == StringResources.GetMessage(7801)) {
              HashSeeds.Assign(stopAnticipated, this.GetFunctionParameter<System.Int32>(entry.Key, ParameterValueWrapper.Wrap(System.Linq.Enumerable.First(entry.Value))));
              BothHolder63.SetFlag(System.Linq.Enumerable.First(entry.Value), EmbeddedDataReader.GetInt(64164) != 0);
            }
          }
          // These checks run after the loop, so they see whatever the loop assigned. If the
          // parameters hold only the first key, its parsed value is set, and the remaining two
          // fields are still checked for defaults.
          if (!SelfHolder0052.Negate(SelfHolder0072.CheckPrimary(stopAnticipated)))
            InstanceHolder0582.Assign(stopAnticipated, InstanceHolder0774.CreateDefaultToolSet(StringResources.GetMessage(4852)));
          if (!SelfHolder0052.Negate(StockLevels.CheckSecondary(stopAnticipated)))
            StaticHolder0982.Assign(stopAnticipated, InstanceHolder0774.CreateDefaultToolSet(StringResources.GetMessage(4855)));
          if (!SelfHolder0052.Negate(FunctionHasStateCheck.CheckTertiary(stopAnticipated)))
            HashSeeds.Assign(stopAnticipated, InstanceHolder0774.CreateDefaultToolSet(StringResources.GetMessage(7801)));
        }
        /// <summary>
        /// Fills an ExtractionPartInitialization with two Double fields and two Int32 fields, then
        /// runs a defaulting pass over all four.
        /// </summary>
        private void ApplyExtractionPartParameters(Obnotec.TISIS.ISOAnalyzer.Functions.IInterpretableFunction function, System.Collections.Generic.IDictionary<string, System.Collections.Generic.List<Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data.SyntaxAnalyserCodeElement>> parameters, Obnotec.TISIS.ISOAnalyzer.Data.ProgramContext context) {  
          Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.ExtractionPartInitialization extractionPart = (Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.ExtractionPartInitialization) function;
          foreach (System.Collections.Generic.KeyValuePair < System.String, System.Collections.Generic.List < Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data.SyntaxAnalyserCodeElement >> entry in parameters)
          {
            if (entry.Key == StringResources.GetMessage(4852)) {
              // The key used here and the one in the next branch are the same message keys as in
              // the stop method, but here they are parsed as Double rather than Int32.
              DecimalParameterSetter.Assign(extractionPart, this.GetFunctionParameter<System.Double>(entry.Key, ParameterValueWrapper.Wrap(System.Linq.Enumerable.First(entry.Value))));
              BothHolder63.SetFlag(System.Linq.Enumerable.First(entry.Value), EmbeddedDataReader.GetInt(64168) != 0);
            }
            else if (entry.Key == StringResources.GetMessage(4855)) {
              InstanceHolder635.Assign(extractionPart, this.GetFunctionParameter<System.Double>(entry.Key, ParameterValueWrapper.Wrap(System.Linq.Enumerable.First(entry.Value))));
              BothHolder63.SetFlag(System.Linq.Enumerable.First(entry.Value), EmbeddedDataReader.GetInt(64172) != 0);
            }
            else if (entry.Key == StringResources.GetMessage(2876)) {
              // This field and the next are Int32, unlike the two Double fields above.
              InstanceHolder493.Assign(extractionPart, this.GetFunctionParameter<System.Int32>(entry.Key, ParameterValueWrapper.Wrap(System.Linq.Enumerable.First(entry.Value))));
              BothHolder63.SetFlag(System.Linq.Enumerable.First(entry.Value), EmbeddedDataReader.GetInt(64176) != 0);
            }
            else if (entry.Key == StringResources.GetMessage(9000)) {
              SingletonHolder0674.Assign(extractionPart, this.GetFunctionParameter<System.Int32>(entry.Key, ParameterValueWrapper.Wrap(System.Linq.Enumerable.First(entry.Value))));
              BothHolder63.SetFlag(System.Linq.Enumerable.First(entry.Value), EmbeddedDataReader.GetInt(64180) != 0);
            }
          }
          // The two Double fields take their defaults from InstanceHolder0745.CreateDefaultValue.
          // The two Int32 fields below use InstanceHolder0774.CreateDefaultToolSet, as the stop
          // method does. Each default is requested with the same message key as its parameter.
          if (!SelfHolder0052.Negate(InstanceHolder0292.CheckPrimary(extractionPart)))
            DecimalParameterSetter.Assign(extractionPart, InstanceHolder0745.CreateDefaultValue(StringResources.GetMessage(4852)));
          if (!SelfHolder0052.Negate(StaticHolder0482.CheckSecondary(extractionPart)))
            InstanceHolder635.Assign(extractionPart, InstanceHolder0745.CreateDefaultValue(StringResources.GetMessage(4855)));
          if (!SelfHolder0052.Negate(InstanceHolder0806.CheckTertiary(extractionPart)))
            InstanceHolder493.Assign(extractionPart, InstanceHolder0774.CreateDefaultToolSet(StringResources.GetMessage(2876)));
          if (!SelfHolder0052.Negate(StaticHolder082.CheckQuaternary(extractionPart)))
            SingletonHolder0674.Assign(extractionPart, InstanceHolder0774.CreateDefaultToolSet(StringResources.GetMessage(9000)));
        }
        /// <summary>
        /// Sets up to two parameters on a G923_PP_BASE_BasicExtractor_Management by name. Unlike
        /// the other two methods, it has no defaulting pass, so absent keys leave the cycle
        /// unchanged.
        /// </summary>
        private void ApplyBasicExtractorParameters(Obnotec.TISIS.ISOAnalyzer.Functions.IInterpretableFunction function, System.Collections.Generic.IDictionary<string, System.Collections.Generic.List<Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data.SyntaxAnalyserCodeElement>> parameters, Obnotec.TISIS.ISOAnalyzer.Data.ProgramContext context) {
          Obnotec.TISIS.ISOAnalyzer.Cycles.G923_PP_BASE_BasicExtractor_Management basicExtractor = (Obnotec.TISIS.ISOAnalyzer.Cycles.G923_PP_BASE_BasicExtractor_Management) function;
          foreach (System.Collections.Generic.KeyValuePair < System.String, System.Collections.Generic.List < Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data.SyntaxAnalyserCodeElement >> entry in parameters)
          {
            if (entry.Key == StringResources.GetMessage(9086)) {
              // The parameter is stored through the cycle view returned by DateRange.AsCycle. The
              // resource string that matched the key is passed again as the parameter name.
              ParameterSetter.SetParameter(DateRange.AsCycle(basicExtractor), StringResources.GetMessage(9086), this.GetFunctionParameter<System.Int32>(entry.Key, ParameterValueWrapper.Wrap(System.Linq.Enumerable.First(entry.Value))));
              BothHolder63.SetFlag(System.Linq.Enumerable.First(entry.Value), EmbeddedDataReader.GetInt(64184) != 0);
            }
            else if (entry.Key == StringResources.GetMessage(8329)) {
              // Same pattern as above, but the value is parsed as Double instead of Int32.
              ParameterSetter.SetParameter(DateRange.AsCycle(basicExtractor), StringResources.GetMessage(8329), this.GetFunctionParameter<System.Double>(entry.Key, ParameterValueWrapper.Wrap(System.Linq.Enumerable.First(entry.Value))));
              BothHolder63.SetFlag(System.Linq.Enumerable.First(entry.Value), EmbeddedDataReader.GetInt(64188) != 0);
            }
          }
        }
    }
}
