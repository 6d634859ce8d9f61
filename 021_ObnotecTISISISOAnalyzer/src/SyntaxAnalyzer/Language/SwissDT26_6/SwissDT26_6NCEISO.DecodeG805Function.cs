/*
 * Fills a TurboVariables function from the G805 parameter codes of a parsed block, then gives each
 * of its twelve parameters a default when the block left it unset. The caller passes the syntax
 * elements grouped by code. The method walks every group, and for each of the twelve known G805
 * codes it converts the first element's value to int or double and flags that element as used.
 * Codes outside this set are passed over. The defaulting pass runs afterwards, so values read from
 * the block take precedence over defaults.
 */
using Singletons;
using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.TurboMacros;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT26_6
{
    public partial class SwissDT26_6NCEISO : ISOFanucTypeA
    {
        /// <summary>
        /// decodes the G805 parameters and applies the default value of each parameter that is not given
        /// </summary>
        /// <param name="_Function">current function that is to be decoded</param>
        /// <param name="_SyntaxCodeElements">total sytax code elements</param>
        /// <param name="_ProgramContext">program codes context</param>
        public void DecodeG805Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            // The cast throws InvalidCastException when the function passed in is not a
            // TurboVariables instance.
            var lFunction = (TurboVariables)_Function;
            // Each key is a parameter code that maps to every element carrying it. Each branch
            // below writes a different property, so the dictionary's enumeration order does not
            // change the result.
            foreach (var lSyntaxCodeElement in _SyntaxCodeElements)
            {
                var lCurrentElement = lSyntaxCodeElement.Value;
                // Only the first element of a code's list is read. First() throws
                // InvalidOperationException if that list is empty, and any further elements with
                // the same code stay unread and unflagged.
                if (lSyntaxCodeElement.Key == CODE_G805_4852)
                {
                    // GetFunctionParameter receives the code as well as the raw value, and its
                    // type argument picks the conversion. Codes 4852, 4855, 8338, 9003, 2879, 2873
                    // and 3165 are read as double, and 9089, 9074, 9077, 9080 and 7801 are read as
                    // int.
                    lFunction.ZeroOfIndexSystem =
                              GetFunctionParameter<double>(lSyntaxCodeElement.Key,
                                   lCurrentElement.First().Value);

                    // Flagging the element records that this decoder consumed it. Elements whose
                    // code matches none of the branches keep whatever flag they already had.
                    lCurrentElement.First().IsUsed = true;
                }
                else if (lSyntaxCodeElement.Key == CODE_G805_4855)
                {
                    lFunction.EffectInUse =
                             GetFunctionParameter<double>(lSyntaxCodeElement.Key,
                                 lCurrentElement.First().Value);

                    lCurrentElement.First().IsUsed = true;
                }
                else if (lSyntaxCodeElement.Key == CODE_G805_9089)
                {
                    // This is the first int-typed parameter. Its default below uses the same int
                    // type argument, so a parsed value and a default share one type.
                    lFunction.NoOfXParameter =
                            GetFunctionParameter<int>(lSyntaxCodeElement.Key,
                                lCurrentElement.First().Value);

                    lCurrentElement.First().IsUsed = true;
                }
                else if (lSyntaxCodeElement.Key == CODE_G805_8338)
                {
                    lFunction.ModeOfIndex =
                           GetFunctionParameter<double>(lSyntaxCodeElement.Key,
                               lCurrentElement.First().Value);

                    lCurrentElement.First().IsUsed = true;
                }
                else if (lSyntaxCodeElement.Key == CODE_G805_9074)
                {
                    lFunction.TypeOfIndexUnit =
                           GetFunctionParameter<int>(lSyntaxCodeElement.Key,
                               lCurrentElement.First().Value);

                    lCurrentElement.First().IsUsed = true;
                }
                else if (lSyntaxCodeElement.Key == CODE_G805_9077)
                {
                    lFunction.TypeOfInxBeforeCOU =
                              GetFunctionParameter<int>(lSyntaxCodeElement.Key,
                                  lCurrentElement.First().Value);

                    lCurrentElement.First().IsUsed = true;
                }
                else if (lSyntaxCodeElement.Key == CODE_G805_9080)
                {
                    lFunction.ModeOfMachAxProbe =
                              GetFunctionParameter<int>(lSyntaxCodeElement.Key,
                                  lCurrentElement.First().Value);

                    lCurrentElement.First().IsUsed = true;
                }
                else if (lSyntaxCodeElement.Key == CODE_G805_7801)
                {
                    lFunction.CoordValProtec =
                            GetFunctionParameter<int>(lSyntaxCodeElement.Key,
                                lCurrentElement.First().Value);

                    lCurrentElement.First().IsUsed = true;
                }
                else if (lSyntaxCodeElement.Key == CODE_G805_9003)
                {
                    lFunction.ZeroOfIndexSystemProbe =
                               GetFunctionParameter<double>(lSyntaxCodeElement.Key,
                                lCurrentElement.First().Value);

                    lCurrentElement.First().IsUsed = true;
                }
                else if (lSyntaxCodeElement.Key == CODE_G805_2879)
                {
                    // Like the other branches, this one only stores the converted value. Range
                    // checks or interplay between parameters are not handled in this method.
                    lFunction.SafetyDisIdxProbeLinedPos =
                              GetFunctionParameter<double>(lSyntaxCodeElement.Key,
                               lCurrentElement.First().Value);

                    lCurrentElement.First().IsUsed = true;
                }
                else if (lSyntaxCodeElement.Key == CODE_G805_2873)
                {
                    lFunction.MaxMoveDistIdxProbeLinedPos =
                              GetFunctionParameter<double>(lSyntaxCodeElement.Key,
                                 lCurrentElement.First().Value);

                    lCurrentElement.First().IsUsed = true;
                }
                else if (lSyntaxCodeElement.Key == CODE_G805_3165)
                {
                    lFunction.SafetyDistBetMeasureAreas =
                            GetFunctionParameter<double>(lSyntaxCodeElement.Key,
                                lCurrentElement.First().Value);

                    lCurrentElement.First().IsUsed = true;
                }
            }

            // Defaults are applied only after the loop, so a value decoded from the block is never
            // overwritten. A property still unspecified here takes its code's default, whether its
            // code was absent or its parsed value does not count as specified. For example, a
            // block carrying only code 4852 keeps its parsed ZeroOfIndexSystem, and the other
            // eleven properties receive their defaults.
            if (!lFunction.ZeroOfIndexSystem.IsSpecified()) lFunction.ZeroOfIndexSystem = CODE_G805_4852.GetDefaultValue<double>();
            if (!lFunction.EffectInUse.IsSpecified()) lFunction.EffectInUse = CODE_G805_4855.GetDefaultValue<double>();
            if (!lFunction.NoOfXParameter.IsSpecified()) lFunction.NoOfXParameter = CODE_G805_9089.GetDefaultValue<int>();
            if (!lFunction.ModeOfIndex.IsSpecified()) lFunction.ModeOfIndex = CODE_G805_8338.GetDefaultValue<double>();
            if (!lFunction.TypeOfIndexUnit.IsSpecified()) lFunction.TypeOfIndexUnit = CODE_G805_9074.GetDefaultValue<int>();
            if (!lFunction.TypeOfInxBeforeCOU.IsSpecified()) lFunction.TypeOfInxBeforeCOU = CODE_G805_9077.GetDefaultValue<int>();
            if (!lFunction.ModeOfMachAxProbe.IsSpecified()) lFunction.ModeOfMachAxProbe = CODE_G805_9080.GetDefaultValue<int>();
            if (!lFunction.CoordValProtec.IsSpecified()) lFunction.CoordValProtec = CODE_G805_7801.GetDefaultValue<int>();
            if (!lFunction.ZeroOfIndexSystemProbe.IsSpecified()) lFunction.ZeroOfIndexSystemProbe = CODE_G805_9003.GetDefaultValue<double>();
            if (!lFunction.SafetyDisIdxProbeLinedPos.IsSpecified()) lFunction.SafetyDisIdxProbeLinedPos = CODE_G805_2879.GetDefaultValue<double>();
            if (!lFunction.MaxMoveDistIdxProbeLinedPos.IsSpecified()) lFunction.MaxMoveDistIdxProbeLinedPos = CODE_G805_2873.GetDefaultValue<double>();
            // After this line, each of the twelve properties holds either the value from the block
            // or the default for its code.
            if (!lFunction.SafetyDistBetMeasureAreas.IsSpecified()) lFunction.SafetyDistBetMeasureAreas = CODE_G805_3165.GetDefaultValue<double>();
        }
    }
}
