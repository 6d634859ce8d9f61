using System;
using System.Collections.Generic;

using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.Mode;
using Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Linear;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Exceptions;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
    public abstract partial class ISOLanguageBase : ILanguage
    {
        /// <summary>
        /// Decodei the chamber value.
        /// CHF : Is Chamfer radius.
        /// CHR : Is Chamfer.
        /// </summary>
        /// <param name="_Function">The _ function.</param>
        /// <param name="_SyntaxCodeElement">The _ syntax code element.</param>
        public void DecodeChamferValue(NormalLinearMove _Function
            , KeyValuePair<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElement)
        {
            // Chamfer radius
            if (_SyntaxCodeElement.Key.Equals("CHF")
                || _SyntaxCodeElement.Key.Equals("CHR"))
            {
                // CHF and CHR share this branch, so both words set ChamferRadius; only the first
                // occurrence of the word in the block is read.
                _Function.ChamferRadius = GetFunctionParameter<double>(_SyntaxCodeElement.Key
                    , _SyntaxCodeElement.Value.First().Value);
                // Marking the element decoded keeps it from being picked up again later in the
                // block.
                _SyntaxCodeElement.Value.First().IsDecoded = true;
            }
            else if (_SyntaxCodeElement.Key.Equals("CHFFACT")
                || _SyntaxCodeElement.Key.Equals("CHRFACT"))
            {
                // The factor words CHFFACT and CHRFACT are matched exactly, so they never fall
                // into the CHF/CHR branch above.
                _Function.ChamferFactor = GetFunctionParameter<double>(_SyntaxCodeElement.Key
                    , _SyntaxCodeElement.Value.First().Value);
                _SyntaxCodeElement.Value.First().IsDecoded = true;
            }
            else if (_SyntaxCodeElement.Key == "C")
            {
                _Function.Chamfer = GetFunctionParameter<double>(_SyntaxCodeElement.Key
                    , _SyntaxCodeElement.Value.First().Value);
                _SyntaxCodeElement.Value.First().IsDecoded = true;
            }

            // This runs for every word passed in, not only C, so Chamfer is filled from the "C"
            // default whenever no C word has set it yet.
            if (!DefaultValues.IsSet(_Function.Chamfer))
            {
                _Function.Chamfer = DefaultValues.GetDefault("C");
            }
        }

        /// <summary>
        /// Decodei the linear move function.
        /// </summary>
        /// <param name="_Function">The _ function.</param>
        /// <param name="_SyntaxCodeElement">The _ syntax code element.</param>
        /// <param name="_ProgramContext">The _ program context.</param>
        public void DecodeLinearMoveFunction(LinearMoveFunction _Function
            , KeyValuePair<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElement
            , ProgramContext _ProgramContext)
        {
            // The parameter step runs first so that Feed is settled before the chamfer is decoded.
            DecodeLinearMoveFunctionParameter(_Function, _SyntaxCodeElement, _ProgramContext);

            DecodeLinearMoveFunctionChamfer(_Function, _SyntaxCodeElement);
        }

        /// <summary>
        /// Decodei the linear move function parameter.
        /// </summary>
        /// <param name="_Function">The _ function.</param>
        /// <param name="_SyntaxCodeElement">The _ syntax code element.</param>
        public void DecodeLinearMoveFunctionParameter(LinearMoveFunction _Function
            , KeyValuePair<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElement)
        {
            // Feed
            if (_SyntaxCodeElement.Key.Equals("F")
                || _SyntaxCodeElement.Key.Equals("E"))
            {
                _Function.Feed = GetFunctionParameter<double>(_SyntaxCodeElement.Key
                    , _SyntaxCodeElement.Value.First().Value);
                _SyntaxCodeElement.Value.First().IsDecoded = true;
            }

            // Like the chamfer default, this applies after any word, so a block without F or E
            // still ends with the "F" default feed.
            if (!DefaultValues.IsSet(_Function.Feed))
            {
                _Function.Feed = DefaultValues.GetDefault("F");
            }
        }

        /// <summary>
        /// Checks that the function contains the command; otherwise records a syntax error.
        /// </summary>
        /// <param name="_Command">The _ command.</param>
        private void ValidateArcParameters(IInterpretableFunction _Command)
        {
            // The block starts out invalid and only becomes valid when a matching N word is found.
            var isInvalid = true;
            foreach (CodeElement arg in _Command.CodeLine.CodeElements)
            {
                // Only words with address N are checked; every other address is skipped.
                if (arg.Address.ToString() != "N")
                {
                    continue;
                }

                List<string> codes = new List<string>();
                codes.Add("CODE1");
                codes.Add("CODE2");
                codes.Add("CODE3");
                codes.Add("CODE4");
                codes.Add("CODE5");
                codes.Add("CODE6");
                codes.Add("CODE7");
                codes.Add("CODE8");

                // The comparison is on the exact text of the value, so any value outside this list
                // leaves the block invalid.
                if (codes.Contains(arg.Value.ToString()))
                {
                    isInvalid = false;
                    // One match is enough, so the rest of the words are not checked.
                    break;
                }
            }

            // The function does not contain the command
            if (!isInvalid)
            {
                return;
            }

            // The error is collected instead of thrown, so decoding goes on and every failing
            // block is reported.
            SyntaxException functionError = new SyntaxException("The function does not contain the command", null);
            functionError.CodeLine = _Command.CodeLine;
            SyntaxErrors.Add(functionError);
        }

        /// <summary>
        /// Decodes the G17 function.
        /// </summary>
        /// <param name="_Function">The _ function.</param>
        /// <param name="_SyntaxCodeElements">The _ syntax code elements.</param>
        /// <param name="_ProgramContext">The _ program context.</param>
        public void DecodeG17Function(IInterpretableFunction _Function
            , IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements
            , ProgramContext _ProgramContext)
        {
            // The cast throws if the caller passes a function that is not SetXYPlaneFunction.
            SetXYPlaneFunction sXY = (SetXYPlaneFunction)_Function;

            // G070 is accepted here in the same way as G17.
            if (_SyntaxCodeElements.ContainsKey("G17")
                || _SyntaxCodeElements.ContainsKey("G070"))
            {
                // Validation runs before the plane flags are set, and a failure only records an
                // error; the flags below are still changed.
                ValidateArcParameters(sXY);

                if (_SyntaxCodeElements.ContainsKey("G17"))
                {
                    sXY.G18 = false;
                }

                // G18 in the same block clears G19, even though the block also holds G17 or G070.
                if (_SyntaxCodeElements.ContainsKey("G18"))
                {
                    sXY.G19 = false;
                }

                // When only G070 is present, G18 is cleared in the same way as for G17.
                if (!_SyntaxCodeElements.ContainsKey("G17")
                    && !_SyntaxCodeElements.ContainsKey("G18"))
                {
                    sXY.G18 = false;
                }
            }
        }

        /// <summary>
        /// Decodes the G18 function.
        /// </summary>
        /// <param name="_Function">The _ function.</param>
        /// <param name="_SyntaxCodeElements">The _ syntax code elements.</param>
        /// <param name="_ProgramContext">The _ program context.</param>
        public void DecodeG18Function(IInterpretableFunction _Function
            , IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements
            , ProgramContext _ProgramContext)
        {
            SetZXPlaneFunction sZX = (SetZXPlaneFunction)_Function;

            // This method acts only when the block holds G18; without it the function is left
            // as it was.
            if (_SyntaxCodeElements.ContainsKey("G18"))
            {
                ValidateArcParameters(sZX);

                sZX.G18 = true;
            }
        }

        /// <summary>
        /// Decodes the G19 function.
        /// </summary>
        /// <param name="_Function">The _ function.</param>
        /// <param name="_SyntaxCodeElements">The _ syntax code elements.</param>
        /// <param name="_ProgramContext">The _ program context.</param>
        public void DecodeG19Function(IInterpretableFunction _Function
            , IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements
            , ProgramContext _ProgramContext)
        {
            SetYZPlaneFunction sYZ = (SetYZPlaneFunction)_Function;

            // The trigger is the G19 word, so a block without it leaves G19 as it was.
            if (_SyntaxCodeElements.ContainsKey("G19"))
            {
                ValidateArcParameters(sYZ);

                sYZ.G19 = true;
            }
        }
    }
}
