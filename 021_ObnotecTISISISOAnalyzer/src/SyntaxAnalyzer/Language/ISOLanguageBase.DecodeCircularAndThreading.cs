/*
 * Decodes parsed syntax elements into parameters on circular moves, threading linear moves and
 * threading cycle moves. Each method takes a parameter key paired with its list of code elements
 * and compares the key with known parameter names. On a match, it converts the first element's
 * numeric value with GetFunctionParameter<double>, stores the result on the move, and flags that
 * element as ParameterAlreadyInstanciated to mark it consumed. When no element supplied a value
 * for ltf (threading moves) or xc (threading cycles), the dictionary default is written instead.
 * DecodeThreadingCycleFunction walks a whole element dictionary, running DecodeCommon on each pair
 * before its own xc check.
 */
#region Using directives

using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Circular;
using Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Linear;
using Obnotec.TISIS.ISOAnalyzer.Functions.Moves.ThreadingCycle;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Exceptions;

#endregion

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
	/// <summary>
	/// Base component for all ISO languages. Implements the ILanguage interface. (DecodeThreadingCycleFunction, etc)
	/// </summary>
	public abstract partial class ISOLanguageBase : ILanguage
	{
		/// <summary>
		/// Decode circular parameters (cycle options, penetration allowance, retraction and etc.)
		/// </summary>
		/// <param name="_CircularMoveFunction">Circular function to be decoded</param>
        /// <param name="_SyntaxCodeElement">Syntax codes collection with parameters and values</param>		
        public void DecodeCircularParameters(IInterpretableFunction _CircularMoveFunction, KeyValuePair<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElement)
        {
            // The cast throws InvalidCastException when the function is not a
            // CircularMoveFunction, so callers must pass only circular moves.
            CircularMoveFunction lCurrentCircularFunction = (CircularMoveFunction)_CircularMoveFunction;

            // The four checks are independent and compare against literal keys; a key matching
            // none of them leaves the function untouched. Only the first element of the list is
            // read, and First() throws on an empty list.
            if (_SyntaxCodeElement.GetParameter() == "Ctcd")
            {
                lCurrentCircularFunction.ClearanceClearance = GetFunctionParameter<double>(_SyntaxCodeElement.GetParameter(), _SyntaxCodeElement.Value.First().GetNumericValue());
                // Flagging the first element marks it as consumed; any further elements for the
                // same key are neither read nor flagged here.
                _SyntaxCodeElement.Value.First().ParameterAlreadyInstanciated = true;
            }

            if (_SyntaxCodeElement.GetParameter() == "Roff")
            {
                lCurrentCircularFunction.RetractionOffset = GetFunctionParameter<double>(_SyntaxCodeElement.GetParameter(), _SyntaxCodeElement.Value.First().GetNumericValue());
                _SyntaxCodeElement.Value.First().ParameterAlreadyInstanciated = true;
            }

            if (_SyntaxCodeElement.GetParameter() == "Plal")
            {
                lCurrentCircularFunction.PenetrationAllowance = GetFunctionParameter<double>(_SyntaxCodeElement.GetParameter(), _SyntaxCodeElement.Value.First().GetNumericValue());
                _SyntaxCodeElement.Value.First().ParameterAlreadyInstanciated = true;
            }

            if (_SyntaxCodeElement.GetParameter() == "Cyco")
            {
                // The cycle option is decoded and stored as a double like the other circular
                // parameters.
                lCurrentCircularFunction.ThreadingCycleOption = GetFunctionParameter<double>(_SyntaxCodeElement.GetParameter(), _SyntaxCodeElement.Value.First().GetNumericValue());
                _SyntaxCodeElement.Value.First().ParameterAlreadyInstanciated = true;
            }
        }

        /// <summary>
        /// Decode threading specific move (lth, thd, tha, rle)
        /// </summary>
        /// <param name="_MoveFunction">Threading linear move function</param>
        /// <param name="_SyntaxCodeElement">Syntax codes collection with parameters and values</param>
        public void DecodeThreadingMoveValue(ThreadingLinearMove _MoveFunction, KeyValuePair<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElement)
        {
            if (_SyntaxCodeElement.GetParameter() == DictionaryInstance.ltw_ParameterDefinition.Parameter)
            {
                if (_SyntaxCodeElement.GetParameter() == DictionaryInstance.ltw_ParameterDefinition.Parameter)
                {
                    // Only the first ltw element is accepted. Each further element is reported as
                    // a SyntaxDecompositionException carrying its numeric value and added to the
                    // execution context, and decoding carries on. For example, three ltw elements
                    // produce two exceptions.
                    if (_SyntaxCodeElement.Value.Count > 1)
                    {
						foreach(SyntaxAnalyserCodeElement lSyntaxAnalyserCodeElement in _SyntaxCodeElement.Value.Skip(1))
						{
							SyntaxException lTypedException = new SyntaxDecompositionException(DictionaryInstance.ltw_ParameterDefinition.GetMessage(ParameterDefinitionAttribute.ParameterMessageOptions.DecodeInvalidToolPathThreadingOption), null);
							lTypedException.SetErrorInformationItem(lSyntaxAnalyserCodeElement.GetNumericValue());
							ExecationContext.AddException(lTypedException);
						}
					}
                }
            }

            // These nine threading parameters are handled alike: the value is stored under the key
            // it arrived with, so the move's parameter table is keyed by the dictionary parameter
            // names.
            if(_SyntaxCodeElement.GetParameter() == DictionaryInstance.lts_ParameterDefinition.Parameter ||
				_SyntaxCodeElement.GetParameter() == DictionaryInstance.ltt_ParameterDefinition.Parameter ||
				_SyntaxCodeElement.GetParameter() == DictionaryInstance.lte_ParameterDefinition.Parameter ||
				_SyntaxCodeElement.GetParameter() == DictionaryInstance.lti_ParameterDefinition.Parameter ||
				_SyntaxCodeElement.GetParameter() == DictionaryInstance.ltv_ParameterDefinition.Parameter ||
				_SyntaxCodeElement.GetParameter() == DictionaryInstance.lth_ParameterDefinition.Parameter ||
				_SyntaxCodeElement.GetParameter() == DictionaryInstance.thd_ParameterDefinition.Parameter ||
				_SyntaxCodeElement.GetParameter() == DictionaryInstance.rle_ParameterDefinition.Parameter ||
				_SyntaxCodeElement.GetParameter() == DictionaryInstance.tha_ParameterDefinition.Parameter)
            {
                _MoveFunction.SetFunctionParameter(_SyntaxCodeElement.GetParameter(), GetFunctionParameter<double>(_SyntaxCodeElement.GetParameter(), _SyntaxCodeElement.Value.First().GetNumericValue()));
                _SyntaxCodeElement.Value.First().ParameterAlreadyInstanciated = true;
            }

            // ltf is stored the same way as the group above, but it is checked on its own because
            // its default is applied just below.
            if (_SyntaxCodeElement.GetParameter() == DictionaryInstance.ltf_ParameterDefinition.Parameter)
            {
                _MoveFunction.SetFunctionParameter(_SyntaxCodeElement.GetParameter(), GetFunctionParameter<double>(_SyntaxCodeElement.GetParameter(), _SyntaxCodeElement.Value.First().GetNumericValue()));
                _SyntaxCodeElement.Value.First().ParameterAlreadyInstanciated = true;
            }

            // This check runs on every call, whatever key the pair carries. A move that received
            // no ltf element by the time of a call therefore gets the dictionary default from that
            // call.
            if (!_MoveFunction.IsValueDefined(DictionaryInstance.ltf_ParameterDefinition.Parameter))
            {
				_MoveFunction.SetFunctionParameter(DictionaryInstance.ltf_ParameterDefinition.Parameter, DictionaryInstance.ltf_ParameterDefinition.DefaultValue);
            }
        }

        /// <summary>
        /// Decode threading cycle move and the common parameters.
        /// </summary>
        /// <param name="_Function">ThreadingCycleFunction</param>
        /// <param name="_SyntaxCodeElements">Syntax Code Elements collection</param>
        /// <param name="_ProgramContext">Program context, used for interpolation</param>
        public void DecodeThreadingCycleFunction(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            // The cast throws InvalidCastException for any function that is not a
            // ThreadingCycleMove.
            ThreadingCycleMove lThreading = (ThreadingCycleMove)_Function;

            foreach (var lCurrentPair in _SyntaxCodeElements)
            {
                // DecodeCommon runs on every pair before the cycle-specific check, so shared
                // parameters are decoded for this move as well.
                DecodeCommon(lThreading, lCurrentPair, _ProgramContext);

                if (lCurrentPair.GetParameter() == DictionaryInstance.xc_ParameterDefinition.Parameter)
                {
                    // As elsewhere, only the first xc element is converted and flagged.
                    lThreading.SetFunctionParameter(lCurrentPair.GetParameter(), GetFunctionParameter<double>(lCurrentPair.GetParameter(), lCurrentPair.Value.First().GetNumericValue()));
                    lCurrentPair.Value.First().ParameterAlreadyInstanciated = true;
                }
            }

            // The default is applied once, after all pairs are processed. With an empty
            // dictionary, the loop does nothing and xc ends up holding only its default value.
            if (!lThreading.IsValueDefined(DictionaryInstance.xc_ParameterDefinition.Parameter))
            {
                lThreading.SetFunctionParameter(DictionaryInstance.xc_ParameterDefinition.Parameter, DictionaryInstance.xc_ParameterDefinition.DefaultValue);
            }
        }
    }
}
