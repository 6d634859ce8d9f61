/*
 * Fills the parameters of a PartIdentificationGraving function from syntax elements grouped by
 * parameter-type name, then gives a default to each parameter that is still unset. Each dictionary
 * key is compared with the names of fourteen parameter types. On a match, the first element in
 * that key's list is converted to int or double by GetFunctionParameter, stored in the matching
 * property and marked processed. Keys matching none of the names are skipped. The default pass
 * runs only after the loop has finished, so defaults never overwrite values read from the
 * elements.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.XPath;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase;
namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
    public abstract partial class ISOLanguageBase : ILanguage
    {
        public void DecodePartIdentificationGravingFunction(
            IInterpretableFunction _Function,
            IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements,
            ProgramContext _ProgramContext)
        {
            // The direct cast throws InvalidCastException if the caller passes any other
            // IInterpretableFunction, so this decoder must only be invoked for part-identification
            // graving functions.
            PartIdentificationGraving ipf = (PartIdentificationGraving)_Function;

            // Dictionary keys are unique, so each property is assigned at most once by the loop,
            // and the result does not depend on enumeration order.
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> kv in _SyntaxCodeElements)
            {
                // Matching uses exact string equality against the type's simple Name. For example,
                // the key "TMCPRealField" sets only TMCPRealField and never
                // TMCPRealFieldInscriptions. First() throws InvalidOperationException when a
                // matched key maps to an empty list.
                if (kv.Key == typeof(TMCPByteField).Name)
                {
                    ipf.TMCPByteField = GetFunctionParameter<int>(kv.Key, kv.Value.First().Value);
                    // Only the first element under the key is flagged. Any further elements under
                    // the same key are neither read nor marked.
                    kv.Value.First().IsProcessed = true;
                }
                else if (kv.Key == typeof(TMCPCharField).Name)
                {
                    ipf.TMCPCharField = GetFunctionParameter<int>(kv.Key, kv.Value.First().Value);
                    kv.Value.First().IsProcessed = true;
                }
                else if (kv.Key == typeof(TMCPCharStringField).Name)
                {
                    // The generic argument decides how the raw value is read. It must agree with
                    // the property's type and with the CreateDefaultParameter call for the same
                    // field further down. This field, for instance, uses double on both sides.
                    ipf.TMCPCharStringField = GetFunctionParameter<double>(kv.Key, kv.Value.First().Value);
                    kv.Value.First().IsProcessed = true;
                }
                else if (kv.Key == typeof(TMCPDateValueField).Name)
                {
                    ipf.TMCPDateValueField = GetFunctionParameter<int>(kv.Key, kv.Value.First().Value);
                    kv.Value.First().IsProcessed = true;
                }
                else if (kv.Key == typeof(TMCPDateWord2WithPrintTypeField).Name)
                {
                    ipf.TMCPDateWord2WithPrintTypeField = GetFunctionParameter<double>(kv.Key, kv.Value.First().Value);
                    kv.Value.First().IsProcessed = true;
                }
                else if (kv.Key == typeof(TMCPDateWord2WithoutPrintTypeField).Name)
                {
                    ipf.TMCPDateWord2WithoutPrintTypeField = GetFunctionParameter<double>(kv.Key, kv.Value.First().Value);
                    kv.Value.First().IsProcessed = true;
                }
                else if (kv.Key == typeof(TMCPDateWord4Field).Name)
                {
                    ipf.TMCPDateWord4Field = GetFunctionParameter<double>(kv.Key, kv.Value.First().Value);
                    kv.Value.First().IsProcessed = true;
                }
                else if (kv.Key == typeof(TMCPDayMonthIdField).Name)
                {
                    ipf.TMCPDayMonthIdField = GetFunctionParameter<int>(kv.Key, kv.Value.First().Value);
                    kv.Value.First().IsProcessed = true;
                }
                else if (kv.Key == typeof(TMCPIntegerField).Name)
                {
                    // Integer-style fields such as this one are read with int, while the real,
                    // number and index fields below are read with double.
                    ipf.TMCPIntegerField = GetFunctionParameter<int>(kv.Key, kv.Value.First().Value);
                    kv.Value.First().IsProcessed = true;
                }
                else if (kv.Key == typeof(TMCPRealField).Name)
                {
                    ipf.TMCPRealField = GetFunctionParameter<double>(kv.Key, kv.Value.First().Value);
                    kv.Value.First().IsProcessed = true;
                }
                else if (kv.Key == typeof(TMCPRealFieldInscriptions).Name)
                {
                    ipf.TMCPRealFieldInscriptions = GetFunctionParameter<double>(kv.Key, kv.Value.First().Value);
                    kv.Value.First().IsProcessed = true;
                }
                else if (kv.Key == typeof(TMCPSectorNumberField).Name)
                {
                    ipf.TMCPSectorNumberField = GetFunctionParameter<double>(kv.Key, kv.Value.First().Value);
                    kv.Value.First().IsProcessed = true;
                }
                else if (kv.Key == typeof(TMCPStubNumberField).Name)
                {
                    ipf.TMCPStubNumberField = GetFunctionParameter<double>(kv.Key, kv.Value.First().Value);
                    kv.Value.First().IsProcessed = true;
                }
                else if (kv.Key == typeof(TMCPTubeCapacityIndexField).Name)
                {
                    ipf.TMCPTubeCapacityIndexField = GetFunctionParameter<double>(kv.Key, kv.Value.First().Value);
                    kv.Value.First().IsProcessed = true;
                }
            }
            // Any property still null at this point gets a default built from its type name. This
            // covers keys that were absent from the dictionary, and also any case where
            // GetFunctionParameter returned null.
            if (ipf.TMCPByteField == null)
                ipf.TMCPByteField = CreateDefaultParameter<int>(typeof(TMCPByteField).Name);
            if (ipf.TMCPCharField == null)
                ipf.TMCPCharField = CreateDefaultParameter<int>(typeof(TMCPCharField).Name);
            if (ipf.TMCPCharStringField == null)
                ipf.TMCPCharStringField = CreateDefaultParameter<double>(typeof(TMCPCharStringField).Name);
            if (ipf.TMCPDateValueField == null)
                ipf.TMCPDateValueField = CreateDefaultParameter<int>(typeof(TMCPDateValueField).Name);
            // The two DateWord2 variants are separate properties with separate keys. Supplying one
            // of them leaves the other to be defaulted here.
            if (ipf.TMCPDateWord2WithPrintTypeField == null)
                ipf.TMCPDateWord2WithPrintTypeField = CreateDefaultParameter<double>(typeof(TMCPDateWord2WithPrintTypeField).Name);
            if (ipf.TMCPDateWord2WithoutPrintTypeField == null)
                ipf.TMCPDateWord2WithoutPrintTypeField = CreateDefaultParameter<double>(typeof(TMCPDateWord2WithoutPrintTypeField).Name);
            if (ipf.TMCPDateWord4Field == null)
                ipf.TMCPDateWord4Field = CreateDefaultParameter<double>(typeof(TMCPDateWord4Field).Name);
            if (ipf.TMCPDayMonthIdField == null)
                ipf.TMCPDayMonthIdField = CreateDefaultParameter<int>(typeof(TMCPDayMonthIdField).Name);
            if (ipf.TMCPIntegerField == null)
                ipf.TMCPIntegerField = CreateDefaultParameter<int>(typeof(TMCPIntegerField).Name);
            if (ipf.TMCPRealField == null)
                ipf.TMCPRealField = CreateDefaultParameter<double>(typeof(TMCPRealField).Name);
            if (ipf.TMCPRealFieldInscriptions == null)
                ipf.TMCPRealFieldInscriptions = CreateDefaultParameter<double>(typeof(TMCPRealFieldInscriptions).Name);
            if (ipf.TMCPSectorNumberField == null)
                ipf.TMCPSectorNumberField = CreateDefaultParameter<double>(typeof(TMCPSectorNumberField).Name);
            if (ipf.TMCPStubNumberField == null)
                ipf.TMCPStubNumberField = CreateDefaultParameter<double>(typeof(TMCPStubNumberField).Name);
            // After this last check, every one of the fourteen properties is non-null, provided
            // CreateDefaultParameter itself never returns null. Callers can then read any of them
            // without further checks.
            if (ipf.TMCPTubeCapacityIndexField == null)
                ipf.TMCPTubeCapacityIndexField = CreateDefaultParameter<double>(typeof(TMCPTubeCapacityIndexField).Name);
        }
    }
}
