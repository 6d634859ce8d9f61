/*
 * Decodes the address words of a G951 block into a PolygoningFunction for this four-channel Swiss
 * machine language. The override casts the incoming function and walks the dictionary of parsed
 * code elements, which is keyed by address. For ten recognized addresses (D, G, J, N, P, Q, R, S,
 * T, X) it converts the first element's value to an int or a double with GetFunctionParameter and
 * marks that element decoded. A second pass checks the same ten properties with
 * ValidaFunctionParameter and fills any that fail from the address-only GetFunctionParameter
 * overload. Elements under any other key keep their Decoded flag unchanged.
 */
using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.TMCChannelLanguage;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles;
using Obnotec.TISIS.ISOAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.EvoDECO10_10
{
    public partial class EvoDECO10ISO_10 : TMCISOLanguageSwissMachine4Channel
    {

        /// <summary>
        /// _Function must be a PolygoningFunction, or the cast throws InvalidCastException.
        /// _ProgramContext is not read in this method.
        /// </summary>
        public override void DecodeG951Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            PolygoningFunction LPolygoning = (PolygoningFunction)_Function;

            // A dictionary holds each key once, so each property is assigned at most once in this
            // loop, and the order of the entries does not change the result.
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> LSyntaxCodeElementPair in _SyntaxCodeElements)
            {
                // Keys are matched against the strings built by UInt24.ValueToCharStringAddress,
                // and a key that matches no branch is skipped. Each branch reads only the first
                // element of its list: First() throws InvalidOperationException on an empty list,
                // and later elements under the same address are neither read nor marked decoded.
                if (LSyntaxCodeElementPair.Key == UInt24.ValueToCharStringAddress('D'))
                {
                    LPolygoning.Croissement = GetFunctionParameter<int>(LSyntaxCodeElementPair.Key, LSyntaxCodeElementPair.Value.First().SingleValue);
                    // Only the element whose value was actually used is flagged as consumed by
                    // this function.
                    LSyntaxCodeElementPair.Value.First().Decoded = true;
                }
                else if (LSyntaxCodeElementPair.Key == UInt24.ValueToCharStringAddress('G'))
                {
                    LPolygoning.InterpolationType = GetFunctionParameter<int>(LSyntaxCodeElementPair.Key, LSyntaxCodeElementPair.Value.First().SingleValue);
                    LSyntaxCodeElementPair.Value.First().Decoded = true;
                }
                else if (LSyntaxCodeElementPair.Key == UInt24.ValueToCharStringAddress('J'))
                {
                    LPolygoning.ShapingFactor = GetFunctionParameter<int>(LSyntaxCodeElementPair.Key, LSyntaxCodeElementPair.Value.First().SingleValue);
                    LSyntaxCodeElementPair.Value.First().Decoded = true;
                }
                else if (LSyntaxCodeElementPair.Key == UInt24.ValueToCharStringAddress('N'))
                {
                    // N, Q, S and X are read as double, and the other six addresses as int, so
                    // GetFunctionParameter is called with the type parameter that matches the
                    // target property.
                    LPolygoning.PlungeFeeding = GetFunctionParameter<double>(LSyntaxCodeElementPair.Key, LSyntaxCodeElementPair.Value.First().SingleValue);
                    LSyntaxCodeElementPair.Value.First().Decoded = true;
                }
                else if (LSyntaxCodeElementPair.Key == UInt24.ValueToCharStringAddress('P'))
                {
                    LPolygoning.PulleyTeeth = GetFunctionParameter<int>(LSyntaxCodeElementPair.Key, LSyntaxCodeElementPair.Value.First().SingleValue);
                    LSyntaxCodeElementPair.Value.First().Decoded = true;
                }
                else if (LSyntaxCodeElementPair.Key == UInt24.ValueToCharStringAddress('Q'))
                {
                    LPolygoning.PulleyDiameterMM = GetFunctionParameter<double>(LSyntaxCodeElementPair.Key, LSyntaxCodeElementPair.Value.First().SingleValue);
                    LSyntaxCodeElementPair.Value.First().Decoded = true;
                }
                else if (LSyntaxCodeElementPair.Key == UInt24.ValueToCharStringAddress('R'))
                {
                    LPolygoning.CounterWeigth = GetFunctionParameter<int>(LSyntaxCodeElementPair.Key, LSyntaxCodeElementPair.Value.First().SingleValue);
                    LSyntaxCodeElementPair.Value.First().Decoded = true;
                }
                else if (LSyntaxCodeElementPair.Key == UInt24.ValueToCharStringAddress('S'))
                {
                    LPolygoning.DepthFactor = GetFunctionParameter<double>(LSyntaxCodeElementPair.Key, LSyntaxCodeElementPair.Value.First().SingleValue);
                    LSyntaxCodeElementPair.Value.First().Decoded = true;
                }
                else if (LSyntaxCodeElementPair.Key == UInt24.ValueToCharStringAddress('T'))
                {
                    LPolygoning.Dressing = GetFunctionParameter<int>(LSyntaxCodeElementPair.Key, LSyntaxCodeElementPair.Value.First().SingleValue);
                    LSyntaxCodeElementPair.Value.First().Decoded = true;
                }
                else if (LSyntaxCodeElementPair.Key == UInt24.ValueToCharStringAddress('X'))
                {
                    LPolygoning.FeedAdvanceFactor = GetFunctionParameter<double>(LSyntaxCodeElementPair.Key, LSyntaxCodeElementPair.Value.First().SingleValue);
                    LSyntaxCodeElementPair.Value.First().Decoded = true;
                }
            }


            // The fallback pass runs after the loop so that a value taken from the block is kept
            // whenever it passes ValidaFunctionParameter. The replacement comes from the overload
            // that takes only the address, not a code element value, so it also covers addresses
            // absent from the block.
            if (!ValidaFunctionParameter(LPolygoning.Croissement))
            {
                LPolygoning.Croissement = GetFunctionParameter<int>(UInt24.ValueToCharStringAddress('D'));
            }

            if (!ValidaFunctionParameter(LPolygoning.InterpolationType))
            {
                LPolygoning.InterpolationType = GetFunctionParameter<int>(UInt24.ValueToCharStringAddress('G'));
            }

            if (!ValidaFunctionParameter(LPolygoning.ShapingFactor))
            {
                LPolygoning.ShapingFactor = GetFunctionParameter<int>(UInt24.ValueToCharStringAddress('J'));
            }

            // Each double property goes through the same check as the int ones, with overload
            // resolution picking the type.
            if (!ValidaFunctionParameter(LPolygoning.PlungeFeeding))
            {
                LPolygoning.PlungeFeeding = GetFunctionParameter<double>(UInt24.ValueToCharStringAddress('N'));
            }

            if (!ValidaFunctionParameter(LPolygoning.PulleyTeeth))
            {
                LPolygoning.PulleyTeeth = GetFunctionParameter<int>(UInt24.ValueToCharStringAddress('P'));
            }

            if (!ValidaFunctionParameter(LPolygoning.PulleyDiameterMM))
            {
                LPolygoning.PulleyDiameterMM = GetFunctionParameter<double>(UInt24.ValueToCharStringAddress('Q'));
            }

            if (!ValidaFunctionParameter(LPolygoning.CounterWeigth))
            {
                LPolygoning.CounterWeigth = GetFunctionParameter<int>(UInt24.ValueToCharStringAddress('R'));
            }

            if (!ValidaFunctionParameter(LPolygoning.DepthFactor))
            {
                LPolygoning.DepthFactor = GetFunctionParameter<double>(UInt24.ValueToCharStringAddress('S'));
            }

            if (!ValidaFunctionParameter(LPolygoning.Dressing))
            {
                LPolygoning.Dressing = GetFunctionParameter<int>(UInt24.ValueToCharStringAddress('T'));
            }

            if (!ValidaFunctionParameter(LPolygoning.FeedAdvanceFactor))
            {
                // After this last check, each of the ten properties holds either the value it
                // already had, if that value passed ValidaFunctionParameter, or the address-only
                // result for its letter.
                LPolygoning.FeedAdvanceFactor = GetFunctionParameter<double>(UInt24.ValueToCharStringAddress('X'));
            }
        }



    }
}
