/*
 * Copies the parsed parameters of a G961 cycle call into its function object. The single method
 * casts the incoming function, then walks the keyword-to-elements map produced by syntax analysis.
 * For each of eleven recognized keywords, it takes the first element, converts it to int or
 * double, and stores it with SetKeywordValue. It also records that element's ToInterpreted flag in
 * ExpressionIsUsed under the same keyword, so each stored value carries a flag alongside it.
 * Keywords outside the chain are ignored, and _ProgramContext is not read.
 */
using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.Cycles;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
    /// <summary>
    /// Clase base para el analizador de ISOs para Obnotec multicanal.
    /// </summary>
    public abstract partial class TMCISOLanguageBase : ISOFanucTypeC
    {
        #region Functions decoders

        /// <summary>
        /// Decodifica los valores de la función G961 PP_INCLINED_PINS_MILLING de control para
        /// guardar la función en el programa.
        /// </summary>
        /// <param name="_Function">Función G961 PP_INCLINED_PINS_MILLING</param>
        /// <param name="_SyntaxCodeElements">Elementos decodigicados de la función G961
        /// PP_INCLINED_PINS_MILLING</param>
        /// <param name="_ProgramContext">Contexto del programa desde el que se ejecuta la
        /// función</param>
        public void DecodeG961Function(IInterpretableFunction _Function,
            IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements,
            ProgramContext _ProgramContext)
        {
            // The direct cast throws InvalidCastException when _Function is any other function
            // type, so callers must route only G961 functions here. _Function_G902 is just the
            // local name for that G961 object.
            var _Function_G902 = (G961_PP_InclinedPinsMilling)_Function;

            // Order follows the dictionary's enumeration. Each key matches at most one branch, so
            // the order of entries does not change which values end up stored.
            foreach (var keyword in _SyntaxCodeElements)
            {
                // Each branch is chosen by comparing the map key with one keyword constant. An
                // absent keyword leaves its value unset on the function rather than raising an
                // error.
                if (keyword.Key.Equals(FanucKeyword.PP_CN_CYCLE_DATUM_ORIGIN_SEL))
                {
                    // _SyntaxCodeElements[keyword.Key] is the same list as keyword.Value. First()
                    // throws InvalidOperationException on an empty list, and any elements after
                    // the first are not read.
                    _Function_G902.SetKeywordValue(FanucKeyword.PP_CN_CYCLE_DATUM_ORIGIN_SEL,
                        GetFunctionParameter<int>(_SyntaxCodeElements[keyword.Key].First()));
                    // ToInterpreted is taken from the same first element, so the stored value and
                    // its flag always describe one element.
                    _Function_G902.ExpressionIsUsed.Add(FanucKeyword.PP_CN_CYCLE_DATUM_ORIGIN_SEL, _SyntaxCodeElements[keyword.Key].First().ToInterpreted);
                }
                else if (keyword.Key.Equals(FanucKeyword.PP_CN_CYCLE_X_DATUM_POS))
                {
                    // This keyword and every remaining one except PP_CN_CYCLE_POINT_NO and
                    // PP_CN_CYCLE_XY_ENDTORNI are read as double.
                    _Function_G902.SetKeywordValue(FanucKeyword.PP_CN_CYCLE_X_DATUM_POS,
                        GetFunctionParameter<double>(_SyntaxCodeElements[keyword.Key].First()));
                    _Function_G902.ExpressionIsUsed.Add(FanucKeyword.PP_CN_CYCLE_X_DATUM_POS, _SyntaxCodeElements[keyword.Key].First().ToInterpreted);
                }
                else if (keyword.Key.Equals(FanucKeyword.PP_MC_CYCLE_SAFETY_DIST))
                {
                    _Function_G902.SetKeywordValue(FanucKeyword.PP_MC_CYCLE_SAFETY_DIST,
                        GetFunctionParameter<double>(_SyntaxCodeElements[keyword.Key].First()));
                    _Function_G902.ExpressionIsUsed.Add(FanucKeyword.PP_MC_CYCLE_SAFETY_DIST, _SyntaxCodeElements[keyword.Key].First().ToInterpreted);
                }
                else if (keyword.Key.Equals(FanucKeyword.PP_CN_CYCLE_Z_SURFACE))
                {
                    _Function_G902.SetKeywordValue(FanucKeyword.PP_CN_CYCLE_Z_SURFACE,
                        GetFunctionParameter<double>(_SyntaxCodeElements[keyword.Key].First()));
                    _Function_G902.ExpressionIsUsed.Add(FanucKeyword.PP_CN_CYCLE_Z_SURFACE, _SyntaxCodeElements[keyword.Key].First().ToInterpreted);
                }
                else if (keyword.Key.Equals(FanucKeyword.PP_CN_CYCLE_POINT_NO))
                {
                    // PP_CN_CYCLE_POINT_NO is requested as int, like PP_CN_CYCLE_DATUM_ORIGIN_SEL.
                    // How a fractional source value is handled depends on
                    // GetFunctionParameter<int>.
                    _Function_G902.SetKeywordValue(FanucKeyword.PP_CN_CYCLE_POINT_NO,
                        GetFunctionParameter<int>(_SyntaxCodeElements[keyword.Key].First()));
                    _Function_G902.ExpressionIsUsed.Add(FanucKeyword.PP_CN_CYCLE_POINT_NO, _SyntaxCodeElements[keyword.Key].First().ToInterpreted);
                }
                else if (keyword.Key.Equals(FanucKeyword.PP_CN_CYCLE_CIR_DIA))
                {
                    _Function_G902.SetKeywordValue(FanucKeyword.PP_CN_CYCLE_CIR_DIA,
                        GetFunctionParameter<double>(_SyntaxCodeElements[keyword.Key].First()));
                    _Function_G902.ExpressionIsUsed.Add(FanucKeyword.PP_CN_CYCLE_CIR_DIA, _SyntaxCodeElements[keyword.Key].First().ToInterpreted);
                }
                else if (keyword.Key.Equals(FanucKeyword.PP_CN_CYCLE_Z_ABS))
                {
                    _Function_G902.SetKeywordValue(FanucKeyword.PP_CN_CYCLE_Z_ABS,
                        GetFunctionParameter<double>(_SyntaxCodeElements[keyword.Key].First()));
                    _Function_G902.ExpressionIsUsed.Add(FanucKeyword.PP_CN_CYCLE_Z_ABS, _SyntaxCodeElements[keyword.Key].First().ToInterpreted);
                }
                else if (keyword.Key.Equals(FanucKeyword.PP_CN_CYCLE_INC_ANTIHORARIAS))
                {
                    // PP_CN_CYCLE_INC_ANTIHORARIAS is read as double, so it keeps any fractional
                    // part of the source value.
                    _Function_G902.SetKeywordValue(FanucKeyword.PP_CN_CYCLE_INC_ANTIHORARIAS,
                        GetFunctionParameter<double>(_SyntaxCodeElements[keyword.Key].First()));
                    _Function_G902.ExpressionIsUsed.Add(FanucKeyword.PP_CN_CYCLE_INC_ANTIHORARIAS, _SyntaxCodeElements[keyword.Key].First().ToInterpreted);
                }
                else if (keyword.Key.Equals(FanucKeyword.PP_CN_CYCLE_POCKET_DIA))
                {
                    _Function_G902.SetKeywordValue(FanucKeyword.PP_CN_CYCLE_POCKET_DIA,
                        GetFunctionParameter<double>(_SyntaxCodeElements[keyword.Key].First()));
                    _Function_G902.ExpressionIsUsed.Add(FanucKeyword.PP_CN_CYCLE_POCKET_DIA, _SyntaxCodeElements[keyword.Key].First().ToInterpreted);
                }
                else if (keyword.Key.Equals(FanucKeyword.PP_CN_CYCLE_POCKET_DEPTH))
                {
                    _Function_G902.SetKeywordValue(FanucKeyword.PP_CN_CYCLE_POCKET_DEPTH,
                        GetFunctionParameter<double>(_SyntaxCodeElements[keyword.Key].First()));
                    _Function_G902.ExpressionIsUsed.Add(FanucKeyword.PP_CN_CYCLE_POCKET_DEPTH, _SyntaxCodeElements[keyword.Key].First().ToInterpreted);
                }
                else if(keyword.Key.Equals(FanucKeyword.PP_CN_CYCLE_XY_ENDTORNI))
                {
                    // PP_CN_CYCLE_XY_ENDTORNI is the third and last keyword read as int. Adding
                    // another keyword needs a new branch here with the matching type argument.
                    _Function_G902.SetKeywordValue(FanucKeyword.PP_CN_CYCLE_XY_ENDTORNI,
                        GetFunctionParameter<int>(_SyntaxCodeElements[keyword.Key].First()));
                    // After this branch, any unmatched key falls through the empty tail of the
                    // loop without effect.
                    _Function_G902.ExpressionIsUsed.Add(FanucKeyword.PP_CN_CYCLE_XY_ENDTORNI, _SyntaxCodeElements[keyword.Key].First().ToInterpreted);
                }
                
            }
        }

        #endregion
    }
}
