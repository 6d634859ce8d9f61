/*
 * Copies the parameters of a G962 block into a HexaLobeMillingCycle. DecodeG962Function casts the
 * function to that cycle, then walks every entry of the block's code elements and looks only at
 * the first element in each. If that element carries one of twelve S codes, its value is read as
 * an int or a double and stored in the matching cycle property. The element is then flagged with
 * CompleteSubstitution.
 */
using HexaLobeMillingCycle = Obnotec.TISIS.ISOAnalyzer.Functions.Macros.ObnotecCycles.HexaLobeMillingCycle;
using System.Linq;
using System.Collections.Generic;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT26SII_ISO_A
{
    /// <summary>
    /// Esta clase contiene la implementación completa de la identificación del lenguaje nativo del control númerico Swiss y del lenguaje 
    /// ISO estandar para el control númerico Swiss.
    /// </summary>
    public partial class SwissDT26SII_ISO_A : ISOFanucTypeA
    {
        /// <summary>
        /// Decodifica la función G962 ( HexaLobe Milling Cycle )
        /// </summary>
        /// <param name="_Function">Función a Decodificar</param>
        /// <param name="_SyntaxCodeElements">Bloque de Código Completo con la lista de elementos leidos del mismo</param>
        /// <param name="_ProgramContext">Contexto Programa</param>
        public void DecodeG962Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            // This is a direct cast, so a function of any other type throws InvalidCastException
            // before any parameter is read.
            HexaLobeMillingCycle _HexaLobeMillingCycle = (HexaLobeMillingCycle)_Function;

            //// Buscando un comando dentro de la línea
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElement in _SyntaxCodeElements)
            {
                // First() throws InvalidOperationException if an entry's list is empty. Any later
                // elements in the same list are never examined.
                SyntaxAnalyserCodeElement _SyntaxCodeElement0 = _SyntaxCodeElement.Value.First(); // Extrae un Code Element
                // In this else-if chain an element sets at most one property. Elements with none
                // of these codes are left unflagged. If two entries carry the same code, the one
                // enumerated last overwrites the earlier value.
                if (_SyntaxCodeElement0.HasCode('S', 4852))
                {
                    // The second argument is the Value of the same element held in
                    // _SyntaxCodeElement0. The int type argument decides how the value is parsed.
                    _HexaLobeMillingCycle.X2 = GetFunctionParameter<int>(_SyntaxCodeElement0, _SyntaxCodeElement.Value.First().Value);
                    // The flag is set only after the read returns, so an element whose read throws
                    // stays unflagged.
                    _SyntaxCodeElement0.CompleteSubstitution = true;
                }
                else if (_SyntaxCodeElement0.HasCode('S', 4855))
                {
                    _HexaLobeMillingCycle.Q2 = GetFunctionParameter<int>(_SyntaxCodeElement0, _SyntaxCodeElement.Value.First().Value);
                    _SyntaxCodeElement0.CompleteSubstitution = true;
                }
                else if (_SyntaxCodeElement0.HasCode('S', 2876))
                {
                    // BFW is read as a double, unlike the int parameters X2 and Q2 above.
                    _HexaLobeMillingCycle.BFW = GetFunctionParameter<double>(_SyntaxCodeElement0, _SyntaxCodeElement.Value.First().Value);
                    _SyntaxCodeElement0.CompleteSubstitution = true;
                }
                else if (_SyntaxCodeElement0.HasCode('S', 9000))
                {
                    _HexaLobeMillingCycle.E2 = GetFunctionParameter<double>(_SyntaxCodeElement0, _SyntaxCodeElement.Value.First().Value);
                    _SyntaxCodeElement0.CompleteSubstitution = true;
                }
                else if (_SyntaxCodeElement0.HasCode('S', 9089))
                {
                    // YC is read directly as an int, like ZC1 further down.
                    _HexaLobeMillingCycle.YC = GetFunctionParameter<int>(_SyntaxCodeElement0, _SyntaxCodeElement.Value.First().Value);
                    _SyntaxCodeElement0.CompleteSubstitution = true;
                }
                else if (_SyntaxCodeElement0.HasCode('S', 8338))
                {
                    _HexaLobeMillingCycle.B2 = GetFunctionParameter<double>(_SyntaxCodeElement0, _SyntaxCodeElement.Value.First().Value);
                    _SyntaxCodeElement0.CompleteSubstitution = true;
                }
                else if (_SyntaxCodeElement0.HasCode('S', 9074))
                {
                    _HexaLobeMillingCycle.ZC1 = GetFunctionParameter<int>(_SyntaxCodeElement0, _SyntaxCodeElement.Value.First().Value);
                    _SyntaxCodeElement0.CompleteSubstitution = true;
                }
                else if (_SyntaxCodeElement0.HasCode('S', 9077))
                {
                    // ZC2 is read as a double and then cast to int, which truncates toward zero.
                    // For example, 2.7 becomes 2 and -2.7 becomes -2. ZC1 is instead parsed
                    // directly as an int.
                    _HexaLobeMillingCycle.ZC2 = (int)GetFunctionParameter<double>(_SyntaxCodeElement0, _SyntaxCodeElement.Value.First().Value);
                    _SyntaxCodeElement0.CompleteSubstitution = true;
                }
                else if (_SyntaxCodeElement0.HasCode('S', 9080))
                {
                    // ZC3 is truncated the same way as ZC2.
                    _HexaLobeMillingCycle.ZC3 = (int)GetFunctionParameter<double>(_SyntaxCodeElement0, _SyntaxCodeElement.Value.First().Value);
                    _SyntaxCodeElement0.CompleteSubstitution = true;
                }
                else if (_SyntaxCodeElement0.HasCode('S', 9083))
                {
                    // INCREM is also truncated from a double, so any fractional part is dropped.
                    _HexaLobeMillingCycle.INCREM = (int)GetFunctionParameter<double>(_SyntaxCodeElement0, _SyntaxCodeElement.Value.First().Value);
                    _SyntaxCodeElement0.CompleteSubstitution = true;
                }
                else if (_SyntaxCodeElement0.HasCode('S', 7801))
                {
                    // A1 keeps its full double value.
                    _HexaLobeMillingCycle.A1 = GetFunctionParameter<double>(_SyntaxCodeElement0, _SyntaxCodeElement.Value.First().Value);
                    _SyntaxCodeElement0.CompleteSubstitution = true;
                }
                else if (_SyntaxCodeElement0.HasCode('S', 3165))
                {
                    // D1 is the last code checked, so it is only tested after all eleven other
                    // codes have failed to match.
                    _HexaLobeMillingCycle.D1 = GetFunctionParameter<double>(_SyntaxCodeElement0, _SyntaxCodeElement.Value.First().Value);
                    _SyntaxCodeElement0.CompleteSubstitution = true;
                }
            }
        }
    }
}
