/*
 * Fills the parameter fields of three kinds of parsed machine functions (initial cutting, position
 * cutting and part feeding) from the address letters of one analysed block. Each method casts the
 * incoming function to its concrete type, walks the letter-to-elements dictionary, and converts
 * the first element of each recognised letter with GetFunctionParameter. It marks that element as
 * used, so elements of other letters stay unused for later steps. A final pass replaces any field
 * that fails StringExtension.IsReallyNumeric with the text of the type's MaxValue, which marks it
 * as not supplied.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.Macros;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
	public abstract partial class TMCISOLanguageBase : ISOFanucTypeC
	{
        /// <summary>
        /// The cast below throws InvalidCastException unless the caller passes an InitialCutting.
        /// It reads X, Y, Z and O as integers and the "?" letter as a double.
        /// </summary>
        private void ApplyInitialCuttingFunction(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            InitialCutting FunctionInitialCutting = (InitialCutting)(_Function);

            // Dictionary order does not matter, because each letter writes a different field. Keys
            // not listed in the switch are skipped, and their elements keep their current IsUsed
            // state.
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> Key_CodeElement in _SyntaxCodeElements)
            {
                switch (Key_CodeElement.Key)
                {
                    // Only the first element of a letter's list is read. A repeated letter in the
                    // block therefore contributes only its first occurrence. An empty list would
                    // make First() throw InvalidOperationException.
                    case "X":
                        FunctionInitialCutting.InitialX = GetFunctionParameter<int>
                            (Key_CodeElement.Key, Key_CodeElement.Value.First().GetValue());
                        Key_CodeElement.Value.First().IsUsed = true;
                        break;
                    case "Y":
                        FunctionInitialCutting.InitialY = GetFunctionParameter<int>
                            (Key_CodeElement.Key, Key_CodeElement.Value.First().GetValue());
                        Key_CodeElement.Value.First().IsUsed = true;
                        break;
                    case "Z":
                        FunctionInitialCutting.InitialZ = GetFunctionParameter<int>
                            (Key_CodeElement.Key, Key_CodeElement.Value.First().GetValue());
                        Key_CodeElement.Value.First().IsUsed = true;
                        break;
                    case "O":
                        FunctionInitialCutting.ProgramNumber = GetFunctionParameter<int>
                            (Key_CodeElement.Key, Key_CodeElement.Value.First().GetValue());
                        Key_CodeElement.Value.First().IsUsed = true;
                        break;
                    // "?" is the only letter here converted as a double. It is stored in
                    // AdditionalParameter.
                    case "?":
                        FunctionInitialCutting.AdditionalParameter = GetFunctionParameter<double>
                            (Key_CodeElement.Key, Key_CodeElement.Value.First().GetValue());
                        Key_CodeElement.Value.First().IsUsed = true;
                        break;
                }
            }

            // Each field that is absent or not numeric gets a MaxValue sentinel of its own type.
            // For a block "X10 Y20", InitialX and InitialY take the converted 10 and 20, while
            // InitialZ and ProgramNumber become the text of Int32.MaxValue and AdditionalParameter
            // becomes the text of Double.MaxValue.
            if (!StringExtension.IsReallyNumeric(FunctionInitialCutting.InitialX))
            {
                FunctionInitialCutting.InitialX = StringExtension.ToString<int>(Int32.MaxValue);
            }

            if (!StringExtension.IsReallyNumeric(FunctionInitialCutting.InitialY))
            {
                FunctionInitialCutting.InitialY = StringExtension.ToString<int>(Int32.MaxValue);
            }

            if (!StringExtension.IsReallyNumeric(FunctionInitialCutting.InitialZ))
            {
                FunctionInitialCutting.InitialZ = StringExtension.ToString<int>(Int32.MaxValue);
            }

            if (!StringExtension.IsReallyNumeric(FunctionInitialCutting.ProgramNumber))
            {
                FunctionInitialCutting.ProgramNumber = StringExtension.ToString<int>(Int32.MaxValue);
            }

            if (!StringExtension.IsReallyNumeric(FunctionInitialCutting.AdditionalParameter))
            {
                FunctionInitialCutting.AdditionalParameter = StringExtension.ToString<double>(Double.MaxValue);
            }
        }

        /// <summary>
        /// Decodes a PositionCutting function; the cast throws if the function is of another type.
        /// Only the X letter is consumed, as a double, into FinalX. All other letters are left
        /// unmarked.
        /// </summary>
        protected void DecodeG911Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            PositionCutting FunctionPositionCutting = (PositionCutting)(_Function);

            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> Key_CodeElement in _SyntaxCodeElements)
            {
                switch (Key_CodeElement.Key)
                {
                    case "X":
                        FunctionPositionCutting.FinalX = GetFunctionParameter<double>
                            (Key_CodeElement.Key, Key_CodeElement.Value.First().GetValue());
                        Key_CodeElement.Value.First().IsUsed = true;
                        break;
                }
            }

            // If FinalX is still not numeric, for example because the block had no X, it is set to
            // the text of Double.MaxValue.
            if (!StringExtension.IsReallyNumeric(FunctionPositionCutting.FinalX))
            {
                FunctionPositionCutting.FinalX = StringExtension.ToString<double>(Double.MaxValue);
            }
        }

        /// <summary>
        /// Fills a PartFeeding function from X, Y, Z and D, using the same first-element-only rule
        /// and the same IsUsed marking as the methods above. The cast throws if the function is not
        /// a PartFeeding.
        /// </summary>
        private void ApplyPartFeedingFunction(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            PartFeeding FunctionPartFeeding = (PartFeeding)(_Function);

            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> Key_CodeElement in _SyntaxCodeElements)
            {
                switch (Key_CodeElement.Key)
                {
                    case "X":
                        FunctionPartFeeding.FinalX = GetFunctionParameter<double>
                            (Key_CodeElement.Key, Key_CodeElement.Value.First().GetValue());
                        Key_CodeElement.Value.First().IsUsed = true;
                        break;
                    case "Y":
                        FunctionPartFeeding.FinalY = GetFunctionParameter<double>
                            (Key_CodeElement.Key, Key_CodeElement.Value.First().GetValue());
                        Key_CodeElement.Value.First().IsUsed = true;
                        break;
                    // Z is converted as an int into RelativeZ, while X, Y and D are converted as
                    // doubles. Its sentinel below is therefore Int32.MaxValue rather than
                    // Double.MaxValue.
                    case "Z":
                        FunctionPartFeeding.RelativeZ = GetFunctionParameter<int>
                            (Key_CodeElement.Key, Key_CodeElement.Value.First().GetValue());
                        Key_CodeElement.Value.First().IsUsed = true;
                        break;
                    case "D":
                        FunctionPartFeeding.CornerRadius = GetFunctionParameter<double>
                            (Key_CodeElement.Key, Key_CodeElement.Value.First().GetValue());
                        Key_CodeElement.Value.First().IsUsed = true;
                        break;
                }
            }

            // Each sentinel follows the type its field was converted with: Double.MaxValue for
            // FinalX, FinalY and CornerRadius, and Int32.MaxValue for RelativeZ.
            if (!StringExtension.IsReallyNumeric(FunctionPartFeeding.FinalX))
            {
                FunctionPartFeeding.FinalX = StringExtension.ToString<double>(Double.MaxValue);
            }

            if (!StringExtension.IsReallyNumeric(FunctionPartFeeding.FinalY))
            {
                FunctionPartFeeding.FinalY = StringExtension.ToString<double>(Double.MaxValue);
            }

            if (!StringExtension.IsReallyNumeric(FunctionPartFeeding.RelativeZ))
            {
                FunctionPartFeeding.RelativeZ = StringExtension.ToString<int>(Int32.MaxValue);
            }

            if (!StringExtension.IsReallyNumeric(FunctionPartFeeding.CornerRadius))
            {
                FunctionPartFeeding.CornerRadius = StringExtension.ToString<double>(Double.MaxValue);
            }
        }
    }
}
