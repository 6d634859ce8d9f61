/*
 * Fills a double approach position cycle from the elements of a G980 macro call, then supplies
 * table values for the fields the call left unflagged. Each of ten numeric string keys has its
 * first parameter converted to double or int and stored in its own CX field, and the element that
 * carried it is marked as used. After the loop, every field whose matching XY flag is false is
 * overwritten with a value parsed from a ModelCncHelper table entry under the same number. The
 * function passed in must be a DoubleApproachPositionCycle, or the cast throws
 * InvalidCastException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.Macros;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
    /// <summary>
    /// TMC
    /// </summary>
    public abstract partial class TMCISOLanguageBase : ISOFanucTypeC
    {
        /// <summary>
        /// Decode G980 funcion of macro call interface
        /// </summary>
        public override void DecodeG980Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            // TIPO DE APROXIMACIÓN Y RETIRADA
            DoubleApproachPositionCycle metarray = (DoubleApproachPositionCycle)_Function;
            // Keys outside the ten handled here are skipped and their elements' used flags are
            // left untouched. Each key fills a different field, so the dictionary's iteration
            // order does not change the result.
            foreach (var key in _SyntaxCodeElements)
            {
                if (key.Key == "2879")
                {
                    // Only the first element under the key and its first parameter are read. An
                    // empty element list or parameter list makes First throw
                    // InvalidOperationException, and any later elements under the same key stay
                    // unmarked.
                    metarray.CX30 = GetFunctionParameter<double>(key.Key, key.Value.First().GetParameters().First());
                    key.Value.First().IsUsed = true;
                }
                else if (key.Key == "2873")
                {
                    metarray.CX34 = GetFunctionParameter<double>(key.Key, key.Value.First().GetParameters().First());
                    key.Value.First().IsUsed = true;

                }
                else if (key.Key == "3165")
                {
                    metarray.CX40 = GetFunctionParameter<double>(key.Key, key.Value.First().GetParameters().First());
                    key.Value.First().IsUsed = true;

                }
                else if (key.Key == "8329")
                {
                    metarray.CX50 = GetFunctionParameter<double>(key.Key, key.Value.First().GetParameters().First());
                    key.Value.First().IsUsed = true;
                }
                else if (key.Key == "8332")
                {
                    metarray.CX54 = GetFunctionParameter<double>(key.Key, key.Value.First().GetParameters().First());
                    key.Value.First().IsUsed = true;
                }
                else if (key.Key == "8335")
                {
                    metarray.CX60 = GetFunctionParameter<double>(key.Key, key.Value.First().GetParameters().First());
                    key.Value.First().IsUsed = true;
                }
                else if (key.Key == "1480")
                {
                    // Keys 1480, 9000 and 7801 are converted with GetFunctionParameter<int>; every
                    // other key is converted as double.
                    metarray.CX261 = GetFunctionParameter<int>(key.Key, key.Value.First().GetParameters().First());
                    key.Value.First().IsUsed = true;
                }
                else if (key.Key == "9000")
                {
                    metarray.CX281 = GetFunctionParameter<int>(key.Key, key.Value.First().GetParameters().First());
                    key.Value.First().IsUsed = true;
                }
                else if (key.Key == "7801")
                {
                    metarray.CX180 = GetFunctionParameter<int>(key.Key, key.Value.First().GetParameters().First());
                    key.Value.First().IsUsed = true;

                }
                else if (key.Key == "9003")
                {
                    metarray.CX183 = GetFunctionParameter<double>(key.Key, key.Value.First().GetParameters().First());
                    key.Value.First().IsUsed = true;
                }
            }
            // This pass runs after the loop, so a value taken from the call is still replaced
            // whenever its XY flag is false at this point. For example, if CX30XY is false here,
            // the parsed table entry 2879 wins over the value read from key "2879". Double.Parse
            // uses the current culture and throws FormatException on non-numeric text.
            if (!metarray.CX30XY)
                metarray.CX30 = Double.Parse(ModelCncHelper.RoutineAxisNameValues[2879]);
            if (!metarray.CX34XY)
                metarray.CX34 = Double.Parse(ModelCncHelper.RoutineAxisNameValues[2873]);
            if (!metarray.CX40XY)
                metarray.CX40 = Double.Parse(ModelCncHelper.RoutineAxisNameValues[3165]);
            if (!metarray.CX50XY)
                metarray.CX50 = Double.Parse(ModelCncHelper.RoutineAxisNameValues[8329]);
            if (!metarray.CX54XY)
                metarray.CX54 = Double.Parse(ModelCncHelper.RoutineAxisNameValues[8332]);
            if (!metarray.CX60XY)
                metarray.CX60 = Double.Parse(ModelCncHelper.RoutineAxisNameValues[8335]);
            // CX261 and CX281 fall back to ParameterAxisNameValues; every other field uses
            // RoutineAxisNameValues.
            if (!metarray.CX261XY)
                metarray.CX261 = Int32.Parse(ModelCncHelper.ParameterAxisNameValues[1480]);
            if (!metarray.CX281XY)
                metarray.CX281 = Int32.Parse(ModelCncHelper.ParameterAxisNameValues[9000]);
            // CX180 is an int field filled from the routine table under 7801. Int32.Parse rejects
            // text with a decimal point, so an entry such as "1.0" would throw FormatException.
            if (!metarray.CX180XY)
                metarray.CX180 = Int32.Parse(ModelCncHelper.RoutineAxisNameValues[7801]);
            if (!metarray.CX183XY)
                metarray.CX183 = Double.Parse(ModelCncHelper.RoutineAxisNameValues[9003]);

        }
    }
}
