/*
 * Fills a G987 function object from the parsed syntax elements of its NC block. The method casts
 * the incoming function to its G987 type, which throws InvalidCastException for any other type. It
 * then walks the dictionary of parameter names to element lists. For each of six recognized names,
 * it reads a Double from the first element into the matching property and sets that element's
 * label color. Unrecognized names are skipped, and the program context argument is not read.
 */
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Cycles;
using System;
using System.Collections.Generic;
using System.Linq;


using System.Windows.Media.Media3D;
using System.Xml.Linq;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
    /// <summary>
    /// Clase base de los lenguajes soportados por TISIS Mecánizado
    /// </summary>
    public abstract partial class TMCISOLanguageBase : ISOFanucTypeC
    {

        #region Métodos Sobrecargados

        /// <summary>
        /// Funcción que interpreta la función G987 (Toque) y recoge las estructuras correespondientes a los parámetros planificados.
        /// </summary>
        /// <param name="_Function">Función</param>
        /// <param name="_SyntaxCodeElements">Elementos sintácticos</param>
        /// <param name="_ProgramContext">Contexto del programa NC</param>
        public void DecodeG987Function(IInterpretableFunction _Function,
                                      IDictionary<String,
                                      List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements,
                                      Obnotec.TISIS.ISOAnalyzer.Data.ProgramContext _ProgramContext)
        {
            // Obtenemos la función
            G987_PP_TorqueControlMachining tmcFunction = (G987_PP_TorqueControlMachining)_Function;  

            // Each recognized key sets its own property. A name present under two casings, such as
            // "X" and "x", matches twice, and the later visit overwrites the earlier value.
            foreach (var syntaxElement in _SyntaxCodeElements)
            {
                // Upper-casing the key makes the match case-insensitive, so "an" and "An" also
                // land in this branch.
                if (syntaxElement.Key.ToUpper().Equals("AN"))
                {
                    // Only the first element of the list is read, and further elements under the
                    // same name are ignored. First throws InvalidOperationException when the list
                    // is empty.
                    tmcFunction.AN = GetFunctionParameter<Double>(syntaxElement.Value.First<SyntaxAnalyserCodeElement>(), "AN");

                    // The label color goes on the same element the value was read from.
                    syntaxElement.Value.First<SyntaxAnalyserCodeElement>().LabelColor = g987_AN_LabelColor;
                }
                else if (syntaxElement.Key.ToUpper().Equals("EXBLO"))
                {
                    tmcFunction.EXBLO = GetFunctionParameter<Double>(syntaxElement.Value.First<SyntaxAnalyserCodeElement>(), "EXBLO");

                    syntaxElement.Value.First<SyntaxAnalyserCodeElement>().LabelColor = g987_EXBLO_LabelColor;
                }
                else if (syntaxElement.Key.ToUpper().Equals("ASR"))
                {
                    tmcFunction.ASR = GetFunctionParameter<Double>(syntaxElement.Value.First<SyntaxAnalyserCodeElement>(), "ASR");

                    syntaxElement.Value.First<SyntaxAnalyserCodeElement>().LabelColor = g987_ASR_LabelColor;
                }
                else if (syntaxElement.Key.ToUpper().Equals("Y"))
                {
                    tmcFunction.Y = GetFunctionParameter<Double>(syntaxElement.Value.First<SyntaxAnalyserCodeElement>(), "Y");

                    syntaxElement.Value.First<SyntaxAnalyserCodeElement>().LabelColor = g987_Y_LabelColor;
                }
                else if (syntaxElement.Key.ToUpper().Equals("X"))
                {
                    tmcFunction.X = GetFunctionParameter<Double>(syntaxElement.Value.First<SyntaxAnalyserCodeElement>(), "X");

                    syntaxElement.Value.First<SyntaxAnalyserCodeElement>().LabelColor = g987_X_LabelColor;
                }
                else if (syntaxElement.Key.ToUpper().Equals("ZES"))
                {
                    // ZES closes the chain, so any key not matched by this point has no effect.
                    tmcFunction.ZES = GetFunctionParameter<Double>(syntaxElement.Value.First<SyntaxAnalyserCodeElement>(), "ZES");

                    syntaxElement.Value.First<SyntaxAnalyserCodeElement>().LabelColor = g987_ZES_LabelColor;
                }
            }
        }

        #endregion Métodos Sobrecargados

    }
}
