/*
 * Fills the parameters of a ChipsBreakerFunction from analyzed syntax elements. The method casts
 * the incoming function and walks the dictionary of code elements, which is keyed by numeric word
 * codes. For each of seven recognized keys, it parses the Uid of the first element into one
 * property through GetFunctionParameter and marks that element as referenced. After the loop, any
 * property that fails its IMachiningCyclesExtensions validity check gets a default converted from
 * SyntaxWords. Parsing runs before the defaults, so values that pass their check keep precedence.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
    public abstract partial class TMCISOLanguageBase : ISOFanucTypeC
    {
        /// <summary>
        /// The cast below throws InvalidCastException when _Function is not a ChipsBreakerFunction;
        /// _ProgramContext is not read here.
        /// </summary>
        public void DecodeG965Function(
            IInterpretableFunction _Function,
            IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements,
            ProgramContext _ProgramContext)
        {
            Functions.TMCISOLanguageBase.MachiningCycles.ChipsBreakerFunction loThreadFunction =
            (Functions.TMCISOLanguageBase.MachiningCycles.ChipsBreakerFunction)_Function;

            // Keys outside the seven codes are skipped, and their elements stay unmarked.
            // Dictionary keys are unique, so at most one of the independent ifs matches per entry.
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> loItem in
            _SyntaxCodeElements)
            {
                // First() throws InvalidOperationException if a matched key has an empty list.
                // Only the first element of each list is read and marked; any further elements are
                // left untouched.
                List<SyntaxAnalyserCodeElement> loSyntaxAnalyserCodeElements = loItem.Value;

                if (loItem.Key.Equals("2879"))
                {
                    // double.Parse uses the invariant culture and throws on text it cannot read,
                    // which aborts the whole decode before any default is applied.
                    loThreadFunction.Ds_d = GetFunctionParameter<double>(loItem.Key,
                    double.Parse(loSyntaxAnalyserCodeElements.First().Uid, CultureInfo.InvariantCulture));

                    // Marks the element whose Uid supplied Ds_d, setting it apart from the
                    // unmatched elements left unmarked.
                    loSyntaxAnalyserCodeElements.First().ReferencedObject = true;
                }
                if (loItem.Key.Equals("2873"))
                {
                    loThreadFunction.Ds_w = GetFunctionParameter<double>(loItem.Key,
                    double.Parse(loSyntaxAnalyserCodeElements.First().Uid, CultureInfo.InvariantCulture));
                    loSyntaxAnalyserCodeElements.First().ReferencedObject = true;
                }
                if (loItem.Key.Equals("3165"))
                {
                    loThreadFunction.Ds_p = GetFunctionParameter<double>(loItem.Key,
                    double.Parse(loSyntaxAnalyserCodeElements.First().Uid, CultureInfo.InvariantCulture));
                    loSyntaxAnalyserCodeElements.First().ReferencedObject = true;
                }
                if (loItem.Key.Equals("9077"))
                {
                    loThreadFunction.Dr = GetFunctionParameter<double>(loItem.Key,
                    double.Parse(loSyntaxAnalyserCodeElements.First().Uid, CultureInfo.InvariantCulture));
                    loSyntaxAnalyserCodeElements.First().ReferencedObject = true;
                }
                if (loItem.Key.Equals("9080"))
                {
                    loThreadFunction.M = GetFunctionParameter<double>(loItem.Key,
                    double.Parse(loSyntaxAnalyserCodeElements.First().Uid, CultureInfo.InvariantCulture));
                    loSyntaxAnalyserCodeElements.First().ReferencedObject = true;
                }
                if (loItem.Key.Equals("9083"))
                {
                    loThreadFunction.N = GetFunctionParameter<double>(loItem.Key,
                    double.Parse(loSyntaxAnalyserCodeElements.First().Uid, CultureInfo.InvariantCulture));
                    loSyntaxAnalyserCodeElements.First().ReferencedObject = true;
                }
                if (loItem.Key.Equals("8338"))
                {
                    loThreadFunction.Semi = GetFunctionParameter<double>(loItem.Key,
                    double.Parse(loSyntaxAnalyserCodeElements.First().Uid, CultureInfo.InvariantCulture));
                    loSyntaxAnalyserCodeElements.First().ReferencedObject = true;
                }
            }

            // A property counts as missing here if no matching key was present, or if the parsed
            // value fails the check. For example, with no 2879 entry, Ds_d keeps its value from
            // before the call unless IsValid_Ds_d rejects it.
            if (!IMachiningCyclesExtensions.IsValid_Ds_d(loThreadFunction))
            {
                // This default is converted with CultureSpecific.StringToNumber, not with the
                // invariant-culture double.Parse used for program values.
                loThreadFunction.Ds_d = CultureSpecific.StringToNumber(SyntaxWords.Word2879);
            }

            if (!IMachiningCyclesExtensions.IsValid_Ds_w(loThreadFunction))
            {
                loThreadFunction.Ds_w = CultureSpecific.StringToNumber(SyntaxWords.Word2873);
            }

            if (!IMachiningCyclesExtensions.IsValid_Ds_p(loThreadFunction))
            {
                loThreadFunction.Ds_p = CultureSpecific.StringToNumber(SyntaxWords.Word3165);
            }

            if (!IMachiningCyclesExtensions.IsValid_Dr(loThreadFunction))
            {
                loThreadFunction.Dr = CultureSpecific.StringToNumber(SyntaxWords.Word9077);
            }

            if (!IMachiningCyclesExtensions.IsValid_M(loThreadFunction))
            {
                loThreadFunction.M = CultureSpecific.StringToNumber(SyntaxWords.Word9080);
            }

            if (!IMachiningCyclesExtensions.IsValid_N(loThreadFunction))
            {
                loThreadFunction.N = CultureSpecific.StringToNumber(SyntaxWords.Word9083);
            }

            if (!IMachiningCyclesExtensions.IsValid_Semi(loThreadFunction))
            {
                // Each of the seven properties gets its own check and default, so one invalid
                // value never resets the others.
                loThreadFunction.Semi = CultureSpecific.StringToNumber(SyntaxWords.Word8338);
            }
        }
    }
}
