/*
 * Decodes the code elements collected for a constant-surface-speed function into a
 * ConstantSurfaceSpeedFunctionON object. For its ConstantSurfaceSpeedFunctionONAsia subtype, it
 * also decodes an index holding cut type. Each dictionary entry is classified by the syntax code
 * of its first element. A G97 entry supplies the activation value, a G96 entry supplies the spiral
 * direction and the maximum spindle speed, and an N97 entry supplies the Asia-only index value.
 * Elements whose value is taken are switched to Even parity. After the loop, any of these values
 * still undefined is filled from ProgramContextDefaultParameters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.Mode;
using Obnotec.TISIS.ISOAnalyzer.Functions.Macros;
using Obnotec.TISIS.Interpolator;
using ExpressionInterpreter;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
    /// <summary>
    /// Clase con las funciones mas comunes de los lenguajes de control numérico.
    /// </summary>
    public abstract partial class ISOLanguageBase : ILanguage
    {
        /// <summary>
        /// Los parámetros de la función pueden venir combinados de forma mumérica e indicar que dirección de la espiral se está especificando y su número a la vez:
        /// 200 => Espiral G96 de dirección OFF (en CAB) ó de dirección CW (en ZNC) con velocidad 200.
        /// </summary>
        /// <param name="_Function"></param>
        /// <param name="_SyntaxCodeElements"></param>
        public void DecodeConstantSurfaceSpeedFunctionON(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, Obnotec.TISIS.ISOAnalyzer.Data.ProgramContext _ProgramContext)
        {
            // This is a direct cast, so a function that is not a ConstantSurfaceSpeedFunctionON or
            // a subtype throws InvalidCastException here instead of being skipped.
            ConstantSurfaceSpeedFunctionON function = (ConstantSurfaceSpeedFunctionON)_Function;
            // Entries are visited in the dictionary's enumeration order. When several G96 or N97
            // entries appear, each later match overwrites the direction, maximum speed or index
            // set by an earlier one.
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> currentKey in _SyntaxCodeElements)
            {
                // Only the first element decides what kind of entry this is, and an empty list
                // throws ArgumentOutOfRangeException here.
                SyntaxAnalyserCodeElement syntaxElement = currentKey.Value[0];
                if (syntaxElement.SyntaxCode == FunctionCode.G97)
                {
                    // The G97 value is read as a double from the first element's VALUE_KEY
                    // parameter. The as-cast hands GetFunctionParameter a null when that parameter
                    // is not an AnalyzedExpresion.
                    function.Activate(GetFunctionParameter<double>(currentKey.Key, currentKey.Value.First().DefinitionParameter[FunctionDefinitionParameter.VALUE_KEY] as AnalyzedExpresion));
                    // Even parity marks the element as taken, and the G96 branch below only
                    // considers elements that are still Odd.
                    currentKey.Value.First().ValueFunctionOptionParity = FunctionParity.Even;
                }
                if (syntaxElement.SyntaxCode == FunctionCode.G96)
                {
                    // Only elements still at Odd parity are candidates. The Where sequence is
                    // lazy, so it is filtered element by element while the loop below runs.
                    IEnumerable<SyntaxAnalyserCodeElement> analyserCodeElements = currentKey.Value.Where(e => e.ValueFunctionOptionParity == FunctionParity.Odd);
                    foreach (SyntaxAnalyserCodeElement itemValueToAnalize in analyserCodeElements)
                    {
                        // The raw text of the code value is compared as a literal string, so "03",
                        // "03." and "3" are three different inputs, and "3" matches no case. A
                        // null value is skipped without touching the function.
                        String value = itemValueToAnalize.CodeValue.Value.Value;
                        if (value == null)
                            continue;
                        // Each accepted spelling maps to one direction. "03", "A03", "03." and
                        // "30" give CW. "04", "A04", "04." and "40" give CCW. "05" and "5.0" give
                        // CWSR. "06" and "6.0" give CCWSR. Every case also reads
                        // SpindleSpeedMaximum as an int from the same element's VALUE_KEY
                        // parameter, logs the activation and marks the element Even.
                        switch (value)
                        {
                            case "03":
                                Obnotec.TISIS.ISOAnalyzer.Log.Log.Add(LogTag.SyntaxInterpreter, "Se activa G96 CW");
                                function.DirectionOfSpiral = EnumCircularDirectionG96.CW;
                                function.SpindleSpeedMaximum = GetFunctionParameter<int>(currentKey.Key, itemValueToAnalize.DefinitionParameter[FunctionDefinitionParameter.VALUE_KEY] as AnalyzedExpresion);
                                itemValueToAnalize.ValueFunctionOptionParity = FunctionParity.Even;
                                break;
                            case "04":
                                Obnotec.TISIS.ISOAnalyzer.Log.Log.Add(LogTag.SyntaxInterpreter, "Se activa G96 CCW");
                                function.DirectionOfSpiral = EnumCircularDirectionG96.CCW;
                                function.SpindleSpeedMaximum = GetFunctionParameter<int>(currentKey.Key, itemValueToAnalize.DefinitionParameter[FunctionDefinitionParameter.VALUE_KEY] as AnalyzedExpresion);
                                itemValueToAnalize.ValueFunctionOptionParity = FunctionParity.Even;
                                break;
                            case "05":
                                Obnotec.TISIS.ISOAnalyzer.Log.Log.Add(LogTag.SyntaxInterpreter, "Se activa G96 CWSR");
                                function.DirectionOfSpiral = EnumCircularDirectionG96.CWSR;
                                function.SpindleSpeedMaximum = GetFunctionParameter<int>(currentKey.Key, itemValueToAnalize.DefinitionParameter[FunctionDefinitionParameter.VALUE_KEY] as AnalyzedExpresion);
                                itemValueToAnalize.ValueFunctionOptionParity = FunctionParity.Even;
                                break;
                            case "06":
                                Obnotec.TISIS.ISOAnalyzer.Log.Log.Add(LogTag.SyntaxInterpreter, "Se activa G96 CCWSR");
                                function.DirectionOfSpiral = EnumCircularDirectionG96.CCWSR;
                                function.SpindleSpeedMaximum = GetFunctionParameter<int>(currentKey.Key, itemValueToAnalize.DefinitionParameter[FunctionDefinitionParameter.VALUE_KEY] as AnalyzedExpresion);
                                itemValueToAnalize.ValueFunctionOptionParity = FunctionParity.Even;
                                break;
                            case "A03":
                                Obnotec.TISIS.ISOAnalyzer.Log.Log.Add(LogTag.SyntaxInterpreter, "Se activa G96 CW");
                                function.DirectionOfSpiral = EnumCircularDirectionG96.CW;
                                function.SpindleSpeedMaximum = GetFunctionParameter<int>(currentKey.Key, itemValueToAnalize.DefinitionParameter[FunctionDefinitionParameter.VALUE_KEY] as AnalyzedExpresion);
                                itemValueToAnalize.ValueFunctionOptionParity = FunctionParity.Even;
                                break;
                            case "A04":
                                Obnotec.TISIS.ISOAnalyzer.Log.Log.Add(LogTag.SyntaxInterpreter, "Se activa G96 CCW");
                                function.DirectionOfSpiral = EnumCircularDirectionG96.CCW;
                                function.SpindleSpeedMaximum = GetFunctionParameter<int>(currentKey.Key, itemValueToAnalize.DefinitionParameter[FunctionDefinitionParameter.VALUE_KEY] as AnalyzedExpresion);
                                itemValueToAnalize.ValueFunctionOptionParity = FunctionParity.Even;
                                break;
                            case "03.":
                                Obnotec.TISIS.ISOAnalyzer.Log.Log.Add(LogTag.SyntaxInterpreter, "Se activa G96 CW");
                                function.DirectionOfSpiral = EnumCircularDirectionG96.CW;
                                function.SpindleSpeedMaximum = GetFunctionParameter<int>(currentKey.Key, itemValueToAnalize.DefinitionParameter[FunctionDefinitionParameter.VALUE_KEY] as AnalyzedExpresion);
                                itemValueToAnalize.ValueFunctionOptionParity = FunctionParity.Even;
                                break;
                            case "04.":
                                Obnotec.TISIS.ISOAnalyzer.Log.Log.Add(LogTag.SyntaxInterpreter, "Se activa G96 CCW");
                                function.DirectionOfSpiral = EnumCircularDirectionG96.CCW;
                                function.SpindleSpeedMaximum = GetFunctionParameter<int>(currentKey.Key, itemValueToAnalize.DefinitionParameter[FunctionDefinitionParameter.VALUE_KEY] as AnalyzedExpresion);
                                itemValueToAnalize.ValueFunctionOptionParity = FunctionParity.Even;
                                break;
                            case "5.0":
                                Obnotec.TISIS.ISOAnalyzer.Log.Log.Add(LogTag.SyntaxInterpreter, "Se activa G96 CWSR");
                                function.DirectionOfSpiral = EnumCircularDirectionG96.CWSR;
                                function.SpindleSpeedMaximum = GetFunctionParameter<int>(currentKey.Key, itemValueToAnalize.DefinitionParameter[FunctionDefinitionParameter.VALUE_KEY] as AnalyzedExpresion);
                                itemValueToAnalize.ValueFunctionOptionParity = FunctionParity.Even;
                                break;
                            case "6.0":
                                Obnotec.TISIS.ISOAnalyzer.Log.Log.Add(LogTag.SyntaxInterpreter, "Se activa G96 CCWSR");
                                function.DirectionOfSpiral = EnumCircularDirectionG96.CCWSR;
                                function.SpindleSpeedMaximum = GetFunctionParameter<int>(currentKey.Key, itemValueToAnalize.DefinitionParameter[FunctionDefinitionParameter.VALUE_KEY] as AnalyzedExpresion);
                                itemValueToAnalize.ValueFunctionOptionParity = FunctionParity.Even;
                                break;
                            case "30":
                                Obnotec.TISIS.ISOAnalyzer.Log.Log.Add(LogTag.SyntaxInterpreter, "Se activa G96 CW");
                                function.DirectionOfSpiral = EnumCircularDirectionG96.CW;
                                function.SpindleSpeedMaximum = GetFunctionParameter<int>(currentKey.Key, itemValueToAnalize.DefinitionParameter[FunctionDefinitionParameter.VALUE_KEY] as AnalyzedExpresion);
                                itemValueToAnalize.ValueFunctionOptionParity = FunctionParity.Even;
                                break;
                            case "40":
                                Obnotec.TISIS.ISOAnalyzer.Log.Log.Add(LogTag.SyntaxInterpreter, "Se activa G96 CCW");
                                function.DirectionOfSpiral = EnumCircularDirectionG96.CCW;
                                function.SpindleSpeedMaximum = GetFunctionParameter<int>(currentKey.Key, itemValueToAnalize.DefinitionParameter[FunctionDefinitionParameter.VALUE_KEY] as AnalyzedExpresion);
                                itemValueToAnalize.ValueFunctionOptionParity = FunctionParity.Even;
                                break;
                            // Unrecognised text leaves the element Odd and the function unchanged,
                            // so the loop moves on to the next candidate.
                            default:
                                break;
                        }
                        // The loop stops at the first element that matched. With candidates "7",
                        // "04" and "05" in that order, "7" falls through, "04" sets CCW, and "05"
                        // is never examined or marked.
                        if (itemValueToAnalize.ValueFunctionOptionParity == FunctionParity.Even)
                            break;
                    }

                }
                // N97 is only decoded for the Asia subtype. For a plain
                // ConstantSurfaceSpeedFunctionON, an N97 entry is left untouched and keeps its
                // parity.
                if (syntaxElement.SyntaxCode == FunctionCode.N97 && function is ConstantSurfaceSpeedFunctionONAsia)
                {
                    (function as ConstantSurfaceSpeedFunctionONAsia).IndexHoldingCutType = GetFunctionParameter<int>(currentKey.Key, currentKey.Value.First().DefinitionParameter[FunctionDefinitionParameter.VALUE_KEY] as AnalyzedExpresion);
                    // Like G97, only the first element of the entry is read and marked Even; any
                    // further elements in that list keep their parity.
                    currentKey.Value.First().ValueFunctionOptionParity = FunctionParity.Even;
                }
            }

            //1. Valores por defecto para valores no disponibles
            if (!_Function.IsValueDefined(function.InputValue))
            {
                // No G97 entry was decoded, or the decoded value left InputValue undefined, so the
                // function is activated with the default surface speed converted to double.
                function.Activate(Convert.ToDouble(ProgramContextDefaultParameters.DefaultSpeedSurf));
            }

            // SpindleSpeedMaximum stays undefined when no G96 element matched one of the accepted
            // spellings, or when the matched element's parameter produced no defined value.
            if (!_Function.IsValueDefined(function.SpindleSpeedMaximum))
            {
                // The default maximum rotating speed is converted to int before it is stored,
                // matching the int read in the G96 cases.
                function.SpindleSpeedMaximum = Convert.ToInt32(ProgramContextDefaultParameters.DefaultMaximumRotatingSpeed);
            }
            // The Asia index value gets its own default. It is checked after the loop so that a
            // program with no N97 entry still ends with an index value.
            if (function is ConstantSurfaceSpeedFunctionONAsia)
            {
                // The cast cannot fail here because the is-test above already guaranteed the
                // subtype.
                ConstantSurfaceSpeedFunctionONAsia function1 = function as ConstantSurfaceSpeedFunctionONAsia;
                if (!_Function.IsValueDefined(function1.IndexHoldingCutType))
                {
                    // As with the other defaults, the value only replaces an undefined field, so
                    // an index decoded from an N97 entry is kept.
                    function1.IndexHoldingCutType = Convert.ToInt32(ProgramContextDefaultParameters.DefaultIndexHoldingCut);
                }
            }
        }
    }
}
