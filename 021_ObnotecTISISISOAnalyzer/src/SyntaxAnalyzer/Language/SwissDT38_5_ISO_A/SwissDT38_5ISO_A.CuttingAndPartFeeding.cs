/*
 * Fills cutting and part-feeding function objects from the parsed address elements of one block,
 * keyed by address letter. Each method casts the function to its concrete type, decodes the
 * finishing-pass option from the whole dictionary, then walks the entries: for each recognized key
 * it converts the first element's data to the field's type and marks that element interpreted.
 * Afterward any field still undefined takes the language default for that key, so values written
 * in the block always take precedence.
 */
using Singletons;
using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.Macros;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Properties;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT38_5_ISO_A
{
    public partial class SwissDT38_5ISO_A : ISOFanucTypeA
    {
        /// <summary>
        /// Reads X, Y, F and RD, all as int; Y goes to ExtCoordinate and RD to PassCount. The cast
        /// throws InvalidCastException if _Function is not an InitialCutting.
        /// </summary>
        private void ApplyInitialCuttingCodes(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            InitialCutting initialCuttingFunction = ((InitialCutting)_Function);
            // The option is decoded before the loop and does not depend on which keys the loop
            // recognizes.
            initialCuttingFunction.FunctionOption = TMCISOLanguageOptionTools.DecodeFinishingPassOption(_SyntaxCodeElements);

            foreach(var pairKeyVal in _SyntaxCodeElements)
            {
                // Keys match exactly and case-sensitively; any other key is skipped and its
                // elements keep their Interpreted state.
                if (pairKeyVal.Key == "X")
                {
                    // Only the first element of the list is read, so a repeated X leaves the later
                    // elements uninterpreted; an empty list makes First() throw.
                    initialCuttingFunction.XCoordinate = GetFunctionParameter<int>(pairKeyVal.Key, pairKeyVal.Value.First().Data);
                    // Setting Interpreted records that this element was consumed by the function;
                    // elements not handled here stay unmarked.
                    pairKeyVal.Value.First().Interpreted = true;
                }
                else if (pairKeyVal.Key == "Y")
                {
                    initialCuttingFunction.ExtCoordinate = GetFunctionParameter<int>(pairKeyVal.Key, pairKeyVal.Value.First().Data);
                    pairKeyVal.Value.First().Interpreted = true;
                }
                else if (pairKeyVal.Key == "F")
                {
                    initialCuttingFunction.Feed = GetFunctionParameter<int>(pairKeyVal.Key, pairKeyVal.Value.First().Data);
                    pairKeyVal.Value.First().Interpreted = true;
                }
                else if (pairKeyVal.Key == "RD")
                {
                    // RD supplies the pass count rather than a coordinate.
                    initialCuttingFunction.PassCount = GetFunctionParameter<int>(pairKeyVal.Key, pairKeyVal.Value.First().Data);
                    pairKeyVal.Value.First().Interpreted = true;
                }
            }

            // Example: a block carrying only X and F keeps those two values, while ExtCoordinate
            // and PassCount fall back to the defaults for "Y" and "RD".
            if (!ISOAnalyzerTools.IsDefined(initialCuttingFunction.XCoordinate))
                initialCuttingFunction.XCoordinate = GetDefaultFunctionParameter<int>("X");
            if (!ISOAnalyzerTools.IsDefined(initialCuttingFunction.ExtCoordinate))
                initialCuttingFunction.ExtCoordinate = GetDefaultFunctionParameter<int>("Y");
            if (!ISOAnalyzerTools.IsDefined(initialCuttingFunction.Feed))
                initialCuttingFunction.Feed = GetDefaultFunctionParameter<int>("F");
            if (!ISOAnalyzerTools.IsDefined(initialCuttingFunction.PassCount))
                initialCuttingFunction.PassCount = GetDefaultFunctionParameter<int>("RD");
        }

        /// <param name="_Function">Command to interpret</param>
        /// <param name="_SyntaxCodeElements">Parameters which define the G911 Macro</param>
        /// <param name="_ProgramContext">Context of the program</param>
        protected void DecodeG911Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            // Handles only X, converted as double into a PositionCutting, with the same option
            // decoding as the other methods.
            PositionCutting initialCuttingFunction = ((PositionCutting)_Function);
            initialCuttingFunction.FunctionOption = TMCISOLanguageOptionTools.DecodeFinishingPassOption(_SyntaxCodeElements);

            foreach (var pairKeyVal in _SyntaxCodeElements)
            {
                if (pairKeyVal.Key == "X")
                {
                    initialCuttingFunction.XCoordinate = GetFunctionParameter<double>(pairKeyVal.Key, pairKeyVal.Value.First().Data);
                    pairKeyVal.Value.First().Interpreted = true;
                }
            }

            // When the block has no X key, the default for "X" fills the coordinate.
            if (!ISOAnalyzerTools.IsDefined(initialCuttingFunction.XCoordinate))
                initialCuttingFunction.XCoordinate = GetDefaultFunctionParameter<double>("X");
        }

        /// <summary>
        /// Reads X, Y and D as double and F as int; D supplies SurplusAmount and Y supplies
        /// ExtCoordinate.
        /// </summary>
        private void ApplyPartFeedingCodes(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            PartFeeding finishingFunction = ((PartFeeding)_Function);
            finishingFunction.FunctionOption = TMCISOLanguageOptionTools.DecodeFinishingPassOption(_SyntaxCodeElements);

            foreach (var pairKeyVal in _SyntaxCodeElements)
            {
                if (pairKeyVal.Key == "X")
                {
                    finishingFunction.XCoordinate = GetFunctionParameter<double>(pairKeyVal.Key, pairKeyVal.Value.First().Data);
                    pairKeyVal.Value.First().Interpreted = true;
                }
                else if (pairKeyVal.Key == "Y")
                {
                    finishingFunction.ExtCoordinate = GetFunctionParameter<double>(pairKeyVal.Key, pairKeyVal.Value.First().Data);
                    pairKeyVal.Value.First().Interpreted = true;
                }
                else if (pairKeyVal.Key == "F")
                {
                    // Feed is converted as int here while the coordinates are double, and the
                    // default lookup for "F" below uses the same int type.
                    finishingFunction.Feed = GetFunctionParameter<int>(pairKeyVal.Key, pairKeyVal.Value.First().Data);
                    pairKeyVal.Value.First().Interpreted = true;
                }
                else if (pairKeyVal.Key == "D")
                {
                    finishingFunction.SurplusAmount = GetFunctionParameter<double>(pairKeyVal.Key, pairKeyVal.Value.First().Data);
                    pairKeyVal.Value.First().Interpreted = true;
                }
            }

            // Each field is checked separately, so a block that gives only D still receives
            // defaults for X, Y and F.
            if (!ISOAnalyzerTools.IsDefined(finishingFunction.XCoordinate))
                finishingFunction.XCoordinate = GetDefaultFunctionParameter<double>("X");
            if (!ISOAnalyzerTools.IsDefined(finishingFunction.ExtCoordinate))
                finishingFunction.ExtCoordinate = GetDefaultFunctionParameter<double>("Y");
            if (!ISOAnalyzerTools.IsDefined(finishingFunction.Feed))
                finishingFunction.Feed = GetDefaultFunctionParameter<int>("F");
            if (!ISOAnalyzerTools.IsDefined(finishingFunction.SurplusAmount))
                finishingFunction.SurplusAmount = GetDefaultFunctionParameter<double>("D");
        }
    }
}
