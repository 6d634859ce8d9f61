/*
 * Decodes a G926 block for the Swiss machine language by filling a BAxisWorkingPlaneFunction from
 * the block's syntax elements, which arrive grouped by address letter. The method first copies the
 * program context from the elements. It then walks each letter group, converting the first element
 * of a recognised letter into a double or int property and passing that same element to
 * CheckValidValue with a message specific to the letter. Any property still null after the loop is
 * set to 1, so the returned object has every value filled whether or not the block wrote it.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT13HP_ISO_A
{
    #region Verification Main Class
    /// <summary>
    /// Verification Main Class
    /// </summary>
    public partial class SwissDT13HP_ISO_A : ISOFanucTypeA
    {
        #region Protected methods
        /// <summary>
        /// Decode Swiss Machine G926 Function
        /// </summary>
        /// <param name="_Function">Function Object</param>
        /// <param name="_SyntaxCodeElements">Syntax analyzer code elements belonging to the verification block</param>
        /// <param name="_ProgramContext">Program context</param>
        protected void DecodeG926Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            // The caller must pass a BAxisWorkingPlaneFunction; any other IInterpretableFunction
            // makes this cast throw InvalidCastException before anything is set.
            BAxisWorkingPlaneFunction functionObject = (BAxisWorkingPlaneFunction)_Function;

            // Program Context
            functionObject.ProgramContext = _SyntaxCodeElements.ProgramContext();

            // Parse Syntax Code Elements
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> pair in _SyntaxCodeElements)
            {
                // Letters that match no branch are skipped without effect. For each matched letter
                // only the first element of its list is used, so a repeated address such as two E
                // words takes the first one.
                if (pair.Key == "E")
                {
                    // E and F are both read as doubles and share one validity message, so a bad
                    // value reports the same text for either letter.
                    functionObject.SelectShoppingMill = GetFunctionParameter<double>(pair.Key, pair.Value.First());
                    pair.Value.First().CheckValidValue(ValueFunctionHelp.SHOPPING_MILL_OR_TURN_NOT_VALID);
                }
                else if (pair.Key == "F")
                {
                    functionObject.SelectShoppingTurn = GetFunctionParameter<double>(pair.Key, pair.Value.First());
                    pair.Value.First().CheckValidValue(ValueFunctionHelp.SHOPPING_MILL_OR_TURN_NOT_VALID);
                }
                else if (pair.Key == "B")
                {
                    // B and K are also converted as doubles, each with its own validity message.
                    functionObject.ExactReplaceJump = GetFunctionParameter<double>(pair.Key, pair.Value.First());
                    pair.Value.First().CheckValidValue(ValueFunctionHelp.B_AXIS_ANGLE_EXACT_REPLACE_NOT_VALID);
                }
                else if (pair.Key == "P")
                {
                    // P and J are converted with int rather than double, which matches the integer
                    // defaults of 1 applied to them below.
                    functionObject.SelectShoppingMillMinValue = GetFunctionParameter<int>(pair.Key, pair.Value.First());
                    pair.Value.First().CheckValidValue(ValueFunctionHelp.MIN_ANGLE_MILL_NOT_VALID);
                }
                else if (pair.Key == "J")
                {
                    functionObject.SelectShoppingMillMaxValue = GetFunctionParameter<int>(pair.Key, pair.Value.First());
                    pair.Value.First().CheckValidValue(ValueFunctionHelp.MAX_ANGLE_MILL_NOT_VALID);
                }
                else if (pair.Key == "K")
                {
                    functionObject.ExactReplaceJumpJK = GetFunctionParameter<double>(pair.Key, pair.Value.First());
                    pair.Value.First().CheckValidValue(ValueFunctionHelp.J_OR_K_VALUE_NOT_VALID);
                }
                else if (pair.Key == "P")
                {
                    functionObject.ExactReplaceJumpPrime = GetFunctionParameter<int>(pair.Key, pair.Value.First());
                    pair.Value.First().CheckValidValue(ValueFunctionHelp.PRIME_VALUE_NOT_VALID);
                }
                else if (pair.Key == "Q")
                {
                    // Q is read as an int as well.
                    functionObject.ExactReplaceJumpPrime2 = GetFunctionParameter<int>(pair.Key, pair.Value.First());
                    pair.Value.First().CheckValidValue(ValueFunctionHelp.PRIME2_VALUE_NOT_VALID);
                }
            }

            // Some parameters could be null yet -i.e. not assigned within ISO-, but we need to set values by de "standard" if we want objects to be "parseable"
            if (functionObject.SelectShoppingMill == null) { functionObject.SelectShoppingMill = 1.0; }
            // These fallbacks, together with the one just above, run only after the whole loop, so
            // a value read from the block is never overwritten by a default. For example, a block
            // carrying just E0 keeps SelectShoppingMill at 0, while SelectShoppingTurn,
            // ExactReplaceJump and the rest are set to 1 or 1.0.
            if (functionObject.SelectShoppingTurn == null) { functionObject.SelectShoppingTurn = 1.0; }
            if (functionObject.ExactReplaceJump == null) { functionObject.ExactReplaceJump = 1.0; }
            if (functionObject.ExactReplaceJumpJK == null) { functionObject.ExactReplaceJumpJK = 1.0; }
            if (functionObject.SelectShoppingMillMinValue == null) { functionObject.SelectShoppingMillMinValue = 1; }
            if (functionObject.SelectShoppingMillMaxValue == null) { functionObject.SelectShoppingMillMaxValue = 1; }
            if (functionObject.ExactReplaceJumpPrime == null) { functionObject.ExactReplaceJumpPrime = 1; }
            if (functionObject.ExactReplaceJumpPrime2 == null) { functionObject.ExactReplaceJumpPrime2 = 1; }
        }
        #endregion
    }
    #endregion
}
