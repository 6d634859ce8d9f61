/*
 * Decodes the parameters of a G962 call into a HexaLobeMillingCycle for this language. The syntax
 * analyser supplies the parameters as a map from parameter key to the code elements parsed for it.
 * Each key is compared against a fixed set of resource strings. On a match, the first element's
 * value is read as an int or a double, stored on the cycle under that same key, and the element is
 * flagged as analysed.
 */
using HexaLobeMillingCycle = Obnotec.TISIS.ISOAnalyzer.Functions.Macros.ObnotecCycles.HexaLobeMillingCycle;
namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT38_5_ISO_A
{
    using System.Collections.Generic;
    using System.Linq;
    using Singletons;
    using Obnotec.TISIS.ISOAnalyzer.Data;
    using Obnotec.TISIS.ISOAnalyzer.Functions;
    using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase;
    using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
    
    public partial class SwissDT38_5ISO_A : ISOFanucTypeA
    {
        /// <summary>
        /// Must receive a function that is a HexaLobeMillingCycle, and every matched key must have
        /// a non-empty element list.
        /// </summary>
        public void DecodeG962Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            // A hard cast, so any other function type throws InvalidCastException instead of being
            // skipped.
            var function = (HexaLobeMillingCycle)_Function;

            // Each dictionary entry is handled once and independently, so the order of entries
            // does not affect which values are stored.
            foreach (var syntaxAnalyserData in _SyntaxCodeElements)
            {
                // This is the list stored in the dictionary, so setting IsAnalyzed on its elements
                // changes the caller's data.
                List<SyntaxAnalyserCodeElement> paramValues = syntaxAnalyserData.Value;

                // The resource string is read again for every key at every branch tested, and ==
                // compares the text exactly, including case.
                if (syntaxAnalyserData.Key == StringResources.ReadString(4852))
                {
                    // Only the first element supplies the value. First() throws on an empty list,
                    // which surfaces a missing value as an exception rather than a default.
                    function.SetValueForParameter(syntaxAnalyserData.Key, GetFunctionParameter<int>(paramValues, paramValues.First()));
                    // Only the first element is flagged, so any extra elements under the same key
                    // stay unanalysed for later checks.
                    paramValues.First().IsAnalyzed = true;
                }
                else if (syntaxAnalyserData.Key == StringResources.ReadString(4855))
                {
                    function.SetValueForParameter(syntaxAnalyserData.Key, GetFunctionParameter<int>(paramValues, paramValues.First()));
                    paramValues.First().IsAnalyzed = true;
                }
                else if (syntaxAnalyserData.Key == StringResources.ReadString(2876))
                {
                    // This and the other double branches read the value as a floating-point
                    // number; the remaining branches read integers.
                    function.SetValueForParameter(syntaxAnalyserData.Key, GetFunctionParameter<double>(paramValues, paramValues.First()));
                    paramValues.First().IsAnalyzed = true;
                }
                else if (syntaxAnalyserData.Key == StringResources.ReadString(9000))
                {
                    function.SetValueForParameter(syntaxAnalyserData.Key, GetFunctionParameter<double>(paramValues, paramValues.First()));
                    paramValues.First().IsAnalyzed = true;
                }
                else if (syntaxAnalyserData.Key == StringResources.ReadString(9089))
                {
                    function.SetValueForParameter(syntaxAnalyserData.Key, GetFunctionParameter<int>(paramValues, paramValues.First()));
                    paramValues.First().IsAnalyzed = true;
                }
                else if (syntaxAnalyserData.Key == StringResources.ReadString(8338))
                {
                    function.SetValueForParameter(syntaxAnalyserData.Key, GetFunctionParameter<double>(paramValues, paramValues.First()));
                    paramValues.First().IsAnalyzed = true;
                }
                else if (syntaxAnalyserData.Key == StringResources.ReadString(9074))
                {
                    function.SetValueForParameter(syntaxAnalyserData.Key, GetFunctionParameter<int>(paramValues, paramValues.First()));
                    paramValues.First().IsAnalyzed = true;
                }
                else if (syntaxAnalyserData.Key == StringResources.ReadString(9077))
                {
                    function.SetValueForParameter(syntaxAnalyserData.Key, GetFunctionParameter<double>(paramValues, paramValues.First()));
                    paramValues.First().IsAnalyzed = true;
                }
                else if (syntaxAnalyserData.Key == StringResources.ReadString(9080))
                {
                    function.SetValueForParameter(syntaxAnalyserData.Key, GetFunctionParameter<double>(paramValues, paramValues.First()));
                    paramValues.First().IsAnalyzed = true;
                }
                else if (syntaxAnalyserData.Key == StringResources.ReadString(9083))
                {
                    function.SetValueForParameter(syntaxAnalyserData.Key, GetFunctionParameter<double>(paramValues, paramValues.First()));
                    paramValues.First().IsAnalyzed = true;
                }
                else if (syntaxAnalyserData.Key == StringResources.ReadString(7801))
                {
                    function.SetValueForParameter(syntaxAnalyserData.Key, GetFunctionParameter<double>(paramValues, paramValues.First()));
                    paramValues.First().IsAnalyzed = true;
                }
                else if (syntaxAnalyserData.Key == StringResources.ReadString(3165))
                {
                    // A key that matches none of the twelve strings sets no value on the cycle,
                    // and its elements keep their IsAnalyzed state.
                    function.SetValueForParameter(syntaxAnalyserData.Key, GetFunctionParameter<double>(paramValues, paramValues.First()));
                    paramValues.First().IsAnalyzed = true;
                }
            }
        }
    }
}
