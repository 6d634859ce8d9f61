/*
 * Copies the recognised numbered parameters of a parsed G969 call onto its eccentric-turning
 * function object. Each listed key is read as a double through GetFunctionParameter, which
 * receives the parsed elements and the text of the first element. That first element's
 * IsWordValueExpression flag is passed along with the value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.Cycles;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
    public partial class PtoLanguageBase : ISOLanguageBase
    {
        /// <summary>
        /// Expects functionParameters keyed by the parameter number as text, with each key mapping
        /// to the syntax elements parsed for that parameter.
        /// </summary>
        private void ApplyEccentricalTurning(IInterpretableFunction function, 
            IDictionary<string, List<SyntaxAnalyserCodeElement>> functionParameters, 
            ProgramContext programContext)
        {
            // If function is not a G969_EccentricalTurning, this is null. The ?. calls below then
            // skip both SetParameter and the evaluation of its arguments, so nothing is set and
            // First() is never called.
            G969_EccentricalTurning eccentricalTurning = function as G969_EccentricalTurning;
            // Parameters are written in dictionary enumeration order. Since dictionary keys are
            // unique, each parameter is set at most once per call.
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> keyValuePair in functionParameters)
            {
                // Key matching uses string.Equals, which is ordinal and case-sensitive, so "0004"
                // matches but " 0004" does not.
                if (keyValuePair.Key.Equals("0004"))
                {
                    // First() throws InvalidOperationException when a recognised key maps to an
                    // empty list and the cast succeeded.
                    eccentricalTurning?.SetParameter("0004", GetFunctionParameter<double>(keyValuePair.Value, keyValuePair.Value.First().ToString()), keyValuePair.Value.First().IsWordValueExpression);
                }
                else if (keyValuePair.Key.Equals("0032"))
                {
                    eccentricalTurning?.SetParameter("0032", GetFunctionParameter<double>(keyValuePair.Value, keyValuePair.Value.First().ToString()), keyValuePair.Value.First().IsWordValueExpression);
                }
                else if (keyValuePair.Key.Equals("0034"))
                {
                    eccentricalTurning?.SetParameter("0034", GetFunctionParameter<double>(keyValuePair.Value, keyValuePair.Value.First().ToString()), keyValuePair.Value.First().IsWordValueExpression);
                }
                else if (keyValuePair.Key.Equals("0035"))
                {
                    eccentricalTurning?.SetParameter("0035", GetFunctionParameter<double>(keyValuePair.Value, keyValuePair.Value.First().ToString()), keyValuePair.Value.First().IsWordValueExpression);
                }
                else if (keyValuePair.Key.Equals("0036"))
                {
                    eccentricalTurning?.SetParameter("0036", GetFunctionParameter<double>(keyValuePair.Value, keyValuePair.Value.First().ToString()), keyValuePair.Value.First().IsWordValueExpression);
                }
                else if (keyValuePair.Key.Equals("0037"))
                {
                    eccentricalTurning?.SetParameter("0037", GetFunctionParameter<double>(keyValuePair.Value, keyValuePair.Value.First().ToString()), keyValuePair.Value.First().IsWordValueExpression);
                }
                else if (keyValuePair.Key.Equals("0038"))
                {
                    eccentricalTurning?.SetParameter("0038", GetFunctionParameter<double>(keyValuePair.Value, keyValuePair.Value.First().ToString()), keyValuePair.Value.First().IsWordValueExpression);
                }
                else if (keyValuePair.Key.Equals("0039"))
                {
                    eccentricalTurning?.SetParameter("0039", GetFunctionParameter<double>(keyValuePair.Value, keyValuePair.Value.First().ToString()), keyValuePair.Value.First().IsWordValueExpression);
                }
                else if (keyValuePair.Key.Equals("2879"))
                {
                    eccentricalTurning?.SetParameter("2879", GetFunctionParameter<double>(keyValuePair.Value, keyValuePair.Value.First().ToString()), keyValuePair.Value.First().IsWordValueExpression);
                }
                else if (keyValuePair.Key.Equals("3165"))
                {
                    // Keys other than the ten listed fall through every branch and are ignored
                    // without error.
                    eccentricalTurning?.SetParameter("3165", GetFunctionParameter<double>(keyValuePair.Value, keyValuePair.Value.First().ToString()), keyValuePair.Value.First().IsWordValueExpression);
                }
            }
        }
    }
}
