/*
 * Fills the parameters of three kinds of interpretable functions for the SwissDT32_5ISO_A language
 * from the parameter dictionary of a parsed code line. Each Apply method casts the incoming
 * function to its concrete type and walks the dictionary. It compares each key with the ISO coded
 * description of an expected expression, converts the first code element under that key with
 * GetFunctionParameter and flags that element as interpreted. The first two methods then fill each
 * expected parameter for which IsSet returns false from the ISO default value table, while the
 * third writes only what the line supplied.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.Cycles;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT32_5_ISO_A
{
    // the function classes of the Functions.TMCISOLanguageBase namespace (the TMCISOLanguageBase language class would hide it)
    using TMCISOLanguageBase = Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase;
    public partial class SwissDT32_5ISO_A
    {
        /// <summary>
        /// Reads A into U, A1 into K and G330 into ISO, all converted as int. Keys that match none
        /// of the three are skipped, and their elements are not flagged by this method.
        /// </summary>
        private void ApplyStopAnticipatedFunctions(IInterpretableFunction function, IDictionary<String, List<SyntaxAnalyserCodeElement>> functionParameters, ProgramContext programContext)
        {
            // The direct cast throws InvalidCastException if the function is of any other type, so
            // this method must be dispatched only for StopAnticipated functions.
            var processFunction = (TMCISOLanguageBase.StopAnticipated)function;

            foreach (var currentDescription in functionParameters)
            {
                // Each branch converts and flags only the first element of its list. First throws
                // InvalidOperationException on an empty list, and any further elements under the
                // same key stay unflagged.
                if (currentDescription.Key.Equals(ReferenceTable.ExpressionsCodedDescriptions[ReferenceTable.LanguageCoding.ISO, ReferenceTable.ExpressionCoded.A]))
                {   // A
                    processFunction.U = GetFunctionParameter<int>(currentDescription.Key, currentDescription.Value.First().Value);
                    currentDescription.Value.First().Interpreted = true;
                }
                else if (currentDescription.Key.Equals(ReferenceTable.ExpressionsCodedDescriptions[ReferenceTable.LanguageCoding.ISO, ReferenceTable.ExpressionCoded.A1]))
                { // A1
                    processFunction.K = GetFunctionParameter<int>(currentDescription.Key, currentDescription.Value.First().Value);
                    currentDescription.Value.First().Interpreted = true;
                }
                else if (currentDescription.Key.Equals(ReferenceTable.ExpressionsCodedDescriptions[ReferenceTable.LanguageCoding.ISO, ReferenceTable.ExpressionCoded.G330]))
                { // G330
                    processFunction.ISO = GetFunctionParameter<int>(currentDescription.Key, currentDescription.Value.First().Value);
                    currentDescription.Value.First().Interpreted = true;
                }
            }
            // Defaults are applied after the loop, and only where IsSet returns false. For
            // example, with A and G330 on the line and A1 absent, U and ISO come from the line,
            // while K takes the table default if IsSet reports A1 as unset.
            if (!processFunction.IsSet(ReferenceTable.ExpressionsCodedDescriptions[ReferenceTable.LanguageCoding.ISO, ReferenceTable.ExpressionCoded.A]))
            {
                // The default table holds boxed values, so an unboxing cast must name the exact
                // stored type. Here A is converted to int, while the extraction function reads the
                // same A as double.
                processFunction.U = Convert.ToInt32(ReferenceTable.InitializerDefaultValues[ReferenceTable.LanguageCoding.ISO, ReferenceTable.ExpressionCoded.A]);
            }
            if (!processFunction.IsSet(ReferenceTable.ExpressionsCodedDescriptions[ReferenceTable.LanguageCoding.ISO, ReferenceTable.ExpressionCoded.A1]))
            {
                // Unlike the Convert call above, this plain unboxing cast needs the table entries
                // for A1 and, below, G330 to be boxed ints; any other stored type throws
                // InvalidCastException.
                processFunction.K = (int)ReferenceTable.InitializerDefaultValues[ReferenceTable.LanguageCoding.ISO, ReferenceTable.ExpressionCoded.A1];
            }
            if (!processFunction.IsSet(ReferenceTable.ExpressionsCodedDescriptions[ReferenceTable.LanguageCoding.ISO, ReferenceTable.ExpressionCoded.G330]))
            {
                processFunction.ISO = (int)ReferenceTable.InitializerDefaultValues[ReferenceTable.LanguageCoding.ISO, ReferenceTable.ExpressionCoded.G330];
            }
        }

        private void ApplyExtractionPartInitialization(IInterpretableFunction function, IDictionary<String, List<SyntaxAnalyserCodeElement>> functionParameters, ProgramContext programContext)
        {
            // As above, the cast throws InvalidCastException for any function that is not an
            // ExtractionPartInitialization.
            var processFunction = (TMCISOLanguageBase.ExtractionPartInitialization)function;

            foreach (var currentDescription in functionParameters)
            {
                // A key that matches an earlier branch never reaches the later comparisons, so
                // each entry fills at most one property.
                if (currentDescription.Key.Equals(ReferenceTable.ExpressionsCodedDescriptions[ReferenceTable.LanguageCoding.ISO, ReferenceTable.ExpressionCoded.A]))
                {   // A
                    processFunction.R = GetFunctionParameter<double>(currentDescription.Key, currentDescription.Value.First().Value);
                    currentDescription.Value.First().Interpreted = true;
                }
                else if (currentDescription.Key.Equals(ReferenceTable.ExpressionsCodedDescriptions[ReferenceTable.LanguageCoding.ISO, ReferenceTable.ExpressionCoded.I]))
                { // I
                    processFunction.D = GetFunctionParameter<double>(currentDescription.Key, currentDescription.Value.First().Value);
                    currentDescription.Value.First().Interpreted = true;
                }
                else if (currentDescription.Key.Equals(ReferenceTable.ExpressionsCodedDescriptions[ReferenceTable.LanguageCoding.ISO, ReferenceTable.ExpressionCoded.K]))
                { // K
                    processFunction.L = GetFunctionParameter<int>(currentDescription.Key, currentDescription.Value.First().Value);
                    currentDescription.Value.First().Interpreted = true;
                }
                else if (currentDescription.Key.Equals(ReferenceTable.ExpressionsCodedDescriptions[ReferenceTable.LanguageCoding.ISO, ReferenceTable.ExpressionCoded.G635]))
                { // G635
                    processFunction.ISO = GetFunctionParameter<int>(currentDescription.Key, currentDescription.Value.First().Value);
                    currentDescription.Value.First().Interpreted = true;
                }
            }
            if (!processFunction.IsSet(ReferenceTable.ExpressionsCodedDescriptions[ReferenceTable.LanguageCoding.ISO, ReferenceTable.ExpressionCoded.A]))
            {
                // Converted to double to match the GetFunctionParameter<double> read above, whatever
                // type the default table stores for A.
                processFunction.R = Convert.ToDouble(ReferenceTable.InitializerDefaultValues[ReferenceTable.LanguageCoding.ISO, ReferenceTable.ExpressionCoded.A]);
            }
            if (!processFunction.IsSet(ReferenceTable.ExpressionsCodedDescriptions[ReferenceTable.LanguageCoding.ISO, ReferenceTable.ExpressionCoded.I]))
            {
                processFunction.D = (double)ReferenceTable.InitializerDefaultValues[ReferenceTable.LanguageCoding.ISO, ReferenceTable.ExpressionCoded.I];
            }
            if (!processFunction.IsSet(ReferenceTable.ExpressionsCodedDescriptions[ReferenceTable.LanguageCoding.ISO, ReferenceTable.ExpressionCoded.K]))
            {
                processFunction.L = (int)ReferenceTable.InitializerDefaultValues[ReferenceTable.LanguageCoding.ISO, ReferenceTable.ExpressionCoded.K];
            }
            if (!processFunction.IsSet(ReferenceTable.ExpressionsCodedDescriptions[ReferenceTable.LanguageCoding.ISO, ReferenceTable.ExpressionCoded.G635]))
            {
                processFunction.ISO = (int)ReferenceTable.InitializerDefaultValues[ReferenceTable.LanguageCoding.ISO, ReferenceTable.ExpressionCoded.G635];
            }
        }

        /// <summary>
        /// Unlike the two methods above, this one passes values through Set keyed by the matched
        /// coded description instead of typed properties, with E converted as int and B as double.
        /// It fills no defaults, so an absent E or B is never passed to Set.
        /// </summary>
        private void ApplyBasicExtractorManagement(IInterpretableFunction function, IDictionary<String, List<SyntaxAnalyserCodeElement>> functionParameters, ProgramContext programContext)
        {
            // The cast throws InvalidCastException unless the function is a
            // G923_PP_BASE_BasicExtractor_Management.
            var processFunction = (G923_PP_BASE_BasicExtractor_Management)function;

            foreach (var currentDescription in functionParameters)
            {
                if (currentDescription.Key.Equals(ReferenceTable.ExpressionsCodedDescriptions[ReferenceTable.LanguageCoding.ISO, ReferenceTable.ExpressionCoded.E]))
                { // E
                    // The key Set receives is the same ISO description the branch just matched, so
                    // the value is stored under the name it was parsed from.
                    processFunction.Set(ReferenceTable.ExpressionsCodedDescriptions[ReferenceTable.LanguageCoding.ISO, ReferenceTable.ExpressionCoded.E], GetFunctionParameter<int>(currentDescription.Key, currentDescription.Value.First().Value));
                    currentDescription.Value.First().Interpreted = true;
                }
                else if (currentDescription.Key.Equals(ReferenceTable.ExpressionsCodedDescriptions[ReferenceTable.LanguageCoding.ISO, ReferenceTable.ExpressionCoded.B]))
                { // B
                    // B is read as double while E is read as int, so the two calls to Set carry
                    // different value types.
                    processFunction.Set(ReferenceTable.ExpressionsCodedDescriptions[ReferenceTable.LanguageCoding.ISO, ReferenceTable.ExpressionCoded.B], GetFunctionParameter<double>(currentDescription.Key, currentDescription.Value.First().Value));
                    currentDescription.Value.First().Interpreted = true;
                }
            }
        }
    }
}
