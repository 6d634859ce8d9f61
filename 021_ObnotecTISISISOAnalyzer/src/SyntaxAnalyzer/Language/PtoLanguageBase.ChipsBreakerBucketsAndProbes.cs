/*
 * Decodes the body parameters of three PTO cycle functions into their typed function objects: the
 * oscillation chip breaker, the buckets selector and the probe management call. Each decoder casts
 * the incoming function to its concrete type and walks the dictionary of syntax elements keyed by
 * parameter name. For each recognised key it converts the first element to Int32 or Double and
 * stores it through ParameterSetter on DateRange.AsCycle of the function. It then calls
 * BothHolder63.SetFlag on that same element with a flag derived from an embedded integer. Keys
 * with no matching case are skipped without error.
 */
using Singletons;
using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Cycles;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
    /// <summary>
    /// Interfaz para soportar un lenguaje de programación PTO.
    /// </summary>
    public partial class PtoLanguageBase : ISOLanguageBase
    {
        /// <summary>
        /// Proceso oscilación viruta.
        /// </summary>
        /// <param name="_Function">Función.</param>
        /// <param name="_SyntaxCodeElements">Elementos de sintaxis NC encontrados en el código.</param>
        /// <param name="_ProgramContext">Contexto del programa.</param>
        public void DecodeG939PTOFunction(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            // The cast throws InvalidCastException if the function is of another type, so only
            // G939_OscillationChipsBreaker instances may be passed here.
            var l_Function = (G939_OscillationChipsBreaker)_Function;

            // Procesado del cuerpo.
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> l_CodeElement in _SyntaxCodeElements)
            {
                // The switch value itself is never matched. Every case is a discard pattern whose
                // guard compares the key with a parameter-name constant, so the first guard that
                // holds picks the branch, and a key matching none falls through silently.
                switch (l_CodeElement.Key)
                {
                    case var _ when l_CodeElement.Key == G939_ImplementacionOscilacionViruta.C_Sentido_Giro:
                        // Only the first element of the list is read. For a key with elements [a,
                        // b], a is wrapped and converted to Int32 while b is ignored, and an empty
                        // list makes First throw InvalidOperationException.
                        ParameterSetter.SetParameter(DateRange.AsCycle(l_Function), G939_ImplementacionOscilacionViruta.C_Sentido_Giro, GetFunctionParameter<Int32>(l_CodeElement.Key, ParameterValueWrapper.Wrap(l_CodeElement.Value.First())));
                        // The flag is true exactly when the embedded integer read for this key is
                        // nonzero. Each case in the file reads its own key, spaced four apart from
                        // 17132 up to 17164.
                        BothHolder63.SetFlag(l_CodeElement.Value.First(), EmbeddedDataReader.GetInt(17132) != 0);
                        break;

                    case var _ when l_CodeElement.Key == G939_ImplementacionOscilacionViruta.C_Velocidad:
                        // Speed and cycle are converted as Double, unlike rotation direction and
                        // feed, which go through GetFunctionParameter<Int32>.
                        ParameterSetter.SetParameter(DateRange.AsCycle(l_Function), G939_ImplementacionOscilacionViruta.C_Velocidad, GetFunctionParameter<Double>(l_CodeElement.Key, ParameterValueWrapper.Wrap(l_CodeElement.Value.First())));
                        BothHolder63.SetFlag(l_CodeElement.Value.First(), EmbeddedDataReader.GetInt(17136) != 0);
                        break;

                    case var _ when l_CodeElement.Key == G939_ImplementacionOscilacionViruta.C_Ciclo:
                        ParameterSetter.SetParameter(DateRange.AsCycle(l_Function), G939_ImplementacionOscilacionViruta.C_Ciclo, GetFunctionParameter<Double>(l_CodeElement.Key, ParameterValueWrapper.Wrap(l_CodeElement.Value.First())));
                        BothHolder63.SetFlag(l_CodeElement.Value.First(), EmbeddedDataReader.GetInt(17140) != 0);
                        break;

                    case var _ when l_CodeElement.Key == G939_ImplementacionOscilacionViruta.C_Avance:
                        ParameterSetter.SetParameter(DateRange.AsCycle(l_Function), G939_ImplementacionOscilacionViruta.C_Avance, GetFunctionParameter<Int32>(l_CodeElement.Key, ParameterValueWrapper.Wrap(l_CodeElement.Value.First())));
                        BothHolder63.SetFlag(l_CodeElement.Value.First(), EmbeddedDataReader.GetInt(17144) != 0);
                        break;
                }
            }
        }

        /// <summary>
        /// Proceso selector espera cubos.
        /// </summary>
        /// <param name="_Function">Función.</param>
        /// <param name="_SyntaxCodeElements">Elementos de sintaxis NC encontrados en el código.</param>
        /// <param name="_ProgramContext">Contexto del programa.</param>
        private void DecodeG943PTOFunction(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            // This follows the same pattern as the G939 decoder, but the cast requires a
            // G943_ManagementBucketsSelector. Both of its parameters, stop number and timeout, are
            // read as Int32.
            var l_Function = (G943_ManagementBucketsSelector)_Function;

            // Procesado del cuerpo.
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> l_CodeElement in _SyntaxCodeElements)
            {
                // Keys are compared against constants declared on G943_ManagementBucketsSelector
                // itself. A key matching neither case leaves the function's parameters untouched
                // by this loop.
                switch (l_CodeElement.Key)
                {
                    case var _ when l_CodeElement.Key == G943_ManagementBucketsSelector.C_Numero_Parada:
                        ParameterSetter.SetParameter(DateRange.AsCycle(l_Function), G943_ManagementBucketsSelector.C_Numero_Parada, GetFunctionParameter<Int32>(l_CodeElement.Key, ParameterValueWrapper.Wrap(l_CodeElement.Value.First())));
                        BothHolder63.SetFlag(l_CodeElement.Value.First(), EmbeddedDataReader.GetInt(17148) != 0);
                        break;

                    case var _ when l_CodeElement.Key == G943_ManagementBucketsSelector.C_Timeout:
                        ParameterSetter.SetParameter(DateRange.AsCycle(l_Function), G943_ManagementBucketsSelector.C_Timeout, GetFunctionParameter<Int32>(l_CodeElement.Key, ParameterValueWrapper.Wrap(l_CodeElement.Value.First())));
                        BothHolder63.SetFlag(l_CodeElement.Value.First(), EmbeddedDataReader.GetInt(17152) != 0);
                        break;
                }
            }
        }

        /// <summary>
        /// Proceso gestión sondas.
        /// </summary>
        /// <param name="_Function">Función.</param>
        /// <param name="_SyntaxCodeElements">Elementos de sintaxis NC encontrados en el código.</param>
        /// <param name="_ProgramContext">Contexto del programa.</param>
        private void DecodeG947PTOFunction(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            // The cast requires a G947_ManagementProbes. Its three parameters (stop number,
            // timeout and error-stop) are all read as Int32 from the first element of each list.
            var l_Function = (G947_ManagementProbes)_Function;

            // Procesado del cuerpo.
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> l_CodeElement in _SyntaxCodeElements)
            {
                switch (l_CodeElement.Key)
                {
                    case var _ when l_CodeElement.Key == G947_ManagementProbes.C_Numero_Parada:
                        ParameterSetter.SetParameter(DateRange.AsCycle(l_Function), G947_ManagementProbes.C_Numero_Parada, GetFunctionParameter<Int32>(l_CodeElement.Key, ParameterValueWrapper.Wrap(l_CodeElement.Value.First())));
                        BothHolder63.SetFlag(l_CodeElement.Value.First(), EmbeddedDataReader.GetInt(17156) != 0);
                        break;

                    case var _ when l_CodeElement.Key == G947_ManagementProbes.C_Timeout:
                        ParameterSetter.SetParameter(DateRange.AsCycle(l_Function), G947_ManagementProbes.C_Timeout, GetFunctionParameter<Int32>(l_CodeElement.Key, ParameterValueWrapper.Wrap(l_CodeElement.Value.First())));
                        BothHolder63.SetFlag(l_CodeElement.Value.First(), EmbeddedDataReader.GetInt(17160) != 0);
                        break;

                    // Because the source is a dictionary, each parameter name appears at most
                    // once, so each SetParameter call here runs at most once per decode.
                    // Parameters are processed in the dictionary's enumeration order.
                    case var _ when l_CodeElement.Key == G947_ManagementProbes.C_Err_Paro:
                        ParameterSetter.SetParameter(DateRange.AsCycle(l_Function), G947_ManagementProbes.C_Err_Paro, GetFunctionParameter<Int32>(l_CodeElement.Key, ParameterValueWrapper.Wrap(l_CodeElement.Value.First())));
                        BothHolder63.SetFlag(l_CodeElement.Value.First(), EmbeddedDataReader.GetInt(17164) != 0);
                        break;
                }
            }
        }
    }
}
